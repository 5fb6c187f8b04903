/*
 * Plain stand-in for the TrueVision3D 6.5 engine: textures. Image files are read into bitmaps kept
 * in one engine-wide list, which TVScreen2DImmediate.Draw_Texture draws from. Nothing is sent to a
 * graphics device.
 */
using System.Collections.Generic;
using System.Drawing;

namespace MTV3D65
{
    public class TVTextureFactory
    {
        /// <summary>
        /// Texture id n is entry n - 1.
        /// </summary>
        private static List<Bitmap> _Textures = new List<Bitmap>();

        /// <summary>
        /// Reads an image file and returns its id, counting from 1; 0 when the file cannot be read
        /// as an image. The name is not used.
        /// </summary>
        public int LoadTexture(string file, string name = "")
        {
            Bitmap image;
            try
            {
                image = Frame.ReadImage(file);
            }
            catch (System.Exception)
            {
                return 0;
            }
            _Textures.Add(image);
            return _Textures.Count;
        }

        /// <summary>
        /// The texture's width and height in pixels; 0 by 0 for an unknown id.
        /// </summary>
        public TV_TEXTURE GetTextureInfo(int texture)
        {
            TV_TEXTURE info = new TV_TEXTURE();
            Bitmap image = Find(texture);
            if (image != null)
            {
                info.Width = image.Width;
                info.Height = image.Height;
            }
            return info;
        }

        /// <summary>
        /// The bitmap behind a texture id, or null when there is none.
        /// </summary>
        internal static Bitmap Find(int texture)
        {
            if (texture < 1 || texture > _Textures.Count)
            {
                return null;
            }
            return _Textures[texture - 1];
        }
    }
}
