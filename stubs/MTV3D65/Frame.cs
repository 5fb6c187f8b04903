/*
 * Plain stand-in for the TrueVision3D 6.5 engine: the shared state behind the 2D layer. It holds
 * the window given to TVEngine.Init3DWindowed and the bitmap that one frame is painted into, and
 * it turns the game's backslash-joined paths into paths this operating system can open.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MTV3D65
{
    internal static class Frame
    {
        /// <summary>
        /// The render window, or null until Init3DWindowed finds it.
        /// </summary>
        internal static Control Window;

        /// <summary>
        /// The frame being painted, or null when there is no window or it has no area.
        /// </summary>
        internal static Bitmap Image;

        /// <summary>
        /// Paints into Image; null whenever Image is.
        /// </summary>
        internal static Graphics Graphics;

        /// <summary>
        /// What Clear fills the frame with; TVScene.SetBackgroundColor changes it.
        /// </summary>
        internal static Color Background = Color.Black;

        /// <summary>
        /// True while the window exists and can be asked for its size or drawn on.
        /// </summary>
        internal static bool HasWindow()
        {
            return Window != null && !Window.IsDisposed && Window.IsHandleCreated;
        }

        /// <summary>
        /// The window's client size, or an empty size without a window.
        /// </summary>
        internal static Size ClientSize()
        {
            if (!HasWindow())
            {
                return Size.Empty;
            }
            return Window.ClientSize;
        }

        /// <summary>
        /// The game joins paths with backslashes. Off Windows they are turned into the local
        /// separator, since System.Drawing does not go through Mono's path mapping.
        /// </summary>
        internal static string LocalPath(string path)
        {
            if (path == null || Path.DirectorySeparatorChar == '\\')
            {
                return path;
            }
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Reads an image file at the game's path into a new bitmap, copied out of the stream so
        /// that the file is not held open. Throws when the file cannot be read as an image.
        /// </summary>
        internal static Bitmap ReadImage(string file)
        {
            using (FileStream stream = File.OpenRead(LocalPath(file)))
            using (System.Drawing.Image read = System.Drawing.Image.FromStream(stream))
            {
                return new Bitmap(read);
            }
        }
    }
}
