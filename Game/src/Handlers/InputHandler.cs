/*
 * Wraps a TVInputEngine and caches the mouse state once per update. UpdateUserInput reads relative
 * motion into MCamX and MCamY, then the absolute position and four buttons. It re-runs scene
 * picking for meshes and for the landscape only when the cursor has moved, and clears each latched
 * BnPressed flag once its button is released. Other code reads these cached values between
 * updates. Nothing here sets the Pressed latches or the keyboard flags to true, so other code has
 * to set them.
 */
using MTV3D65;

namespace Game.Handlers
{
    public class InputHandler
    {
        private TVInputEngine _InputEngine;

        //Mouse CONSTANTS
        private int _SavedMX;
        private int _SavedMY;
        private int _MX;
        private int _MY;
        private int _MCamX;
        private int _MCamY;
        private bool _B1;
        private bool _B2;
        private bool _B3;
        private bool _B4;
        private bool _B1Pressed;
        private bool _B2Pressed;
        private bool _B3Pressed;
        private bool _B4Pressed;
        private bool _UpPressed;
        private bool _DownPressed;
        private bool _RightPressed;
        private bool _LeftPressed;
        private bool _ReturnPressed;
        private TVCollisionResult _CollResMesh;
        private TVCollisionResult _CollResLand;

        public InputHandler()
        {
            _InputEngine = new TVInputEngine();
            _InputEngine.Initialize(true, true);
        }

        public void UpdateUserInput(TVScene Scene)
        {
            // Relative motion since the last read feeds camera pan and zoom, while the absolute
            // coordinates on the next line feed picking.
            InputEngine.GetMouseState(ref _MCamX, ref _MCamY);
            _InputEngine.GetAbsMouseState(ref _MX, ref _MY, ref _B1, ref _B2, ref _B3, ref _B4);

            // Picking is skipped while the cursor is still, so the pick results keep their old
            // values even if the scene or camera moves. Both stay null until the cursor first
            // leaves (0, 0).
            if (_SavedMX != MX || _SavedMY != MY)
            {
                _SavedMX = MX;
                _SavedMY = MY;

                _CollResMesh = Scene.MousePick(MX, MY, (int)CONST_TV_OBJECT_TYPE.TV_OBJECT_MESH);
                _CollResLand = Scene.MousePick(MX, MY, (int)CONST_TV_OBJECT_TYPE.TV_OBJECT_LANDSCAPE);
            }
            // Only the release edge is handled: a Pressed flag set elsewhere stays true until an
            // update sees its button up.
            if (_B1 == false && _B1Pressed == true)
            {
                _B1Pressed = false;
            }
            if (_B2 == false && _B2Pressed == true)
            {
                _B2Pressed = false;
            }
            if (_B3 == false && _B3Pressed == true)
            {
                _B3Pressed = false;
            }
            if (_B4 == false && _B4Pressed == true)
            {
                _B4Pressed = false;
            }
        }

        /// <summary>
        /// Holds the last mesh pick, and the next update with cursor movement overwrites any value
        /// assigned here.
        /// </summary>
        public TVCollisionResult CollResMesh
        {
            get { return _CollResMesh; }
            set { _CollResMesh = value; }
        }

        public TVCollisionResult CollResLand
        {
            get { return _CollResLand; }
            set { _CollResLand = value; }
        }

        /// <summary>
        /// UpdateUserInput never touches these keyboard flags, so they hold whatever other code
        /// last assigned.
        /// </summary>
        public bool LeftPressed
        {
            get { return _LeftPressed; }
            set { _LeftPressed = value; }
        }

        public bool RightPressed
        {
            get { return _RightPressed; }
            set { _RightPressed = value; }
        }

        public bool DownPressed
        {
            get { return _DownPressed; }
            set { _DownPressed = value; }
        }

        public bool UpPressed
        {
            get { return _UpPressed; }
            set { _UpPressed = value; }
        }

        public bool ReturnPressed
        {
            get { return _ReturnPressed; }
            set { _ReturnPressed = value; }
        }

        public bool B4
        {
            get { return _B4; }
            set { _B4 = value; }
        }

        public bool B3
        {
            get { return _B3; }
            set { _B3 = value; }
        }

        public bool B2
        {
            get { return _B2; }
            set { _B2 = value; }
        }

        public bool B1
        {
            get { return _B1; }
            set { _B1 = value; }
        }

        /// <summary>
        /// UpdateUserInput clears this latch when B1 is seen up.
        /// </summary>
        public bool B1Pressed
        {
            get { return _B1Pressed; }
            set { _B1Pressed = value; }
        }

        public int MY
        {
            get { return _MY; }
            set { _MY = value; }
        }

        public int MX
        {
            get { return _MX; }
            set { _MX = value; }
        }

        /// <summary>
        /// Relative mouse motion from the last update, which CameraHandler reads for pan and zoom.
        /// </summary>
        public int MCamX
        {
            get { return _MCamX; }
            set { _MCamX = value; }
        }

        public int MCamY
        {
            get { return _MCamY; }
            set { _MCamY = value; }
        }

        /// <summary>
        /// Exposed so CameraHandler can query keys directly, and replacing it changes the engine
        /// that UpdateUserInput reads from.
        /// </summary>
        public TVInputEngine InputEngine
        {
            get { return _InputEngine; }
            set { _InputEngine = value; }
        }

    }
}
