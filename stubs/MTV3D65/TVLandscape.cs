/*
 * Plain stand-in for the TrueVision3D 6.5 engine: a landscape. GenerateTerrain reads heights from
 * the grey levels of a heightmap image and GetHeight answers from them; TVScene.MousePick finds
 * the point where a ray meets it. Textures, material and level of detail are only kept; nothing
 * is drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace MTV3D65
{
    public class TVLandscape
    {
        /// <summary>
        /// World units covered by one chunk along x and along z.
        /// </summary>
        private const float ChunkSize = 256f;

        private string _Name;
        private string _Heightmap;
        private CONST_TV_LANDSCAPE_PRECISION _Precision;
        private bool _Smooth;
        private int _Texture;
        private List<int[]> _SplattingTextures = new List<int[]>();
        private List<float> _SplattingPriorities = new List<float>();
        private int _Material;
        private bool _LOD;
        private float _LODSwitchDistance;

        // Extent in world units; nothing before GenerateTerrain.
        private bool _IsGenerated;
        private float _MinX;
        private float _MinZ;
        private float _MaxX;
        private float _MaxZ;

        // Sample grid: _Heights[row * _Columns + column] with row along z and column along x,
        // already including the y offset; samples sit evenly from the minimum to the maximum edge.
        private float[] _Heights;
        private int _Columns;
        private int _Rows;
        private float _LowestHeight;
        private float _HighestHeight;

        internal TVLandscape(string name)
        {
            _Name = name;
        }

        /// <summary>
        /// Spreads the heightmap over numChunksX * 256 (x) by numChunksY * 256 (z) world units
        /// from (x, z); image column 0 lies at x and row 0 at z. Each pixel's grey level 0..255
        /// plus y is the height there. A heightmap that cannot be read gives a flat landscape at y
        /// and returns false.
        /// </summary>
        public bool GenerateTerrain(string heightmap, CONST_TV_LANDSCAPE_PRECISION precision, int numChunksX, int numChunksY, float x, float y, float z, bool smooth)
        {
            _Heightmap = heightmap;
            _Precision = precision;
            _Smooth = smooth;

            _MinX = x;
            _MinZ = z;
            _MaxX = x + Math.Max(0, numChunksX) * ChunkSize;
            _MaxZ = z + Math.Max(0, numChunksY) * ChunkSize;

            bool read = ReadHeightmap(heightmap);
            if (!read)
            {
                _Columns = 1;
                _Rows = 1;
                _Heights = new float[] { 0 };
            }

            _LowestHeight = float.MaxValue;
            _HighestHeight = float.MinValue;
            for (int i = 0; i < _Heights.Length; i++)
            {
                _Heights[i] += y;
                _LowestHeight = Math.Min(_LowestHeight, _Heights[i]);
                _HighestHeight = Math.Max(_HighestHeight, _Heights[i]);
            }

            _IsGenerated = true;
            return read;
        }

        /// <summary>
        /// The ground height at (x, z), interpolated between the four nearest samples; 0 off the
        /// landscape or before GenerateTerrain.
        /// </summary>
        public float GetHeight(float x, float z)
        {
            if (!_IsGenerated || x < _MinX || x > _MaxX || z < _MinZ || z > _MaxZ)
            {
                return 0;
            }
            return Sample(x, z);
        }

        public void SetTexture(int texture)
        {
            _Texture = texture;
        }

        public void AddSplattingTexture(int texture, float priority, int alphaTexture)
        {
            _SplattingTextures.Add(new int[] { texture, alphaTexture });
            _SplattingPriorities.Add(priority);
        }

        public void SetMaterial(int material)
        {
            _Material = material;
        }

        public void SetLOD(bool enable, float switchDistance)
        {
            _LOD = enable;
            _LODSwitchDistance = switchDistance;
        }

        public void Render()
        {
        }

        /// <summary>
        /// Where the ray from origin along the unit direction (dx, dy, dz) first comes down onto
        /// this landscape from above: steps along the part of the ray over the landscape, then
        /// narrows the first crossing down by bisection.
        /// </summary>
        internal bool IntersectRay(TV_3DVECTOR origin, double dx, double dy, double dz, out double distance, out TV_3DVECTOR impact)
        {
            distance = 0;
            impact = new TV_3DVECTOR();
            if (!_IsGenerated)
            {
                return false;
            }

            // The stretch of the ray that lies over the landscape and a little beyond its lowest
            // and highest ground, so that even a flat landscape is crossed from above to below.
            double enter = 0;
            double leave = double.MaxValue;
            if (!Clip(origin.x, dx, _MinX, _MaxX, ref enter, ref leave)
                || !Clip(origin.z, dz, _MinZ, _MaxZ, ref enter, ref leave)
                || !Clip(origin.y, dy, _LowestHeight - 1, _HighestHeight + 1, ref enter, ref leave))
            {
                return false;
            }

            // Steps of half a sample spacing, but no more than 100000 of them.
            double spacingX = (_MaxX - _MinX) / Math.Max(1, _Columns - 1);
            double spacingZ = (_MaxZ - _MinZ) / Math.Max(1, _Rows - 1);
            double step = Math.Max(0.25, Math.Min(spacingX, spacingZ) / 2);
            step = Math.Max(step, (leave - enter) / 100000);

            double before = enter;
            double aboveBefore = Above(origin, dx, dy, dz, before);
            while (before < leave)
            {
                double after = Math.Min(before + step, leave);
                double aboveAfter = Above(origin, dx, dy, dz, after);
                if (aboveBefore > 0 && aboveAfter <= 0)
                {
                    for (int i = 0; i < 40; i++)
                    {
                        double middle = (before + after) / 2;
                        if (Above(origin, dx, dy, dz, middle) > 0)
                        {
                            before = middle;
                        }
                        else
                        {
                            after = middle;
                        }
                    }
                    float hitX = (float)(origin.x + dx * after);
                    float hitZ = (float)(origin.z + dz * after);
                    distance = after;
                    impact = new TV_3DVECTOR(hitX, Sample(hitX, hitZ), hitZ);
                    return true;
                }
                before = after;
                aboveBefore = aboveAfter;
            }
            return false;
        }

        /// <summary>
        /// How far the ray's point at distance t lies above the ground below it.
        /// </summary>
        private double Above(TV_3DVECTOR origin, double dx, double dy, double dz, double t)
        {
            return origin.y + dy * t - Sample((float)(origin.x + dx * t), (float)(origin.z + dz * t));
        }

        /// <summary>
        /// Narrows [enter, leave] to where start + direction * t lies within [low, high]; false
        /// when nothing is left.
        /// </summary>
        private static bool Clip(double start, double direction, double low, double high, ref double enter, ref double leave)
        {
            if (Math.Abs(direction) < 1e-12)
            {
                return start >= low && start <= high;
            }
            double t1 = (low - start) / direction;
            double t2 = (high - start) / direction;
            enter = Math.Max(enter, Math.Min(t1, t2));
            leave = Math.Min(leave, Math.Max(t1, t2));
            return enter <= leave;
        }

        /// <summary>
        /// Bilinear height at (x, z), with positions off the landscape moved onto its edge.
        /// </summary>
        private float Sample(float x, float z)
        {
            float column = _MaxX > _MinX ? (x - _MinX) / (_MaxX - _MinX) * (_Columns - 1) : 0;
            float row = _MaxZ > _MinZ ? (z - _MinZ) / (_MaxZ - _MinZ) * (_Rows - 1) : 0;
            column = Math.Max(0, Math.Min(_Columns - 1, column));
            row = Math.Max(0, Math.Min(_Rows - 1, row));

            int column0 = (int)column;
            int row0 = (int)row;
            int column1 = Math.Min(column0 + 1, _Columns - 1);
            int row1 = Math.Min(row0 + 1, _Rows - 1);
            float fx = column - column0;
            float fz = row - row0;

            float near = _Heights[row0 * _Columns + column0] * (1 - fx) + _Heights[row0 * _Columns + column1] * fx;
            float far = _Heights[row1 * _Columns + column0] * (1 - fx) + _Heights[row1 * _Columns + column1] * fx;
            return near * (1 - fz) + far * fz;
        }

        /// <summary>
        /// Fills the sample grid with the image's grey levels (the mean of red, green and blue);
        /// false when the file cannot be read as an image.
        /// </summary>
        private bool ReadHeightmap(string file)
        {
            try
            {
                using (Bitmap image = Frame.ReadImage(file))
                {
                    BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    try
                    {
                        int[] pixels = new int[image.Width];
                        float[] heights = new float[image.Width * image.Height];
                        for (int row = 0; row < image.Height; row++)
                        {
                            Marshal.Copy(data.Scan0 + row * data.Stride, pixels, 0, image.Width);
                            for (int column = 0; column < image.Width; column++)
                            {
                                int pixel = pixels[column];
                                heights[row * image.Width + column] = (((pixel >> 16) & 255) + ((pixel >> 8) & 255) + (pixel & 255)) / 3f;
                            }
                        }
                        _Heights = heights;
                        _Columns = image.Width;
                        _Rows = image.Height;
                    }
                    finally
                    {
                        image.UnlockBits(data);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
