using System;
using System.Collections.Generic;
using MTV3D65;
using Game.BO;
using Game.General;

namespace Game
{
    /// <summary>
    /// Owns the engine, scene, globals and the 2D and text screens, all started on one window.
    /// </summary>
    public class Core
    {
        #region Attributes

        private TVEngine _TV;
        private TVScene _Scene;
        private TVGlobals _Globals;
        private TVScreen2DImmediate _ScreenTv;
        private TVScreen2DText _ScreenText;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts the engine in the window of Handle with the angle system, watermark,
        /// antialiasing and render mode of the settings.
        /// </summary>
        public Core(IntPtr Handle, GameSettingsBO GameSettings)
        {
            _TV = new TVEngine();
            // Antialiasing is chosen before the window is initialised; 0 or 1 sample turns it off.
            CONST_TV_MULTISAMPLE_TYPE Multisample = Helper.GetAntialiasingConstant(GameSettings.Antialiasing);
            _TV.SetAntialiasing(Multisample != CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_NONE, Multisample);
            _TV.Init3DWindowed(Handle, true);
            _TV.SetAngleSystem(Helper.GetAngleSystem(GameSettings.AngleSystem));
            _TV.SetWatermarkParameters(Helper.GetWatermarkPosition(GameSettings.WatermarkPosition), 0.5f);

            _Scene = new TVScene();
            _Scene.SetRenderMode(Helper.GetRenderMode(GameSettings.RenderMode));

            _Globals = new TVGlobals();
            _ScreenTv = new TVScreen2DImmediate();
            _ScreenText = new TVScreen2DText();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates one Arial font per style that has a font block and stores its ID in the style's
        /// font, which GISS draws and measures text with.
        /// </summary>
        public void InitFonts(List<StyleBO> lstStyles)
        {
            for (int styleCounter = 0; styleCounter < lstStyles.Count; styleCounter++)
            {
                StyleBO Style = lstStyles[styleCounter];
                if (Style.Font != null)
                {
                    Style.Font.ID = _ScreenText.NormalFont_Create(Style.Name, "Arial", Style.Font.Size, Style.Font.Bold, false, false);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set to null when the game ends, which tells the form to stop reading the viewport.
        /// </summary>
        public TVEngine TV
        {
            get { return _TV; }
            set { _TV = value; }
        }

        public TVScene Scene
        {
            get { return _Scene; }
        }

        public TVGlobals Globals
        {
            get { return _Globals; }
        }

        public TVScreen2DImmediate ScreenTv
        {
            get { return _ScreenTv; }
        }

        public TVScreen2DText ScreenText
        {
            get { return _ScreenText; }
        }

        #endregion
    }
}
