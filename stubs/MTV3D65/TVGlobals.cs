/*
 * Plain stand-in for the TrueVision3D 6.5 engine: colour helpers. RGBA packs 0..1 components into
 * the ARGB integer that the 2D drawing calls read back; TVColor builds a TV_COLOR.
 */
using System;

namespace MTV3D65
{
    public class TVGlobals
    {
        public int RGBA(float r, float g, float b, float a)
        {
            return (ToByte(a) << 24) | (ToByte(r) << 16) | (ToByte(g) << 8) | ToByte(b);
        }

        public TV_COLOR TVColor(float r, float g, float b, float a)
        {
            return new TV_COLOR(r, g, b, a);
        }

        /// <summary>
        /// A 0..1 component as 0..255, clamped.
        /// </summary>
        internal static int ToByte(float value)
        {
            if (float.IsNaN(value) || value <= 0)
            {
                return 0;
            }
            if (value >= 1)
            {
                return 255;
            }
            return (int)Math.Round(value * 255);
        }
    }
}
