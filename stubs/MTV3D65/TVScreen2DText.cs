/*
 * Plain stand-in for the TrueVision3D 6.5 engine: 2D text. Fonts are System.Drawing fonts; text is
 * painted into the current frame (see TVEngine.Clear) and measured with the same font. Without a
 * frame drawing does nothing; an unknown font draws nothing and measures 0 by 0.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace MTV3D65
{
    public class TVScreen2DText
    {
        /// <summary>
        /// Engine-wide fonts; font id n is entry n - 1.
        /// </summary>
        private static List<Font> _Fonts = new List<Font>();

        /// <summary>
        /// Measures text while there is no frame to paint into.
        /// </summary>
        private static Graphics _Measure;

        /// <summary>
        /// Makes a font of that family and size (in points) and returns its id, counting from 1.
        /// </summary>
        public int NormalFont_Create(string name, string fontFamily, int size, bool bold, bool underline, bool italic)
        {
            FontStyle style = FontStyle.Regular;
            if (bold)
            {
                style |= FontStyle.Bold;
            }
            if (underline)
            {
                style |= FontStyle.Underline;
            }
            if (italic)
            {
                style |= FontStyle.Italic;
            }
            _Fonts.Add(new Font(string.IsNullOrEmpty(fontFamily) ? FontFamily.GenericSansSerif.Name : fontFamily, System.Math.Max(1, size), style));
            return _Fonts.Count;
        }

        /// <summary>
        /// Text is painted directly into the frame, so there is nothing to open.
        /// </summary>
        public void Action_BeginText()
        {
        }

        public void Action_EndText()
        {
        }

        /// <summary>
        /// Paints text with its top-left corner at (x, y) in an ARGB colour from TVGlobals.RGBA.
        /// Line breaks in the text start new lines.
        /// </summary>
        public void NormalFont_DrawText(string text, float x, float y, int color, int font)
        {
            Font found = Find(font);
            if (Frame.Graphics == null || found == null || string.IsNullOrEmpty(text))
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(color)))
            {
                Frame.Graphics.DrawString(text, found, brush, x, y);
            }
        }

        /// <summary>
        /// The size the text takes when drawn with that font, all of its lines included.
        /// </summary>
        public void TextureFont_GetTextSize(string text, int font, ref float width, ref float height)
        {
            Font found = Find(font);
            if (found == null || string.IsNullOrEmpty(text))
            {
                width = 0;
                height = 0;
                return;
            }
            Graphics graphics = Frame.Graphics;
            if (graphics == null)
            {
                if (_Measure == null)
                {
                    _Measure = Graphics.FromImage(new Bitmap(1, 1));
                    _Measure.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                }
                graphics = _Measure;
            }
            SizeF size = graphics.MeasureString(text, found);
            width = size.Width;
            height = size.Height;
        }

        private static Font Find(int font)
        {
            if (font < 1 || font > _Fonts.Count)
            {
                return null;
            }
            return _Fonts[font - 1];
        }
    }
}
