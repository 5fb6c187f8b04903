/*
 * Drives a camera that orbits a target point on the ground. Each frame, UpdateCamera samples the
 * terrain height at the target and lets doMoveControl move the target with smoothed keyboard
 * velocities. It then lets doPanControl turn the yaw and change the zoom from mouse motion.
 * Finally it places the camera 500 units behind the target along the yaw, at the clamped zoom
 * height, and aims it at the target. initCamera should run first, because it sets the speeds that
 * movement and panning divide or multiply by, and the map size used to bound the target.
 */
using System;
using MTV3D65;
using Game.General;

namespace Game.Handlers
{
    public class CameraHandler
    {
        //CAMERAS
        private TVCamera _Camera;
        /// <summary>
        /// Map size in grid cells; doMoveControl multiplies it by 325 to get the world-space bound
        /// for the target.
        /// </summary>
        private int _mapSizeWidth;
        private int _mapSizeHeight;

        //CONSTANTS
        private TV_3DVECTOR _CameraPos;
        /// <summary>
        /// _CameraOrigin is the look-at target, and _CameraPos is derived from it on each update.
        /// </summary>
        private TV_3DVECTOR _CameraOrigin;
        /// <summary>
        /// Only the y component is used, as a yaw angle in radians passed to Math.Cos and Math.Sin.
        /// </summary>
        private TV_3DVECTOR _CameraAngle;
        /// <summary>
        /// Terrain height under the target from the last update, or 0 when the landscape is not
        /// followed.
        /// </summary>
        private float _GetHeight;
        /// <summary>
        /// Camera height when zoom is allowed; each update clamps it to between 200 and maxZoom
        /// plus the terrain height.
        /// </summary>
        private float _CurrentZoom;
        private int _maxZoom;
        private float _PanSpeed;
        private float _ZoomSpeed;
        private float _MoveSpeed;
        /// <summary>
        /// Strafe and walk velocities, pushed toward plus or minus 1 by held keys and decayed
        /// toward 0 on every update.
        /// </summary>
        private float _sngStrafe;
        private float _sngWalk;
        /// <summary>
        /// Decay rate for walk only; strafe decays at a fixed 0.01.
        /// </summary>
        private float _BrakeSpeed;

        public CameraHandler()
        {
            _Camera = new TVCamera();
        }

        /// <summary>
        /// Only stores the values and does not move the TVCamera, which first changes on the next
        /// UpdateCamera. The integer start zoom becomes the float _CurrentZoom.
        /// </summary>
        public void initCamera(TV_3DVECTOR Pos, TV_3DVECTOR Origin, TV_3DVECTOR Angle, int i_mapSizeWidth, int i_mapSizeHeight, float s_PanSpeed, float s_ZoomSpeed, int iStartZoom, int i_maxZoom, float s_MoveSpeed, float sBrakeSpeed)
        {
            _CameraPos = Pos;
            _CameraOrigin = Origin;
            _CameraAngle = Angle;
            _mapSizeWidth = i_mapSizeWidth;
            _mapSizeHeight = i_mapSizeHeight;
            _PanSpeed = s_PanSpeed;
            _ZoomSpeed = s_ZoomSpeed;
            _CurrentZoom = iStartZoom;
            _maxZoom = i_maxZoom;
            _MoveSpeed = s_MoveSpeed;
            _BrakeSpeed = sBrakeSpeed;
        }

        public void UpdateCamera(InputHandler InputHandler, TVEngine cTV, TVLandscape Landscape, bool RestrictMovement, bool FollowLandscape, bool AllowZoom)
        {
            //if following the landscape, get the height from it
            if (FollowLandscape)
            {
                // Height is sampled before the move, so the target's y and the zoom clamp use the
                // terrain under last frame's position.
                _GetHeight = Landscape.GetHeight(_CameraOrigin.x, _CameraOrigin.z);
            }
            else
            {
                _GetHeight = 0;
            }

            //CONTROL CAMERA MOVMENT
            doMoveControl(InputHandler.InputEngine, cTV, _GetHeight, RestrictMovement);

            //CONTROL CAMERA PAN
            doPanControl(InputHandler.InputEngine, InputHandler.MCamX, InputHandler.MCamY, InputHandler.B1, InputHandler.B2);

            //CHECK NOT TOO ZOOMED OUT/IN
            if (_CurrentZoom < 200)
            {
                _CurrentZoom = 200;
            }
            else if (_CurrentZoom > _maxZoom + _GetHeight)
            {
                _CurrentZoom = _maxZoom + _GetHeight;
            }

            // Puts the camera 500 units from the target horizontally, opposite the yaw direction;
            // at yaw 0 it sits at target.x - 500 with the same z.
            _CameraPos.x = _CameraOrigin.x - ((float)System.Math.Cos(_CameraAngle.y) * 500);
            _CameraPos.z = _CameraOrigin.z - ((float)System.Math.Sin(_CameraAngle.y) * 500);

            if (AllowZoom)
            {
                _CameraPos.y = _CurrentZoom;
            }
            else
            {
                // Without zoom the height is fixed at 1750, while _CurrentZoom is still clamped
                // and kept for later.
                _CameraPos.y = 1750;
            }

            // Keeps the camera at least one grid cell above the terrain height under the target.
            if (_CameraPos.y < _GetHeight + Common.GridSize())
            {
                _CameraPos.y = _GetHeight + Common.GridSize();
            }

            //Camera Move
            _Camera.SetPosition(_CameraPos.x, _CameraPos.y, _CameraPos.z);

            //Camera Target
            _Camera.SetLookAt(_CameraOrigin.x, _CameraOrigin.y, _CameraOrigin.z);

            //Camera set back if under ground
            if (_Camera.GetPosition().y < Landscape.GetHeight(_CameraPos.x, _CameraPos.z) + 10)
            {
                _Camera.SetPosition(_CameraPos.x, Landscape.GetHeight(_CameraPos.x, _CameraPos.z) + 10, _CameraPos.z);
            }
        }

        /// <summary>
        /// Pans only while Left Shift is held or both B1 and B2 are down. Horizontal motion turns
        /// the yaw by MCamX / PanSpeed, and a positive MCamY lowers the zoom height by MCamY ×
        /// ZoomSpeed.
        /// </summary>
        private void doPanControl(TVInputEngine cInput, int MCamX, int MCamY, bool B1, bool B2)
        {
            //CAMERA PAN CONTROLS
            if (cInput.IsKeyPressed(CONST_TV_KEY.TV_KEY_LEFTSHIFT) || (B1 && B2 == true))
            {
                _CameraAngle.y -= MCamX / _PanSpeed;
                _CurrentZoom -= MCamY * _ZoomSpeed;
            }
        }

        /// <summary>
        /// The _GetHeight parameter shadows the field of the same name, and the value passed in is
        /// what becomes the target's y.
        /// </summary>
        private void doMoveControl(TVInputEngine cInput, TVEngine cTV, float _GetHeight, bool RestrictMovement)
        {
            //CAMERA MOVE CONTROLS
            if (cInput.IsKeyPressed(CONST_TV_KEY.TV_KEY_A) || cInput.IsKeyPressed(CONST_TV_KEY.TV_KEY_LEFT))
            {
                // Held A or Left adds elapsed time until strafe reaches 1. The else-if means A or
                // Left wins when both directions are held.
                _sngStrafe += 1.0f * cTV.TimeElapsed();
                if (_sngStrafe > 1.0f)
                {
                    _sngStrafe = 1.0f;
                }

            }
            else if (cInput.IsKeyPressed(CONST_TV_KEY.TV_KEY_D) || cInput.IsKeyPressed(CONST_TV_KEY.TV_KEY_RIGHT))
            {
                _sngStrafe -= 1.0f * cTV.TimeElapsed();
                if (_sngStrafe < -1.0f)
                {
                    _sngStrafe = -1.0f;
                }
            }

            // Walk follows the same scheme with W or Up and S or Down, and up wins when both are
            // held.
            if (cInput.IsKeyPressed(CONST_TV_KEY.TV_KEY_W) || cInput.IsKeyPressed(CONST_TV_KEY.TV_KEY_UP))
            {
                _sngWalk += 1.0f * cTV.TimeElapsed();
                if (_sngWalk > 1.0f)
                {
                    _sngWalk = 1.0f;
                }
            }
            else if (cInput.IsKeyPressed(CONST_TV_KEY.TV_KEY_S) || cInput.IsKeyPressed(CONST_TV_KEY.TV_KEY_DOWN))
            {
                _sngWalk -= 1.0f * cTV.TimeElapsed();
                if (_sngWalk < -1.0f)
                {
                    _sngWalk = -1.0f;
                }
            }

            // Braking runs even while a key is held. With BrakeSpeed 0.25, a held key nets 0.75 ×
            // elapsed per update toward 1, and a BrakeSpeed of 1 or more keeps walk at 0.
            if (_sngWalk > 0.0f)
            {
                _sngWalk -= _BrakeSpeed * cTV.TimeElapsed();
                if (_sngWalk < 0.0f)
                {
                    _sngWalk = 0.0f;
                }
            }
            else if (_sngWalk < 0.0f)
            {
                _sngWalk += _BrakeSpeed * cTV.TimeElapsed();
                if (_sngWalk > 0.0f)
                {
                    _sngWalk = 0.0f;
                }
            }

            // Strafe decays at the fixed 0.01 instead of BrakeSpeed, and the clamp stops it at 0
            // rather than letting it cross.
            if (_sngStrafe > 0.0f)
            {
                _sngStrafe -= 0.01f * cTV.TimeElapsed();
                if (_sngStrafe < 0.0f)
                {
                    _sngStrafe = 0.0f;
                }
            }
            else if (_sngStrafe < 0.0f)
            {
                _sngStrafe += 0.01f * cTV.TimeElapsed();
                if (_sngStrafe > 0.0f)
                {
                    _sngStrafe = 0.0f;
                }
            }

            // Walk moves along the yaw, and strafe along yaw plus a quarter turn (1.570798 rad).
            // Step size is velocity / MoveSpeed × elapsed, so a larger MoveSpeed means slower
            // movement.
            _CameraOrigin.x = _CameraOrigin.x + (float)System.Math.Cos(_CameraAngle.y) * _sngWalk / _MoveSpeed * cTV.TimeElapsed();
            _CameraOrigin.x = _CameraOrigin.x + (float)System.Math.Cos(_CameraAngle.y + 1.570798f) * _sngStrafe / _MoveSpeed * cTV.TimeElapsed();

            _CameraOrigin.z = _CameraOrigin.z + (float)System.Math.Sin(_CameraAngle.y) * _sngWalk / _MoveSpeed * cTV.TimeElapsed();
            _CameraOrigin.z = _CameraOrigin.z + (float)System.Math.Sin(_CameraAngle.y + 1.570798f) * _sngStrafe / _MoveSpeed * cTV.TimeElapsed();

            // Pins the target to the sampled terrain height after the horizontal move.
            _CameraOrigin.y = _GetHeight;

            // Bounds run from 0 to 325 × map size on each axis, so on a map 64 cells wide x stays
            // within 0 to 20800. A border of 0 lets the target reach the exact edge.
            if (RestrictMovement == true)
            {
                //RESTRICT CAMERA TO ONLY BE WITHIN THE MAP TERRAIN
                int iRestrictBorder = 0;
                if (_CameraOrigin.z > (325 * _mapSizeHeight) - iRestrictBorder)
                {
                    _CameraOrigin.z = (325 * _mapSizeHeight) - iRestrictBorder;
                }
                else if (_CameraOrigin.z < 0 + iRestrictBorder)
                {
                    _CameraOrigin.z = 0 + iRestrictBorder;
                }
                if (_CameraOrigin.x > (325 * _mapSizeWidth) - iRestrictBorder)
                {
                    _CameraOrigin.x = (325 * _mapSizeWidth) - iRestrictBorder;
                }
                else if (_CameraOrigin.x < 0 + iRestrictBorder)
                {
                    _CameraOrigin.x = 0 + iRestrictBorder;
                }
            }
        }

        public TVCamera Camera
        {
            get
            {
                return _Camera;
            }
            set
            {
                _Camera = value;
            }
        }

        public int mapSizeWidth
        {
            get
            {
                return _mapSizeWidth;
            }
            set
            {
                _mapSizeWidth = value;
            }
        }

        public int mapSizeHeight
        {
            get
            {
                return _mapSizeHeight;
            }
            set
            {
                _mapSizeHeight = value;
            }
        }

        /// <summary>
        /// Overwritten on every update, so a value set here lasts only until the next UpdateCamera.
        /// </summary>
        public float GetHeight
        {
            get
            {
                return _GetHeight;
            }
            set
            {
                _GetHeight = value;
            }
        }

        /// <summary>
        /// x, y and z are all recomputed on every update, so a value set here holds only until the
        /// next UpdateCamera.
        /// </summary>
        public TV_3DVECTOR CameraPos
        {
            get
            {
                return _CameraPos;
            }
            set
            {
                _CameraPos = value;
            }
        }

        /// <summary>
        /// Setting this moves the target directly, but its y is replaced by the terrain height on
        /// the next update.
        /// </summary>
        public TV_3DVECTOR CameraOrigin
        {
            get
            {
                return _CameraOrigin;
            }
            set
            {
                _CameraOrigin = value;
            }
        }

        public TV_3DVECTOR CameraAngle
        {
            get
            {
                return _CameraAngle;
            }
            set
            {
                _CameraAngle = value;
            }
        }

        /// <summary>
        /// A write here skips the 200 to maxZoom clamp until the next UpdateCamera applies it.
        /// </summary>
        public float CurrentZoom
        {
            get
            {
                return _CurrentZoom;
            }
            set
            {
                _CurrentZoom = value;
            }
        }

        public int maxZoom
        {
            get
            {
                return _maxZoom;
            }
            set
            {
                _maxZoom = value;
            }
        }

        public float PanSpeed
        {
            get
            {
                return _PanSpeed;
            }
            set
            {
                _PanSpeed = value;
            }
        }

        public float ZoomSpeed
        {
            get
            {
                return _ZoomSpeed;
            }
            set
            {
                _ZoomSpeed = value;
            }
        }

        /// <summary>
        /// Divides the movement step, so it must be nonzero and larger values move more slowly.
        /// </summary>
        public float MoveSpeed
        {
            get
            {
                return _MoveSpeed;
            }
            set
            {
                _MoveSpeed = value;
            }
        }

        /// <summary>
        /// Values outside -1 to 1 are accepted, and the key branches clamp them back only while a
        /// matching key is held; otherwise they just decay.
        /// </summary>
        public float sngStrafe
        {
            get
            {
                return _sngStrafe;
            }
            set
            {
                _sngStrafe = value;
            }
        }

        public float sngWalk
        {
            get
            {
                return _sngWalk;
            }
            set
            {
                _sngWalk = value;
            }
        }

        public float BrakeSpeed
        {
            get
            {
                return _BrakeSpeed;
            }
            set
            {
                _BrakeSpeed = value;
            }
        }
    }
}
