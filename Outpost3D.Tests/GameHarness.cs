/*
 * Builds the game the way Form1 does (InitializeGame, then InitializeHandlers in its order) on a
 * fresh temporary copy of the shipped game folder, and runs Form1's frame (Clear, UpdateGame, 2D,
 * text, RenderToScreen). The pointer and buttons are set on InputHandler by the test instead of
 * being read from the real mouse. The engine stand-in keeps a single window, camera and landscape
 * list for the whole process, so the tests run one at a time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Game;
using Game.BO;
using Game.General;
using Game.Handlers;
using MTV3D65;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Outpost3D.Tests
{
    /// <summary>
    /// Drives the whole game for tests: the constructor builds settings, window, Core and the
    /// handlers on a GameFolder copy, and Frame and Update repeat one loop pass. Click, ClickRow
    /// and StartMap feed input through InputHandler and then run passes. Update moves through three
    /// states: main menu, map chosen but not loaded (loaded in that same pass), and map loaded,
    /// where camera, markers and path clicks run. Rect recomputes control rectangles from the GIS
    /// layout so tests can aim clicks. Dispose closes the window before deleting the temporary
    /// folder.
    /// </summary>
    internal sealed class GameHarness : IDisposable
    {
        /// <summary>
        /// Used both as the window's client size and as Settings.ScreenSize, so Rect's top-level
        /// parent matches the area GISS lays out against.
        /// </summary>
        public static readonly TV_2DVECTOR ScreenSize = new TV_2DVECTOR(1024, 768);

        public readonly string GamePath;
        public readonly GameFolder Folder;
        public readonly Form Window;
        public readonly PictureBox RenderBox;

        public readonly GameSettingsBO Settings;
        public readonly GameStateBO State;
        public readonly GameInfoBO Info;
        public readonly Core Core;
        public readonly GISS GISS;

        public InputHandler Input;
        public AIHandler AI;
        public TextureHandler Textures;
        public MaterialHandler Materials;
        public AtmosphereHandler Atmosphere;
        public InterfaceHandler Interfaces;
        public SceneryHandler Scenery;
        public LightHandler Lights;
        public ModHandler Mods;
        public MapHandler Maps;
        public LandscapeHandler Landscape;
        public CameraHandler Camera;
        public ObjectHandler Objects;
        public UnitHandler Units;
        public StructureHandler Structures;

        /// <summary>The path of the last in-game click, as Form1 keeps it in _ClickedPath.</summary>
        public TVPath ClickedPath;
        /// <summary>
        /// Set at the end of LoadSelectedMap, so a later return to the main menu turns fog off and
        /// puts the camera back at the origin once, then clears.
        /// </summary>
        private bool _ResetMainMenu;

        public GameHarness()
        {
            // The folder comes first so GamePath points at the fresh copy before anything is read
            // from it.
            Folder = new GameFolder();
            GamePath = Folder.Path;

            // Form1.InitializeGame
            Settings = new GameSettingsBO(GamePath);
            Settings.Load();
            // Replaces whatever size the settings file holds, so layout, Rect and the window all
            // agree on 1024 by 768.
            Settings.ScreenSize = ScreenSize;
            State = new GameStateBO();
            State.GameIsRunning = true;
            State.ShowMainMenu = true;
            Window = new Form();
            Window.FormBorderStyle = FormBorderStyle.None;
            Window.StartPosition = FormStartPosition.Manual;
            Window.Location = Point.Empty;
            Window.ClientSize = new Size((int)ScreenSize.x, (int)ScreenSize.y);
            RenderBox = new PictureBox();
            RenderBox.Location = Point.Empty;
            RenderBox.Size = Window.ClientSize;
            Window.Controls.Add(RenderBox);
            // Core draws into the render box, which fills the borderless window.
            Core = new Core(RenderBox.Handle, Settings);
            GISS = new GISS();
            Info = new GameInfoBO();

            // Form1.InitializeHandlers
            Textures = new TextureHandler(GamePath);
            Materials = new MaterialHandler(GamePath);
            new SoundHandler(GamePath);
            Input = new InputHandler();
            AI = new AIHandler();
            Atmosphere = new AtmosphereHandler();
            Atmosphere.CreateSkySphere(Textures.lstTextureCollection_Skysphere[0].Skysphere);
            Interfaces = new InterfaceHandler();
            Interfaces.LoadAllStyles(GamePath);
            Interfaces.LoadAllInterfaces(GamePath);
            Mods = new ModHandler();
            // Each mod handler reads the start-up mod file itself; tutorials and colony games then
            // add entries to interfaces, which must already be loaded.
            Mods.TutorialHandler.Load(GamePath, Settings.StartUpModFile);
            Mods.TutorialHandler.AddTutorialsToInterface(GISS, Interfaces);
            Mods.CampaignHandler.Load(GamePath, Settings.StartUpModFile);
            Mods.ColonyGamesHandler.Load(GamePath, Settings.StartUpModFile);
            Mods.ColonyGamesHandler.AddColonyGamesToInterface(GISS, Interfaces);
            // Fonts are built from the styles loaded by LoadAllStyles, so this must follow it.
            Core.InitFonts(Interfaces.lstStyles);
            Lights = new LightHandler();
            // Black ambient with white diffuse and specular; this light starts on.
            Lights.LoadSceneryLights(Core.Globals.TVColor(0f, 0f, 0f, 1f), Core.Globals.TVColor(1f, 1f, 1f, 1f), Core.Globals.TVColor(1f, 1f, 1f, 1f));
            Units = new UnitHandler();
            Structures = new StructureHandler();
            Scenery = new SceneryHandler();
            Scenery.LoadScenery(GamePath, Core.Scene, Textures.textureCollection_Scenery, Materials.MaterialCollection_Scenery);
            Maps = new MapHandler();
            // The landscape stays empty until LoadSelectedMap fills it.
            Landscape = new LandscapeHandler(Core.Scene, GamePath);
            Camera = new CameraHandler();
            Objects = new ObjectHandler();
            Objects.LoadMarkers(Core.Scene, Core.Globals);
        }

        /// <summary>One pass of Form1's loop: Clear, UpdateGame, 2D, text, RenderToScreen.</summary>
        public void Frame()
        {
            Core.TV.Clear(false);
            Update();
            Core.ScreenTv.Action_Begin2D();
            GISS.Draw2D(Core, Interfaces, Input, Textures, Settings.ScreenSize);
            Core.ScreenTv.Action_End2D();
            Core.ScreenText.Action_BeginText();
            GISS.DrawText(Core, Interfaces, Settings.ScreenSize);
            Core.ScreenText.Action_EndText();
            Core.TV.RenderToScreen();
        }

        /// <summary>Form1.UpdateGame after UpdateUserInput, which here only picks under the pointer.</summary>
        public void Update()
        {
            // Picks landscape objects only, under the pointer the test set; the result feeds
            // ObjectHandler and the click path below.
            Input.CollResLand = Core.Scene.MousePick(Input.MX, Input.MY, (int)CONST_TV_OBJECT_TYPE.TV_OBJECT_LANDSCAPE);
            GISS.CheckEvents(Core, Interfaces, Settings.ScreenSize, Input, State, Info, Settings, Mods);

            if (State.ShowMainMenu)
            {
                if (_ResetMainMenu)
                {
                    Atmosphere.DisableFog();
                    Camera.Camera.SetPosition(0f, 0f, 0f);
                    Camera.Camera.SetRotation(0f, 0f, 0f);
                    _ResetMainMenu = false;
                }
                Scenery.UpdateScenery(Core.TV);
            }
            else if (!Maps.IsMapLoaded)
            {
                // With no map chosen the game waits in this state; the first pass after StartMap
                // loads the map here.
                if (Info.SelectedMap != "")
                {
                    LoadSelectedMap();
                }
            }
            else
            {
                Camera.UpdateCamera(Input, Core.TV, Landscape.Landscape, false, true, true);
                Objects.Update(Input.CollResLand, Camera, Landscape);
                Structures.Update();
                Units.Update();
                // B1Pressed latches the press so one held click makes one path; the target is the
                // clicked cell's centre at height 0, so with 64-unit cells a corner at x 128 gives
                // x 160.
                if (Input.B1 && !Input.B1Pressed)
                {
                    TV_3DVECTOR position = Helper.NormalizePosition(Input.CollResLand.GetCollisionImpact(), false);
                    ClickedPath = AI.GetPath(Camera.CameraOrigin, new TV_3DVECTOR(position.x + Common.HalfGridSize(), 0f, position.z + Common.HalfGridSize()), true);
                    Input.B1Pressed = true;
                }
            }
        }

        private void LoadSelectedMap()
        {
            // Order matters: textures and materials feed Landscape.Load, PlaceNodes needs the
            // built landscape, the graph needs the nodes, and start structures need templates and
            // the graph to mark cells inaccessible.
            Maps.LoadMap(GamePath + "\\Maps\\" + Info.SelectedMap);
            MapBO map = Maps.GetCurrentMap();
            Textures.LoadLandscapeTextures(GamePath, map);
            Materials.LoadLandscapeMaterials(GamePath, map);
            Lights.LoadIngameLights(map);
            Lights.SwitchToIngameLights();
            Landscape.Load(map, Settings, Textures.textureCollection_Landscape, Materials.MaterialCollection_Landscape);
            Atmosphere.LoadFog(map);
            Core.Scene.SetBackgroundColor(map.FogParameters.Color.r, map.FogParameters.Color.g, map.FogParameters.Color.b);
            // The map's start position is in grid cells and is turned into world units for the
            // camera.
            Camera.initCamera(new TV_3DVECTOR(0f, 0f, 0f), Helper.ConvertGridPositionToPosition(map.StartUpPosition, false), new TV_3DVECTOR(0f, 1.6f, 0f), map.LandscapeWidth, map.LandscapeHeight, 150f, 2f, 800, 1500, 0.5f, 0.01f);
            AI.PlaceNodes(map, Landscape);
            AI.CreateGraph(map, GamePath);
            _ResetMainMenu = true;
            Structures.LoadTemplates(GamePath, Settings.StartUpModFile, Core, Materials);
            Structures.LoadStartStructures(GamePath, map, Core, Materials, AI, Settings);
            Units.LoadTemplates(GamePath, Settings.StartUpModFile, Core, Materials);
            Units.LoadStartUnits(GamePath, map, Core, Materials, AI, Settings);
        }

        /// <summary>Chooses a map and leaves the menu, then runs the pass that loads it and one that places the camera.</summary>
        public void StartMap(string mapFile)
        {
            // Hides the menu screen as its buttons would, so GISS stops showing it.
            Interfaces.GetInterfaceByID("scrMainMenu").Visible = false;
            Info.SelectedMap = mapFile;
            State.ShowMainMenu = false;
            // The first pass loads the map; the second reaches the loaded state and updates camera
            // and markers.
            Update();
            Update();
        }

        /// <summary>A left click at (x, y) during one frame, then the button is let go.</summary>
        public void Click(float x, float y)
        {
            Input.MX = (int)x;
            Input.MY = (int)y;
            // B1Pressed is cleared so this frame counts as a new press and Update builds a path.
            Input.B1 = true;
            Input.B1Pressed = false;
            Frame();
            // Released after the frame so later frames see no press.
            Input.B1 = false;
        }

        public void Click(string id)
        {
            RectangleF r = Rect(id);
            // Clicks the centre of the control's rectangle.
            Click(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        /// <summary>Clicks the middle of a list's row; rows are as high as "abc" in the list's font.</summary>
        public void ClickRow(string listId, int row)
        {
            ListBO list = Interfaces.GetListByID(listId);
            float width = 0, height = 0;
            // Row n's centre is TopPadding plus height times n plus a half: with height 16 and
            // padding 4, row 2 sits 44 pixels below the list's top, 20 pixels in from its left.
            Core.ScreenText.TextureFont_GetTextSize("abc", Interfaces.GetStyleByName(list.Style).Font.ID, ref width, ref height);
            RectangleF r = Rect(listId);
            Click(r.X + 20, r.Y + list.TopPadding + height * (row + 0.5f));
        }

        public bool Visible(string interfaceId)
        {
            return Interfaces.GetInterfaceByID(interfaceId).Visible;
        }

        public string[] ListTexts(string listId)
        {
            return Interfaces.GetListByID(listId).lstItems.Select(i => i.Text).ToArray();
        }

        /// <summary>A control's screen rectangle, worked out from its GIS layout as GISS places it.</summary>
        public RectangleF Rect(string id)
        {
            foreach (InterfaceBO screen in Interfaces.lstInterfaces)
            {
                // The first screen whose GetComponentParent finds the id decides the rectangle.
                InterfaceComponentBO component = screen.GetComponentParent(id);
                if (component != null)
                {
                    return Rect(component, screen);
                }
            }
            throw new ArgumentException("No control " + id);
        }

        private static RectangleF Rect(InterfaceComponentBO c, InterfaceBO screen)
        {
            // A parent of "0" or "" means the whole screen; otherwise the parent panel's rectangle
            // is worked out the same way, up to the screen.
            RectangleF parent = c.ParentPanelID == "0" || c.ParentPanelID == "" ? new RectangleF(0, 0, ScreenSize.x, ScreenSize.y) : Rect(screen.GetComponentParent(c.ParentPanelID), screen);
            // "left" adds margin and Position.x, "right" ignores Position, any other value
            // centres: a 200-wide control in a 1024-wide parent gets x 412.
            float x = c.HorizontalAlignment == "left" ? parent.Left + c.LeftMargin + c.Position.x
                : c.HorizontalAlignment == "right" ? parent.Right - c.RightMargin - c.Width
                : (parent.Left + parent.Right) / 2 - c.Width / 2;
            // Same rule vertically with "top", "bottom" and centring.
            float y = c.VerticalAlignment == "top" ? parent.Top + c.TopMargin + c.Position.y
                : c.VerticalAlignment == "bottom" ? parent.Bottom - c.BottomMargin - c.Height
                : (parent.Top + parent.Bottom) / 2 - c.Height / 2;
            return new RectangleF(x, y, c.Width, c.Height);
        }

        /// <summary>Writes a grey-level PNG (grey(column, row), 0..255) into Maps\Heightmaps of the temp folder.</summary>
        public void WriteHeightmap(string name, int width, int height, Func<int, int, int> grey)
        {
            using (Bitmap image = new Bitmap(width, height))
            {
                for (int column = 0; column < width; column++)
                {
                    for (int row = 0; row < height; row++)
                    {
                        // Color.FromArgb throws for values outside 0 to 255, so grey must stay in
                        // that range.
                        int g = grey(column, row);
                        image.SetPixel(column, row, Color.FromArgb(g, g, g));
                    }
                }
                // Saved into the temp copy, so a map there can name it as its heightmap.
                image.Save(Folder.File("Maps", "Heightmaps", name), System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>The render box as it is on the screen; the window must be shown.</summary>
        public Bitmap Screenshot()
        {
            Bitmap shot = new Bitmap(RenderBox.Width, RenderBox.Height);
            using (Graphics graphics = Graphics.FromImage(shot))
            {
                // Copies the pixels shown on the screen at the render box's place, so anything
                // covering the window appears in the shot.
                graphics.CopyFromScreen(RenderBox.PointToScreen(Point.Empty), Point.Empty, shot.Size);
            }
            return shot;
        }

        public void Dispose()
        {
            // The window is closed before its folder is deleted.
            Window.Dispose();
            Folder.Dispose();
        }
    }

    /// <summary>A fresh copy of the shipped game folder in the temp folder, deleted on Dispose.</summary>
    internal sealed class GameFolder : IDisposable
    {
        /// <summary>
        /// A new GUID in "N" form gives each harness its own folder name.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "o3d-test-" + Guid.NewGuid().ToString("N"));

        public GameFolder()
        {
            // GameData is expected beside the test assembly.
            Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameData"), Path);
        }

        public string File(params string[] parts)
        {
            // Only joins the paths; folders are not created, so the target folder must exist in
            // the copy.
            return System.IO.Path.Combine(Path, System.IO.Path.Combine(parts));
        }

        public void Dispose()
        {
            // Deletes the folder with all its contents.
            Directory.Delete(Path, true);
        }

        /// <summary>
        /// Copies files, then recurses into each subfolder; File.Copy without overwrite would throw
        /// on an existing file, which a fresh folder does not have.
        /// </summary>
        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                System.IO.File.Copy(file, System.IO.Path.Combine(to, System.IO.Path.GetFileName(file)));
            }
            foreach (string folder in Directory.GetDirectories(from))
            {
                Copy(folder, System.IO.Path.Combine(to, System.IO.Path.GetFileName(folder)));
            }
        }
    }
}
