/*
 * Plain stand-in for the TrueVision3D 6.5 engine: the engine object. It draws no 3D. It remembers
 * the render window, starts each frame as a bitmap filled with the background colour, shows that
 * bitmap on the window, and times the frames. Watermark and antialiasing settings are only kept.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace MTV3D65
{
    public class TVEngine
    {
        /// <summary>
        /// Engine-wide, because TVCamera reads it when it turns rotations into a direction.
        /// </summary>
        internal static CONST_TV_ANGLE AngleSystem = CONST_TV_ANGLE.TV_ANGLE_DEGREE;

        private CONST_TV_WATERMARKPLACE _WatermarkPlace;
        private float _WatermarkAlpha;
        private bool _Antialiasing;
        private CONST_TV_MULTISAMPLE_TYPE _MultisampleType;
        private bool _Vsync;

        private Stopwatch _Clock = Stopwatch.StartNew();
        private double _LastFrameTime = -1;
        private float _TimeElapsed;

        public void SetAngleSystem(CONST_TV_ANGLE angleSystem)
        {
            AngleSystem = angleSystem;
        }

        public void SetWatermarkParameters(CONST_TV_WATERMARKPLACE place, float alpha)
        {
            _WatermarkPlace = place;
            _WatermarkAlpha = alpha;
        }

        public void SetAntialiasing(bool enable, CONST_TV_MULTISAMPLE_TYPE type)
        {
            _Antialiasing = enable;
            _MultisampleType = type;
        }

        /// <summary>
        /// Remembers the control behind hWnd as the window the frames are shown on. False when the
        /// handle belongs to no control of this program.
        /// </summary>
        public bool Init3DWindowed(System.IntPtr hWnd, bool vsync)
        {
            _Vsync = vsync;
            Frame.Window = Control.FromHandle(hWnd);
            return Frame.Window != null;
        }

        /// <summary>
        /// Starts a frame: a bitmap the size of the window's client area filled with the
        /// background colour. There is no depth buffer, so zBufferOnly changes nothing.
        /// </summary>
        public void Clear(bool zBufferOnly)
        {
            double now = _Clock.Elapsed.TotalMilliseconds;
            if (_LastFrameTime >= 0)
            {
                _TimeElapsed = (float)(now - _LastFrameTime);
            }
            _LastFrameTime = now;

            Size size = Frame.ClientSize();
            if (size.Width <= 0 || size.Height <= 0)
            {
                DropFrame();
                return;
            }
            if (Frame.Image == null || Frame.Image.Size != size)
            {
                DropFrame();
                Frame.Image = new Bitmap(size.Width, size.Height);
                Frame.Graphics = Graphics.FromImage(Frame.Image);
                Frame.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                // Stretched textures keep sharp edges instead of bleeding into their surroundings.
                Frame.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                Frame.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            }
            Frame.Graphics.Clear(Frame.Background);
        }

        public TVViewport GetViewport()
        {
            Size size = Frame.ClientSize();
            return new TVViewport(size.Width, size.Height);
        }

        /// <summary>
        /// Copies the frame onto the window.
        /// </summary>
        public void RenderToScreen()
        {
            if (Frame.Image == null || !Frame.HasWindow())
            {
                return;
            }
            using (Graphics screen = Frame.Window.CreateGraphics())
            {
                screen.CompositingMode = CompositingMode.SourceCopy;
                screen.InterpolationMode = InterpolationMode.NearestNeighbor;
                screen.DrawImage(Frame.Image, 0, 0, Frame.Image.Width, Frame.Image.Height);
            }
        }

        /// <summary>
        /// Milliseconds between the last two calls to Clear; 0 before the second frame.
        /// </summary>
        public float TimeElapsed()
        {
            return _TimeElapsed;
        }

        private static void DropFrame()
        {
            if (Frame.Graphics != null)
            {
                Frame.Graphics.Dispose();
                Frame.Graphics = null;
            }
            if (Frame.Image != null)
            {
                Frame.Image.Dispose();
                Frame.Image = null;
            }
        }
    }

    /// <summary>
    /// The window's client size at the moment TVEngine.GetViewport was called.
    /// </summary>
    public class TVViewport
    {
        private int _Width;
        private int _Height;

        internal TVViewport(int width, int height)
        {
            _Width = width;
            _Height = height;
        }

        public int GetWidth()
        {
            return _Width;
        }

        public int GetHeight()
        {
            return _Height;
        }
    }
}
