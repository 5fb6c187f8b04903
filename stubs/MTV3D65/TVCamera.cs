/*
 * Plain stand-in for the TrueVision3D 6.5 engine: the camera. Every instance stands for the
 * engine's one camera, so its position and look direction are static. TVScene.MousePick casts its
 * rays from here. Rotations follow the engine's angle system (degrees unless set to radians).
 */
using System;

namespace MTV3D65
{
    public class TVCamera
    {
        /// <summary>
        /// Where the camera stands.
        /// </summary>
        internal static TV_3DVECTOR Position = new TV_3DVECTOR(0, 0, 0);

        /// <summary>
        /// Unit vector the camera looks along; +z at first.
        /// </summary>
        internal static TV_3DVECTOR Direction = new TV_3DVECTOR(0, 0, 1);

        public void SetPosition(float x, float y, float z)
        {
            Position = new TV_3DVECTOR(x, y, z);
        }

        public TV_3DVECTOR GetPosition()
        {
            return Position;
        }

        /// <summary>
        /// Turns the camera towards the point; a point at the camera's own position changes
        /// nothing.
        /// </summary>
        public void SetLookAt(float x, float y, float z)
        {
            double dx = x - Position.x;
            double dy = y - Position.y;
            double dz = z - Position.z;
            double length = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (length > 1e-6)
            {
                Direction = new TV_3DVECTOR((float)(dx / length), (float)(dy / length), (float)(dz / length));
            }
        }

        /// <summary>
        /// x pitches (positive looks down), y turns about the vertical axis (positive from +z
        /// towards +x); z rolls, which does not change the look direction.
        /// </summary>
        public void SetRotation(float x, float y, float z)
        {
            double toRadians = TVEngine.AngleSystem == CONST_TV_ANGLE.TV_ANGLE_DEGREE ? Math.PI / 180.0 : 1.0;
            double pitch = x * toRadians;
            double yaw = y * toRadians;
            Direction = new TV_3DVECTOR((float)(Math.Cos(pitch) * Math.Sin(yaw)), (float)-Math.Sin(pitch), (float)(Math.Cos(pitch) * Math.Cos(yaw)));
        }
    }
}
