/*
 * Hosts the game. The constructor builds the engine core on the picture box's window handle, and
 * the Load handler then runs its own loop until _GameState.GameIsRunning turns false. The first
 * pass loads every handler while the loading bar advances, then maximizes the window. Later passes
 * read the viewport size, update, draw 3D, 2D and text, render, and pump window messages.
 * _GameState.ShowMainMenu picks between menu scenery and a map, which loads on the first in-game
 * pass after _GameInfo.SelectedMap is set, and closing the form clears GameIsRunning to end the
 * loop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MTV3D65;
using Game;
using Game.BO;
using Game.General;
using Game.Handlers;

namespace Outpost3D
{
    public partial class Form1 : Form
    {
        #region Private variables
        /// <summary>
        /// Set from the startup folder in InitializeHandlers, and used as the root for the Maps
        /// folder and every handler that loads files.
        /// </summary>
        private string _GamePath;

        private GameSettingsBO _GameSettings;
        private GameStateBO _GameState;
        private GameInfoBO _GameInfo;

        private Core _Core;
        private GISS _GISS;

        private InputHandler _InputHandler;
        private AIHandler _AIHandler;
        private SoundHandler _SoundHandler;
        private TextureHandler _TextureHandler;
        private MaterialHandler _MaterialHandler;
        private AtmosphereHandler _AtmosphereHandler;
        private InterfaceHandler _InterfaceHandler;
        private SceneryHandler _SceneryHandler;
        private LightHandler _LightHandler;
        private ModHandler _ModHandler;
        private MapHandler _MapHandler;
        private LandscapeHandler _LandscapeHandler;
        private CameraHandler _CameraHandler;
        private ObjectHandler _ObjectHandler;
        private UnitHandler _UnitHandler;
        private StructureHandler _StructureHandler;

        /// <summary>
        /// Stays false until the first loop pass has run InitializeHandlers, and chooses between
        /// the loading branch and the render branch of the loop.
        /// </summary>
        private bool _HandlersLoaded = false;
        /// <summary>
        /// Set after a map loads, so that the next menu pass turns fog off and puts the camera back
        /// at the origin, once.
        /// </summary>
        private bool _ResetMainMenu = false;

        /// <summary>
        /// Holds the last path requested by a click. Draw3D draws it every in-game frame while it
        /// is not null.
        /// </summary>
        TVPath _ClickedPath;
        #endregion

        #region "Initialize Methods"
        public Form1()
        {
            InitializeComponent();
            InitializeGame();
            this.Focus();
        }
        private void InitializeGame()
        {
            _GameSettings = new GameSettingsBO(Application.StartupPath);
            _GameSettings.Load();

            _GameState = new GameStateBO();
            _GameState.GamePaused = false;
            _GameState.GameIsRunning = true;
            _GameState.ShowMainMenu = true;

            // The core renders into the picture box's handle, so InitializeComponent must have
            // created that control before this line runs.
            _Core = new Core(this.pic3DRenderingBox.Handle, _GameSettings);            

            _GISS = new GISS();
            _GameInfo = new GameInfoBO();
        }

        /// <summary>
        /// Order matters here: textures come before the sky sphere, interfaces before mods add
        /// entries to them, styles before fonts, and the core scene before scenery, landscape and
        /// markers. The loading bar goes from Minimum through fixed steps up to Maximum.
        /// </summary>
        private void InitializeHandlers()
        {            
            LoadingBar.Value = LoadingBar.Minimum;
            _GamePath = Application.StartupPath;

            _TextureHandler = new TextureHandler(_GamePath);
            _MaterialHandler = new MaterialHandler(_GamePath);
            LoadingBar.Value = 10;

            _SoundHandler = new SoundHandler(_GamePath);
            LoadingBar.Value = 20;

            _InputHandler = new InputHandler();
            LoadingBar.Value = 25;

            _AIHandler = new AIHandler();
            LoadingBar.Value = 35;

            _AtmosphereHandler = new AtmosphereHandler();
            // The sky sphere takes the first skysphere texture entry, so TextureHandler must be
            // built and loaded before this call.
            this._AtmosphereHandler.CreateSkySphere(_TextureHandler.lstTextureCollection_Skysphere[0].Skysphere);
            LoadingBar.Value = 40;

            _InterfaceHandler = new InterfaceHandler();
            _InterfaceHandler.LoadAllStyles(_GamePath);
            _InterfaceHandler.LoadAllInterfaces(_GamePath);
            LoadingBar.Value = 50;

            _ModHandler = new ModHandler();
            _ModHandler.TutorialHandler.Load(_GamePath, this._GameSettings.StartUpModFile);
            // Tutorials and colony games are added into the interface, which therefore needs
            // LoadAllInterfaces to have run first.
            _ModHandler.TutorialHandler.AddTutorialsToInterface(_GISS, _InterfaceHandler);
            _ModHandler.CampaignHandler.Load(_GamePath, this._GameSettings.StartUpModFile);
            _ModHandler.ColonyGamesHandler.Load(_GamePath, this._GameSettings.StartUpModFile);
            _ModHandler.ColonyGamesHandler.AddColonyGamesToInterface(_GISS, _InterfaceHandler);
            
            // Fonts are built from the styles that LoadAllStyles read, so this call must follow
            // it.
            _Core.InitFonts(_InterfaceHandler.lstStyles);
            LoadingBar.Value = 75;

            _LightHandler = new LightHandler();
            // Passes three colours, black and then two whites, all with alpha 1.
            _LightHandler.LoadSceneryLights(_Core.Globals.TVColor(0f, 0f, 0f, 1f), _Core.Globals.TVColor(1f, 1f, 1f, 1f), _Core.Globals.TVColor(1f, 1f, 1f, 1f));
            LoadingBar.Value = 85;

            _UnitHandler = new UnitHandler();
            _StructureHandler = new StructureHandler();
            LoadingBar.Value = 90;

            _SceneryHandler = new SceneryHandler();
            _SceneryHandler.LoadScenery(_GamePath, _Core.Scene, _TextureHandler.textureCollection_Scenery, _MaterialHandler.MaterialCollection_Scenery);

            _MapHandler = new MapHandler();
            _LandscapeHandler = new LandscapeHandler(_Core.Scene, _GamePath);
            _CameraHandler = new CameraHandler();

            _ObjectHandler = new ObjectHandler();
            _ObjectHandler.LoadMarkers(_Core.Scene, _Core.Globals);
            LoadingBar.Value = LoadingBar.Maximum;
        }
        #endregion

        #region "Game Loop"
        /// <summary>
        /// The game loop runs inside the Load handler rather than from the message loop.
        /// Application.DoEvents on every pass keeps the window responding, and it also lets
        /// FormClosed clear GameIsRunning.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Hiding first makes Show map the window under Mono, which otherwise never maps a form
            // whose Load handler does not return.
            this.Hide();
            this.Show();
            
            while (_GameState.GameIsRunning)
            {
                if (_HandlersLoaded)
                {                    
                    // Clear
                    _Core.TV.Clear(false);

                    // Reading the viewport each frame means that update and 2D drawing always see
                    // the current size after any resize.
                    _GameSettings.ScreenSize = new TV_2DVECTOR(_Core.TV.GetViewport().GetWidth(), _Core.TV.GetViewport().GetHeight());

                    // Update
                    UpdateGame();

                    // Draw
                    Draw3D();
                    // The interface is drawn after the 3D scene so that it sits on top, and text
                    // is drawn last. All drawing falls between Clear and RenderToScreen.
                    Draw2D();
                    DrawText();

                    // Render
                    _Core.TV.RenderToScreen();
                }
                else
                {
                    // Show a loading screen while loading, the in-game environment isn't loaded yet.
                    ShowMainLoadingScreen();
                }

                // Used to proces all form events
                Application.DoEvents();
            }
            // Reached only when GameIsRunning is false, which the close handler sets.
            EndTheGame();
        }
        /// <summary>
        /// Runs on the first loop pass only, because it sets _HandlersLoaded. Its own DoEvents call
        /// lets the loading picture and bar paint before the long handler load blocks the thread.
        /// </summary>
        private void ShowMainLoadingScreen()
        {
            Application.DoEvents();
            this.InitializeHandlers();
            _HandlersLoaded = true;

            picLoading.Visible = false;
            LoadingBar.Visible = false;

            this.MinimumSize = new System.Drawing.Size(640, 480);
            
            // Maximizing raises Resize, which stretches the render picture box to match the new
            // window size.
            this.WindowState = FormWindowState.Maximized;
            this.FormBorderStyle = FormBorderStyle.Sizable;
        }
        /// <summary>
        /// Input is read first, then GISS handles interface events, which can change ShowMainMenu
        /// and SelectedMap before the branch below picks menu or map work for this frame.
        /// </summary>
        private void UpdateGame()
        {
            _InputHandler.UpdateUserInput(_Core.Scene);

            _GISS.CheckEvents(_Core, _InterfaceHandler, _GameSettings.ScreenSize, _InputHandler, _GameState, _GameInfo, _GameSettings, _ModHandler);

            if (_GameState.ShowMainMenu)
            {
                // Runs once each time play returns to the menu after a map: fog is turned off and
                // the camera is put back at the origin with zero rotation.
                if (_ResetMainMenu)
                {
                    _AtmosphereHandler.DisableFog();
                    _CameraHandler.Camera.SetPosition(0f, 0f, 0f);
                    _CameraHandler.Camera.SetRotation(0f, 0f, 0f);
                    _ResetMainMenu = false;
                }

                this._SceneryHandler.UpdateScenery(_Core.TV);
            }
            else
            {
                if (!_MapHandler.IsMapLoaded)
                {
                    // With no map chosen nothing happens, and the same check repeats on the next
                    // frame.
                    if (_GameInfo.SelectedMap != "")
                    {
                        _MapHandler.LoadMap(_GamePath + "\\Maps\\" + _GameInfo.SelectedMap);
                        // Landscape textures and materials must load before the landscape that
                        // uses them. The fog colour also sets the scene background.
                        _TextureHandler.LoadLandscapeTextures(_GamePath, _MapHandler.GetCurrentMap());
                        _MaterialHandler.LoadLandscapeMaterials(_GamePath, _MapHandler.GetCurrentMap());
                        _LightHandler.LoadIngameLights(_MapHandler.GetCurrentMap());
                        _LightHandler.SwitchToIngameLights();
                        _LandscapeHandler.Load(_MapHandler.GetCurrentMap(), _GameSettings, _TextureHandler.textureCollection_Landscape, _MaterialHandler.MaterialCollection_Landscape);
                        _AtmosphereHandler.LoadFog(_MapHandler.GetCurrentMap());
                        _Core.Scene.SetBackgroundColor(_MapHandler.GetCurrentMap().FogParameters.Color.r, _MapHandler.GetCurrentMap().FogParameters.Color.g, _MapHandler.GetCurrentMap().FogParameters.Color.b);

                        // The camera starts at the map's start grid position, turned into a world
                        // position, and it is given the landscape's width and height.
                        _CameraHandler.initCamera(new TV_3DVECTOR(0f, 0f, 0f), Helper.ConvertGridPositionToPosition(_MapHandler.GetCurrentMap().StartUpPosition, false), new TV_3DVECTOR(0f, 1.6f, 0f), _MapHandler.GetCurrentMap().LandscapeWidth, _MapHandler.GetCurrentMap().LandscapeHeight, 150f, 2f, 800, 1500, 0.5f, 0.01f);

                        // Nodes are placed against the loaded landscape before the graph is built,
                        // and the structure and unit loaders below receive this AI handler.
                        _AIHandler.PlaceNodes(_MapHandler.GetCurrentMap(), _LandscapeHandler);
                        _AIHandler.CreateGraph(_MapHandler.GetCurrentMap(), _GamePath);

                        // Makes the next menu pass undo the in-game fog and camera position.
                        _ResetMainMenu = true;

                        _StructureHandler.LoadTemplates(_GamePath, _GameSettings.StartUpModFile, _Core, _MaterialHandler);
                        _StructureHandler.LoadStartStructures(_GamePath, _MapHandler.GetCurrentMap(), _Core, _MaterialHandler, _AIHandler, _GameSettings);

                        _UnitHandler.LoadTemplates(_GamePath, _GameSettings.StartUpModFile, _Core, _MaterialHandler);
                        _UnitHandler.LoadStartUnits(_GamePath, _MapHandler.GetCurrentMap(), _Core, _MaterialHandler, _AIHandler, _GameSettings);
                    }
                }
                else
                {
                    _CameraHandler.UpdateCamera(_InputHandler, _Core.TV, _LandscapeHandler.Landscape, false, true, true);
                    _ObjectHandler.Update(_InputHandler.CollResLand, _CameraHandler, _LandscapeHandler);

                    _StructureHandler.Update();
                    _UnitHandler.Update();

                    // Acts when B1 is set and B1Pressed is not. Setting B1Pressed below keeps the
                    // path request from repeating every frame while it stays set.
                    if (_InputHandler.B1 && !_InputHandler.B1Pressed)
                    {
                        // The target is the landscape collision point after normalisation, shifted
                        // by half a grid cell on x and z. For example, a normalised x of 40 with
                        // HalfGridSize 4 gives a target x of 44.
                        TV_3DVECTOR _Position = Helper.NormalizePosition(_InputHandler.CollResLand.GetCollisionImpact(), false);

                        // The path runs from the camera origin to the target, and it is kept in
                        // _ClickedPath for Draw3D to show.
                        _ClickedPath = _AIHandler.GetPath(
                            _CameraHandler.CameraOrigin,
                            new TV_3DVECTOR(_Position.x + Common.HalfGridSize(), 0f, _Position.z + Common.HalfGridSize()),
                            true
                        );

                        _InputHandler.B1Pressed = true;
                    }
                }
            }
        }
        /// <summary>
        /// The menu draws the sky sphere, when it is enabled, and then the scenery. A map draws the
        /// landscape, structures, units, markers and then the clicked path.
        /// </summary>
        private void Draw3D()
        {
            if (_GameState.ShowMainMenu)
            {
                if (_AtmosphereHandler.Atmosphere.SkySphere_IsEnabled())
                {
                    _AtmosphereHandler.Atmosphere.SkySphere_Render();
                }

                this._SceneryHandler.RenderScenery();
            }
            else
            {
                _LandscapeHandler.Landscape.Render();
                _StructureHandler.Render();
                _UnitHandler.Render();
                _ObjectHandler.Render();

                if (_ClickedPath != null)
                {
                    // Draws one segment between each pair of neighbouring nodes, raised 1 unit
                    // above the ground. Stopping at count minus one keeps i + 1 in range: 5 nodes
                    // give 4 segments, and 0 or 1 nodes give none.
                    for (int i = 0; i < _ClickedPath.GetNodeCount() - 1; i++)
                    {
                        _Core.ScreenTv.Draw_Line3D(_ClickedPath.GetNode(i).x, _LandscapeHandler.Landscape.GetHeight(_ClickedPath.GetNode(i).x, _ClickedPath.GetNode(i).z) + 1f, _ClickedPath.GetNode(i).z, _ClickedPath.GetNode(i + 1).x, _LandscapeHandler.Landscape.GetHeight(_ClickedPath.GetNode(i + 1).x, _ClickedPath.GetNode(i + 1).z) + 1f, _ClickedPath.GetNode(i + 1).z);
                    }
                    // Draws a green upright line at each node, from 2 units above the ground up to
                    // one grid size above it.
                    for (int i = 0; i < _ClickedPath.GetNodeCount(); i++)
                    {
                        _Core.ScreenTv.Draw_Line3D(_ClickedPath.GetNode(i).x, _LandscapeHandler.Landscape.GetHeight(_ClickedPath.GetNode(i).x, _ClickedPath.GetNode(i).z) + 2f, _ClickedPath.GetNode(i).z, _ClickedPath.GetNode(i).x, _LandscapeHandler.Landscape.GetHeight(_ClickedPath.GetNode(i).x, _ClickedPath.GetNode(i).z) + Common.GridSize(), _ClickedPath.GetNode(i).z, _Core.Globals.RGBA(0f, 1f, 0f, 1f));
                    }
                }
            }
            // Runs in both the menu and the map branch.
            _Core.Scene.FinalizeShadows();
        }
        private void Draw2D()
        {
            // GISS 2D drawing is valid only between Action_Begin2D and Action_End2D.
            _Core.ScreenTv.Action_Begin2D();
            _GISS.Draw2D(_Core, _InterfaceHandler, _InputHandler, _TextureHandler, _GameSettings.ScreenSize);
            _Core.ScreenTv.Action_End2D();
        }
        private void DrawText()
        {
            // Text drawing must sit between Action_BeginText and Action_EndText in the same way.
            _Core.ScreenText.Action_BeginText();
            _GISS.DrawText(_Core, _InterfaceHandler, _GameSettings.ScreenSize);
            _Core.ScreenText.Action_EndText();
        }
        #endregion

        #region "Unload Methods"
        private void EndTheGame()
        {
            // Clearing this reference makes the Resize handler skip reading the viewport from here
            // on.
            _Core.TV = null;
            this.Close();
        }
        #endregion

        #region "Form Events"
        /// <summary>
        /// This event is called when the form is closed.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the Form1_Load loop after the current pass, which then calls EndTheGame.
            _GameState.GameIsRunning = false;
        }
        private void Form1_Resize(object sender, EventArgs e)
        {
            // The render box follows the window, 8 pixels narrower and 34 shorter. A 1024 by 768
            // window gives a 1016 by 734 box.
            this.pic3DRenderingBox.Width = this.Width - 8;
            this.pic3DRenderingBox.Height = this.Height - 34;

            // The core is null while InitializeComponent still runs (Mono raises Resize there) and
            // TV is null after EndTheGame, so the screen size is refreshed only while the engine
            // is set.
            if (_Core != null && _Core.TV != null)
            {
                _GameSettings.ScreenSize = new TV_2DVECTOR(_Core.TV.GetViewport().GetWidth(), _Core.TV.GetViewport().GetHeight());
            }
        }
        #endregion
    }
}
