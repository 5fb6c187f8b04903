/*
 * Plain stand-in for the TrueVision3D 6.5 engine: mouse and keyboard. The mouse is read from
 * Windows Forms (position in the render window's client coordinates, buttons, movement between
 * calls). Keys are tracked through the KeyDown and KeyUp events of the render window's form, which
 * is hooked on first use once TVEngine.Init3DWindowed has named the window; a button pressed on the
 * render window counts as held at the next read, even if it was let go before it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MTV3D65
{
    public class TVInputEngine
    {
        /// <summary>
        /// Keys held now on the hooked form; one keyboard for the whole engine.
        /// </summary>
        private static HashSet<Keys> _HeldKeys = new HashSet<Keys>();
        private static Form _HookedForm;
        private static Control _HookedWindow;
        private static MouseButtons _PressedSinceRead;

        private Point _LastMousePosition;
        private bool _HasLastMousePosition;

        /// <summary>
        /// Windows Forms needs no set-up, so this always succeeds.
        /// </summary>
        public bool Initialize(bool keyboard, bool mouse)
        {
            return true;
        }

        /// <summary>
        /// How far the cursor moved, in pixels, since the previous call; 0, 0 the first time.
        /// </summary>
        public void GetMouseState(ref int dx, ref int dy)
        {
            HookKeyboard();
            Point position = Control.MousePosition;
            if (_HasLastMousePosition)
            {
                dx = position.X - _LastMousePosition.X;
                dy = position.Y - _LastMousePosition.Y;
            }
            else
            {
                dx = 0;
                dy = 0;
            }
            _LastMousePosition = position;
            _HasLastMousePosition = true;
        }

        /// <summary>
        /// The cursor in the render window's client coordinates (screen coordinates while there
        /// is no window) and the buttons held: b1 left, b2 right, b3 middle, b4 the first extra
        /// button.
        /// </summary>
        public void GetAbsMouseState(ref int x, ref int y, ref bool b1, ref bool b2, ref bool b3, ref bool b4)
        {
            HookKeyboard();
            Point position = Control.MousePosition;
            if (Frame.HasWindow())
            {
                position = Frame.Window.PointToClient(position);
            }
            x = position.X;
            y = position.Y;

            MouseButtons buttons = Control.MouseButtons | _PressedSinceRead;
            _PressedSinceRead = MouseButtons.None;
            b1 = (buttons & MouseButtons.Left) != 0;
            b2 = (buttons & MouseButtons.Right) != 0;
            b3 = (buttons & MouseButtons.Middle) != 0;
            b4 = (buttons & MouseButtons.XButton1) != 0;
        }

        /// <summary>
        /// Whether the key is held now on the render window's form.
        /// </summary>
        public bool IsKeyPressed(CONST_TV_KEY key)
        {
            HookKeyboard();
            switch (key)
            {
                case CONST_TV_KEY.TV_KEY_A:
                    return _HeldKeys.Contains(Keys.A);
                case CONST_TV_KEY.TV_KEY_D:
                    return _HeldKeys.Contains(Keys.D);
                case CONST_TV_KEY.TV_KEY_S:
                    return _HeldKeys.Contains(Keys.S);
                case CONST_TV_KEY.TV_KEY_W:
                    return _HeldKeys.Contains(Keys.W);
                case CONST_TV_KEY.TV_KEY_UP:
                    return _HeldKeys.Contains(Keys.Up);
                case CONST_TV_KEY.TV_KEY_DOWN:
                    return _HeldKeys.Contains(Keys.Down);
                case CONST_TV_KEY.TV_KEY_LEFT:
                    return _HeldKeys.Contains(Keys.Left);
                case CONST_TV_KEY.TV_KEY_RIGHT:
                    return _HeldKeys.Contains(Keys.Right);
                case CONST_TV_KEY.TV_KEY_LEFTSHIFT:
                    return _HeldKeys.Contains(Keys.ShiftKey) || _HeldKeys.Contains(Keys.LShiftKey);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Starts listening to the keys of the render window's form and the buttons pressed on the
        /// window, and moves over when the engine has been given another window.
        /// </summary>
        private static void HookKeyboard()
        {
            if (!Frame.HasWindow())
            {
                return;
            }
            if (Frame.Window != _HookedWindow)
            {
                if (_HookedWindow != null)
                {
                    _HookedWindow.MouseDown -= Window_MouseDown;
                }
                _PressedSinceRead = MouseButtons.None;
                _HookedWindow = Frame.Window;
                _HookedWindow.MouseDown += Window_MouseDown;
            }
            Form form = Frame.Window.FindForm();
            if (form == null || form == _HookedForm)
            {
                return;
            }
            if (_HookedForm != null)
            {
                _HookedForm.KeyDown -= Form_KeyDown;
                _HookedForm.KeyUp -= Form_KeyUp;
                _HookedForm.Deactivate -= Form_Deactivate;
            }
            _HeldKeys.Clear();
            _HookedForm = form;
            form.KeyPreview = true;
            form.KeyDown += Form_KeyDown;
            form.KeyUp += Form_KeyUp;
            form.Deactivate += Form_Deactivate;
        }

        private static void Window_MouseDown(object sender, MouseEventArgs e)
        {
            _PressedSinceRead |= e.Button;
        }

        private static void Form_KeyDown(object sender, KeyEventArgs e)
        {
            _HeldKeys.Add(e.KeyCode);
        }

        private static void Form_KeyUp(object sender, KeyEventArgs e)
        {
            _HeldKeys.Remove(e.KeyCode);
        }

        /// <summary>
        /// A form that loses focus hears no key being let go, so nothing counts as held then.
        /// </summary>
        private static void Form_Deactivate(object sender, System.EventArgs e)
        {
            _HeldKeys.Clear();
        }
    }
}
