/*
 * Plain stand-in for the TrueVision3D 6.5 engine: the scene. It makes meshes and landscapes, keeps
 * the render mode and background colour, and picks the landscape under a pixel by casting a ray
 * from the camera. Shadows are not drawn and meshes are never hit by a pick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MTV3D65
{
    public class TVScene
    {
        /// <summary>
        /// Vertical field of view used to turn a pixel into a ray, in degrees.
        /// </summary>
        private const double FieldOfView = 60.0;

        private CONST_TV_RENDERMODE _RenderMode = CONST_TV_RENDERMODE.TV_SOLID;

        /// <summary>
        /// The landscapes this scene made, for picking.
        /// </summary>
        private List<TVLandscape> _Landscapes = new List<TVLandscape>();

        public void SetRenderMode(CONST_TV_RENDERMODE renderMode)
        {
            _RenderMode = renderMode;
        }

        /// <summary>
        /// The colour the next frames start with; components 0..1.
        /// </summary>
        public void SetBackgroundColor(float r, float g, float b)
        {
            Frame.Background = Color.FromArgb(TVGlobals.ToByte(r), TVGlobals.ToByte(g), TVGlobals.ToByte(b));
        }

        public void FinalizeShadows()
        {
        }

        public TVMesh CreateMeshBuilder(string name = "")
        {
            return new TVMesh(name);
        }

        public TVLandscape CreateLandscape(string name = "")
        {
            TVLandscape landscape = new TVLandscape(name);
            _Landscapes.Add(landscape);
            return landscape;
        }

        /// <summary>
        /// Casts the ray from the camera through pixel (x, y) of the viewport and reports where it
        /// first meets a landscape of this scene. Mesh picks, and rays that meet nothing, report no
        /// collision.
        /// </summary>
        public TVCollisionResult MousePick(int x, int y, int objectType)
        {
            TVCollisionResult none = new TVCollisionResult(false, new TV_3DVECTOR(0, 0, 0));

            Size size = Frame.ClientSize();
            if ((objectType & (int)CONST_TV_OBJECT_TYPE.TV_OBJECT_LANDSCAPE) == 0 || size.Width <= 0 || size.Height <= 0)
            {
                return none;
            }

            // Camera basis: forward from the look direction, right from world up, then true up.
            TV_3DVECTOR forward = TVCamera.Direction;
            double rx = forward.z;
            double rz = -forward.x;
            double rLength = Math.Sqrt(rx * rx + rz * rz);
            if (rLength < 1e-9)
            {
                // Looking straight up or down: world x serves as right.
                rx = 1;
                rz = 0;
                rLength = 1;
            }
            rx /= rLength;
            rz /= rLength;
            double ux = forward.y * rz;
            double uy = forward.z * rx - forward.x * rz;
            double uz = -forward.y * rx;

            // The pixel's centre on a screen one unit in front of the camera.
            double tanHalf = Math.Tan(FieldOfView * Math.PI / 360.0);
            double aspect = (double)size.Width / size.Height;
            double sx = (2.0 * (x + 0.5) / size.Width - 1.0) * tanHalf * aspect;
            double sy = (1.0 - 2.0 * (y + 0.5) / size.Height) * tanHalf;

            double dx = forward.x + rx * sx + ux * sy;
            double dy = forward.y + uy * sy;
            double dz = forward.z + rz * sx + uz * sy;
            double dLength = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            dx /= dLength;
            dy /= dLength;
            dz /= dLength;

            TV_3DVECTOR origin = TVCamera.Position;
            double nearest = double.MaxValue;
            TV_3DVECTOR impact = new TV_3DVECTOR();
            foreach (TVLandscape landscape in _Landscapes)
            {
                double distance;
                TV_3DVECTOR point;
                if (landscape.IntersectRay(origin, dx, dy, dz, out distance, out point) && distance < nearest)
                {
                    nearest = distance;
                    impact = point;
                }
            }

            if (nearest == double.MaxValue)
            {
                return none;
            }
            return new TVCollisionResult(true, impact);
        }
    }

    public class TVCollisionResult
    {
        private bool _Collision;
        private TV_3DVECTOR _Impact;

        internal TVCollisionResult(bool collision, TV_3DVECTOR impact)
        {
            _Collision = collision;
            _Impact = impact;
        }

        public bool IsCollision()
        {
            return _Collision;
        }

        public TV_3DVECTOR GetCollisionImpact()
        {
            return _Impact;
        }
    }
}
