/*
 * Plain stand-in for the TrueVision3D 6.5 engine: immediate 2D drawing. Boxes and textures are
 * painted with System.Drawing into the current frame (see TVEngine.Clear); corners are inclusive
 * pixel positions. Without a frame every call does nothing. 3D lines are not drawn.
 */
using System.Drawing;

namespace MTV3D65
{
    public class TVScreen2DImmediate
    {
        /// <summary>
        /// The frame is painted directly, so there is nothing to open.
        /// </summary>
        public void Action_Begin2D()
        {
        }

        public void Action_End2D()
        {
        }

        /// <summary>
        /// Fills the box from (x1, y1) to (x2, y2) with an ARGB colour from TVGlobals.RGBA.
        /// </summary>
        public void Draw_FilledBox(float x1, float y1, float x2, float y2, int color)
        {
            if (Frame.Graphics == null)
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(color)))
            {
                Frame.Graphics.FillRectangle(brush, Area(x1, y1, x2, y2));
            }
        }

        /// <summary>
        /// Draws the one-pixel outline of the box from (x1, y1) to (x2, y2).
        /// </summary>
        public void Draw_Box(float x1, float y1, float x2, float y2, int color)
        {
            if (Frame.Graphics == null)
            {
                return;
            }
            using (Pen pen = new Pen(Color.FromArgb(color)))
            {
                Frame.Graphics.DrawRectangle(pen, System.Math.Min(x1, x2), System.Math.Min(y1, y2), System.Math.Abs(x2 - x1), System.Math.Abs(y2 - y1));
            }
        }

        /// <summary>
        /// Stretches a texture from TVTextureFactory.LoadTexture over the box; texture 0 or an
        /// unknown id draws nothing.
        /// </summary>
        public void Draw_Texture(int texture, float x1, float y1, float x2, float y2)
        {
            Bitmap image = TVTextureFactory.Find(texture);
            if (Frame.Graphics == null || image == null)
            {
                return;
            }
            Frame.Graphics.DrawImage(image, Area(x1, y1, x2, y2));
        }

        public void Draw_Line3D(float x1, float y1, float z1, float x2, float y2, float z2, int color = -1)
        {
        }

        private static RectangleF Area(float x1, float y1, float x2, float y2)
        {
            float left = System.Math.Min(x1, x2);
            float top = System.Math.Min(y1, y2);
            return new RectangleF(left, top, System.Math.Max(x1, x2) - left + 1, System.Math.Max(y1, y2) - top + 1);
        }
    }
}
