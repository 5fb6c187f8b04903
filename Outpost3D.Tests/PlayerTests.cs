/*
 * One test for each thing a player does in the game, driven through the game's own handlers the way
 * Form1 joins them (see GameHarness): menus are clicked through GISS.CheckEvents, maps load in the
 * update pass after one is chosen.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Game.BO;
using Game.General;
using Game.Handlers;
using MTV3D65;
using Xunit;

namespace Outpost3D.Tests
{
    /// <summary>
    /// Each test builds its own GameHarness in a using block, so no window, game state or written
    /// file carries over into the next test. The helpers at the end turn vectors and paths into
    /// culture-independent text, so the asserts compare positions as plain strings.
    /// </summary>
    public class PlayerTests
    {
        /// <summary>
        /// Building the harness alone must leave the mod fully loaded, with no clicks or frames
        /// needed for the lists, campaigns, fonts, sky sphere or scenery.
        /// </summary>
        [Fact]
        public void Play_LoadsModListsCampaignsFontsSkySphereAndScenery()
        {
            using (GameHarness g = new GameHarness())
            {
                // Row texts are compared in order, so the rows must be filled in the order the mod
                // lists them.
                Assert.Equal(new[] { "Tutorial 1: Camera and landscape", "Tutorial 2: Structures and units" }, g.ListTexts("lstTutorials"));
                Assert.Equal(new[] { "Colony game 1: Open plain", "Colony game 2: Crater valley" }, g.ListTexts("lstColonyGames"));
                // Each campaign is read as "colony number:name", in load order.
                Assert.Equal(new[] { "1:Eden", "2:Plymoth" }, g.Mods.CampaignHandler.lstCampaigns.Select(c => c.Colony + ":" + c.Name));

                StyleBO[] withFont = g.Interfaces.lstStyles.Where(s => s.Font != null).ToArray();
                // NotEmpty keeps the next check from passing on an empty set when no style names a
                // font.
                Assert.NotEmpty(withFont);
                // A font ID above zero means the font was created; the style name is the failure
                // message, so it shows which style failed.
                Assert.All(withFont, s => Assert.True(s.Font.ID > 0, s.Name));

                // The first sky sphere texture collection must hold a created texture, and the
                // atmosphere must have the sky sphere switched on.
                Assert.True(g.Textures.lstTextureCollection_Skysphere[0].Skysphere > 0);
                Assert.True(g.Atmosphere.Atmosphere.SkySphere_IsEnabled());
                // Scenery meshes exist only after LoadScenery; otherwise these throw.
                g.Scenery.UpdateScenery(g.Core.TV);
                // The update and the render must both run once without throwing.
                g.Scenery.RenderScenery();
            }
        }

        /// <summary>
        /// One frame is drawn with the pointer away from the button and one with it over the
        /// button. The same probe pixel must match the "button" background first and the
        /// "buttonhover" background second.
        /// </summary>
        [Fact]
        public void MainMenuFrame_DrawsButtonsWithTextAndHoverStyle()
        {
            using (GameHarness g = new GameHarness())
            {
                // The window is shown and its pending messages handled before any frame is drawn
                // and captured.
                g.Window.Show();
                Application.DoEvents();
                RectangleF button = g.Rect("btnMainTutorials");
                // Inside the border, clear of the centred text.
                Point probe = new Point((int)button.X + 4, (int)button.Y + 4);

                // The pointer is parked at 1,1, away from the button, so the first frame uses the
                // normal style.
                g.Input.MX = 1;
                g.Input.MY = 1;
                g.Frame();
                Color normal;
                int whitePixels = 0;
                using (Bitmap shot = g.Screenshot())
                {
                    normal = shot.GetPixel(probe.X, probe.Y);
                    // The scan is inset 3 pixels on every side to skip the border. A pixel counts
                    // as text when all three channels are above 200.
                    for (int x = (int)button.Left + 3; x < button.Right - 3; x++)
                    {
                        for (int y = (int)button.Top + 3; y < button.Bottom - 3; y++)
                        {
                            Color c = shot.GetPixel(x, y);
                            if (c.R > 200 && c.G > 200 && c.B > 200)
                            {
                                whitePixels++;
                            }
                        }
                    }
                }

                // The pointer is moved 10 pixels inside the button's top-left corner, so the next
                // frame draws the hover style.
                g.Input.MX = (int)button.X + 10;
                g.Input.MY = (int)button.Y + 10;
                g.Frame();
                Color hover;
                using (Bitmap shot = g.Screenshot())
                {
                    hover = shot.GetPixel(probe.X, probe.Y);
                }

                // Both sides are packed ARGB integers: the screenshot's colour through ToArgb, and
                // the style's colour through the engine's RGBA.
                Assert.Equal(StyleBackground(g, "button"), normal.ToArgb());
                Assert.Equal(StyleBackground(g, "buttonhover"), hover.ToArgb());
                // More than 20 near-white pixels inside the button counts as drawn text.
                Assert.True(whitePixels > 20, "the button's white text is drawn");
                Assert.True(g.Visible("scrMainMenu"));
            }
        }

        /// <summary>
        /// Looks up a style by name and packs its background colour with the engine's RGBA, so the
        /// result compares directly with Color.ToArgb from a screenshot.
        /// </summary>
        private static int StyleBackground(GameHarness g, string style)
        {
            TV_COLOR c = g.Interfaces.GetStyleByName(style).BackgroundColor;
            return g.Core.Globals.RGBA(c.r, c.g, c.b, c.a);
        }

        /// <summary>
        /// Clicking by control ID runs the same event commands a player's click would. Each menu
        /// button must hide the screen it is on and show its target, and Back must do the reverse.
        /// </summary>
        [Fact]
        public void MenuButtonsShowTheirScreen_AndQuitEndsTheGame()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Click("btnMainColonyGames");
                Assert.False(g.Visible("scrMainMenu"));
                Assert.True(g.Visible("scrColonyGames"));

                g.Click("btnColonyGamesBack");
                Assert.True(g.Visible("scrMainMenu"));
                Assert.False(g.Visible("scrColonyGames"));

                // A control set to fill (-1) inside a panel reaches the panel's edges and no further.
                ButtonBO quit = g.Interfaces.GetButtonByID("btnMainQuit");
                // With left alignment and -1 for width and height, the quit button stretches from
                // its own left edge to the panel's right and bottom edges.
                quit.HorizontalAlignment = "left";
                quit.Width = -1;
                quit.Height = -1;
                RectangleF panel = g.Rect("pnlMainMenu");
                // These two clicks land 4 pixels past the panel's right edge and 4 past its bottom
                // edge. Neither may reach the stretched button, so the game keeps running.
                g.Click(panel.Right + 4, panel.Bottom - 4);
                g.Click(panel.Right - 4, panel.Bottom + 4);
                Assert.True(g.State.GameIsRunning);

                // A click 4 pixels inside the panel's bottom-right corner hits the stretched quit
                // button, which ends the game.
                g.Click(panel.Right - 4, panel.Bottom - 4);
                Assert.False(g.State.GameIsRunning);
            }
        }

        /// <summary>
        /// Options are checked on screen, in the live settings, and in the file written by Save.
        /// </summary>
        [Fact]
        public void Options_ShowToggleStepAndSaveTheSettings()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Click("btnMainOptions");
                Assert.True(g.Visible("scrOptions"));
                // These starting values come from the settings file in the harness folder: music
                // on, overlay off, volume 7.
                Assert.True(g.Interfaces.GetCheckBoxByID("cbPlayMusic").Selected);
                Assert.False(g.Interfaces.GetCheckBoxByID("cbComputerOverlay").Selected);
                Assert.Equal("Volume: 7", g.Interfaces.GetLabelByID("lblVolume").Text);

                g.Click("cbComputerOverlay");
                Assert.True(g.Interfaces.GetCheckBoxByID("cbComputerOverlay").Selected);
                Assert.True(g.Settings.ComputerOverlay);

                // Four steps up from 7 would give 11; the value is held at 10.
                for (int i = 0; i < 4; i++)
                {
                    g.Click("btnVolumeUp");
                }
                // One step down leaves game speed at 4, as both the label and the saved file show.
                g.Click("btnGameSpeedDown");
                Assert.Equal(10, g.Settings.Volume);
                Assert.Equal("Volume: 10", g.Interfaces.GetLabelByID("lblVolume").Text);
                Assert.Equal("Game speed: 4", g.Interfaces.GetLabelByID("lblGameSpeed").Text);

                g.Click("btnOptionsSave");
                Assert.Equal(new[] { "Preferences saved." }, g.ListTexts("lstOptionsStatus"));
                // A fresh GameSettingsBO reads the same folder, so these values must come from the
                // file on disk, not from memory.
                GameSettingsBO next = new GameSettingsBO(g.GamePath);
                Assert.True(next.Load());
                Assert.Equal(10, next.Volume);
                Assert.Equal(4, next.GameSpeed);
                Assert.True(next.ComputerOverlay);
            }
        }

        /// <summary>
        /// Choosing a colony and a difficulty must change the briefing's labels, text and
        /// objectives. Starting must then leave the menu.
        /// </summary>
        [Fact]
        public void Campaign_ChoicesFillTheBriefingAndRunTheMission()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Click("btnMainCampaign");
                g.Click("btnCampaignBriefing");
                // Before any choice, the briefing shows the first mission of colony 1. Only its
                // first 20 characters are compared, because the text box holds wrapped text.
                Assert.StartsWith(g.Mods.CampaignHandler.GetCampaignByColony(1).GetMissionByNr(1).BriefingDescription.Substring(0, 20), g.Interfaces.GetTextBoxByID("txtBriefing").Text);
                g.Click("btnBriefingBack");
                // Choosing Plymoth must clear Eden in the same group, and Hard must set the game
                // info's difficulty.
                g.Click("rbPlymoth");
                g.Click("rbHard");
                Assert.True(g.Interfaces.GetRadioButtonByID("rbPlymoth").Selected);
                Assert.False(g.Interfaces.GetRadioButtonByID("rbEden").Selected);
                Assert.Equal("Plymoth", g.Info.SelectedColony);
                Assert.Equal("Hard", g.Info.DifficultyLevel);

                g.Click("btnCampaignBriefing");
                Assert.True(g.Visible("scrBriefing"));
                Assert.Equal("Mission 1: New Ground", g.Interfaces.GetLabelByID("lblBriefMission").Text);
                Assert.Equal("Colony: Plymoth", g.Interfaces.GetLabelByID("lblBriefColony").Text);
                Assert.Equal("Difficulty: Hard", g.Interfaces.GetLabelByID("lblBriefDifficulty").Text);
                Assert.Equal("Start mission 1", g.Interfaces.GetButtonByID("btnBriefingStart").Text);
                string briefing = g.Interfaces.GetTextBoxByID("txtBriefing").Text;
                Assert.StartsWith("Our lander has touched down", briefing);
                // The text box holds the description with line breaks added by word wrapping; once
                // those are removed, it must equal the description exactly.
                Assert.Equal(g.Mods.CampaignHandler.GetCampaignByColony(2).GetMissionByNr(1).BriefingDescription, briefing.Replace(Environment.NewLine, ""));
                // The list with ID "12130" shows the chosen mission's objectives, in order.
                Assert.Equal(new[] { "Place the command center", "Find an ore field" }, g.ListTexts("12130"));

                // Starting the mission hides the main menu and shows the in-game menu.
                g.Click("btnBriefingStart");
                Assert.False(g.State.ShowMainMenu);
                Assert.True(g.Visible("scrIngameMenu"));
            }
        }

        [Fact]
        public void ColonyGames_StartLeavesTheMenu()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Click("btnMainColonyGames");
                // Row 0 is picked, and the list reports that row's value, "1".
                g.ClickRow("lstColonyGames", 0);
                Assert.Equal("1", g.Interfaces.GetListByID("lstColonyGames").GetSelectedValue());

                g.Click("btnColonyGamesStart");
                Assert.False(g.State.ShowMainMenu);
                Assert.False(g.Visible("scrColonyGames"));
                Assert.True(g.Visible("scrIngameMenu"));
            }
        }

        [Fact]
        public void Tutorials_PickedRowIsTheMapThatLoads()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Click("btnMainTutorials");
                // Rows are hit with the list's own font, whichever style was drawn last.
                g.Interfaces.GetListByID("lstTutorials").Style = "title";
                // Row 1 is picked, not the first row, so a wrong link between rows and maps would
                // load Tutorial1 instead.
                g.ClickRow("lstTutorials", 1);
                g.Click("btnTutorialsStart");

                Assert.Equal("Tutorial2.xml", g.Info.SelectedMap);
                Assert.False(g.State.ShowMainMenu);
                Assert.True(g.Maps.IsMapLoaded);
                Assert.Equal("Tutorial 2", g.Maps.GetCurrentMap().Name);
            }
        }

        [Fact]
        public void MapLoad_BuildsLandscapeNodesGraphAndStartObjects()
        {
            using (GameHarness g = new GameHarness())
            {
                // Level ground 10 up shows where the landscape ends (GetHeight is 0 off it). It stays
                // under 20 because PlaceNodes samples around cell corners, half off the map at x 0 and z 0.
                g.WriteHeightmap("Tutorial1.png", 16, 12, (column, row) => 10);
                // The map's decimal points read the same under a decimal-comma culture.
                CultureInfo culture = CultureInfo.CurrentCulture;
                // The culture is swapped only around StartMap and restored in finally, so a
                // failing load cannot leave later tests running under "de-DE".
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    g.StartMap("Tutorial1.xml");
                }
                finally
                {
                    CultureInfo.CurrentCulture = culture;
                }
                MapBO map = g.Maps.GetCurrentMap();
                // Under "de-DE", a culture-dependent parse of "0.5" and "0.15" would give other
                // values, so these two fields show the map was read with decimal points.
                Assert.Equal(0.5f, map.FogParameters.Density);
                Assert.Equal(0.15f, map.FogParameters.Color.b);

                // 16 by 12 cells of 64 units: 1024 by 768 from the origin.
                Assert.Equal(10f, g.Landscape.Landscape.GetHeight(1020, 764));
                // At x 1030 the point is past the 1024 edge, and at z 772 it is past the 768 edge,
                // so both read 0 rather than the level 10.
                Assert.Equal(0f, g.Landscape.Landscape.GetHeight(1030, 400));
                Assert.Equal(0f, g.Landscape.Landscape.GetHeight(500, 772));

                // The map has one node for each of the 16 by 12 cells. Node coordinates are cell
                // indices, so the last cell is 15,11.
                Assert.Equal(16 * 12, map.Nodes.Count);
                Assert.Contains(map.Nodes, n => n.x == 15 && n.z == 11);
                // The node graph must be written to the map's AI file when it is built.
                Assert.True(new FileInfo(g.Folder.File("Maps", "AI", "Tutorial1.ai")).Length > 0);

                // Start structures and units are compared as world positions, in the order the map
                // lists them.
                Assert.Equal(new[] { "128,0,128", "384,0,128" }, g.Structures.lstObjects.Select(m => Text(m.GetPosition())));
                Assert.Equal(new[] { "640,0,384", "704,0,448" }, g.Units.lstObjects.Select(m => Text(m.GetPosition())));

                // The command center covers cells 2..4 by 2..4: no path reaches into them.
                for (int x = 2; x <= 4; x++)
                {
                    for (int z = 2; z <= 4; z++)
                    {
                        // The path starts at the centre of cell 0,0 (32,0,32). Converting each
                        // node with false keeps y and turns x and z into cell indices, for example
                        // 130,0,70 into 2,0,1.
                        TVPath path = g.AI.GetPath(new TV_3DVECTOR(32, 0, 32), Centre(x, z), false);
                        for (int i = 0; i < path.GetNodeCount(); i++)
                        {
                            TV_3DVECTOR cell = Helper.ConvertPositionToGridPosition(path.GetNode(i), false);
                            Assert.False(cell.x >= 2 && cell.x <= 4 && cell.z >= 2 && cell.z <= 4, "path into the structure at " + Text(cell));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With both buttons held, a horizontal move of 30 turns the camera by 30/150 = 0.2, and a
        /// vertical move of -50 raises the zoom by 100. The camera height then follows the zoom.
        /// </summary>
        [Fact]
        public void Camera_PansAndZoomsWithBothButtons_MarkerFollowsThePick()
        {
            using (GameHarness g = new GameHarness())
            {
                g.StartMap("Tutorial1.xml");
                float angle = g.Camera.CameraAngle.y;
                float zoom = g.Camera.CurrentZoom;
                TV_3DVECTOR before = g.Camera.Camera.GetPosition();

                g.Input.B1 = true;
                g.Input.B1Pressed = true;
                g.Input.B2 = true;
                g.Input.MCamX = 30;
                g.Input.MCamY = -50;
                g.Update();
                Assert.Equal(angle - 30 / 150f, g.Camera.CameraAngle.y, 4);
                Assert.Equal(zoom + 100, g.Camera.CurrentZoom);
                Assert.Equal(zoom + 100, g.Camera.Camera.GetPosition().y);
                Assert.NotEqual(Text(before), Text(g.Camera.Camera.GetPosition()));

                // Releasing the right button while the left stays down must leave the new zoom as
                // it is.
                g.Input.B2 = false;
                g.Update();
                Assert.Equal(zoom + 100, g.Camera.CurrentZoom);

                // Both buttons are released and camera motion is zeroed, so the following updates
                // only move the pointer.
                g.Input.B1 = false;
                g.Input.MCamX = 0;
                g.Input.MCamY = 0;
                // The marker is read from the private field _CursorMarker by reflection, so
                // renaming that field breaks this test.
                TVMesh marker = (TVMesh)typeof(ObjectHandler).GetField("_CursorMarker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g.Objects);
                string[] cells = new string[2];
                int[][] pointers = { new[] { 300, 300 }, new[] { 700, 500 } };
                for (int i = 0; i < 2; i++)
                {
                    g.Input.MX = pointers[i][0];
                    g.Input.MY = pointers[i][1];
                    g.Update();
                    Assert.True(g.Input.CollResLand.IsCollision());
                    TV_3DVECTOR hit = g.Input.CollResLand.GetCollisionImpact();
                    // The hit point is truncated to a cell and moved to that cell's centre. For
                    // example, a hit at x 300, z 130 gives cell 4,2 and centre 288,0,160.
                    cells[i] = Text(Centre((int)(hit.x / 64), (int)(hit.z / 64)));
                    Assert.Equal(cells[i], Text(marker.GetPosition()));
                }
                // The two pointer positions must fall in different cells, which proves the marker
                // actually moved.
                Assert.NotEqual(cells[0], cells[1]);
            }
        }

        /// <summary>
        /// A click on the landscape must yield a path to the clicked cell's centre that keeps only
        /// the turning nodes of the full path, plus the last node.
        /// </summary>
        [Fact]
        public void Click_PathFromCameraOriginToCellCentre_ThinnedToCorners()
        {
            using (GameHarness g = new GameHarness())
            {
                g.StartMap("Tutorial1.xml");
                g.Click(350, 200);

                Assert.True(g.Input.CollResLand.IsCollision());
                TV_3DVECTOR hit = g.Input.CollResLand.GetCollisionImpact();
                TV_3DVECTOR target = Centre((int)(hit.x / 64), (int)(hit.z / 64));
                TVPath path = g.ClickedPath;
                // This is the full path from the camera origin to the same target, which
                // ClickedPath is compared against.
                TVPath full = g.AI.GetPath(g.Camera.CameraOrigin, target, false);
                string[] fullNodes = Nodes(full);

                Assert.Equal(Text(target), Text(path.GetNode(path.GetNodeCount() - 1)));
                Assert.True(path.GetNodeCount() >= 2, "the path turns at least once");
                Assert.True(path.GetNodeCount() < full.GetNodeCount());
                // Every node before the last is a node of the full path where its direction turns.
                for (int i = 0; i < path.GetNodeCount() - 1; i++)
                {
                    // A kept node must be an interior node of the full path, at an index from 1 to
                    // count-2, so it has a neighbour on each side to compare.
                    int k = Array.IndexOf(fullNodes, Text(path.GetNode(i)));
                    Assert.InRange(k, 1, full.GetNodeCount() - 2);
                    // Different step signs before and after the node mean the path changes
                    // direction there.
                    Assert.NotEqual(Step(full.GetNode(k - 1), full.GetNode(k)), Step(full.GetNode(k), full.GetNode(k + 1)));
                }
            }
        }

        [Fact]
        public void IngameMenu_MainMenuButtonReturnsToTheMenuAndResetsTheCamera()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Click("btnMainTutorials");
                g.ClickRow("lstTutorials", 0);
                g.Click("btnTutorialsStart");
                // One frame after starting lets the camera take its in-game position, which must
                // differ from the origin.
                g.Frame();
                Assert.True(g.Visible("scrIngameMenu"));
                Assert.NotEqual("0,0,0", Text(g.Camera.Camera.GetPosition()));

                g.Click("btnIngameMainMenu");
                Assert.True(g.State.ShowMainMenu);
                Assert.True(g.Visible("scrMainMenu"));
                Assert.False(g.Visible("scrIngameMenu"));
                // Returning to the main menu puts the camera back at 0,0,0.
                Assert.Equal("0,0,0", Text(g.Camera.Camera.GetPosition()));
            }
        }

        /// <summary>
        /// Group contents are traced by hand. Group 0 becomes {1,2} and group 1 becomes {3}, and
        /// the merge appends {1,2,3} as group 2.
        /// </summary>
        [Fact]
        public void UnitGroups_KeptMergedAndEdited()
        {
            UnitGroupHandler groups = new UnitGroupHandler();
            groups.lstGroupList.Add(new UnitGroupBO());
            groups.lstGroupList.Add(new UnitGroupBO());
            groups.AddToGroup(0, 1);
            groups.AddToGroup(0, 2);
            groups.AddToGroup(1, 3);

            groups.MergeGroupsToNew(0, 1);
            Assert.Equal(new[] { 1, 2, 3 }, groups.lstGroupList[2].lstGroupIDs);

            // Removing 2 from group 2 leaves {1,3}. AddGroupToGroup(1, 0) appends group 1's {3} to
            // group 0, giving {1,2,3}. Removing group 1 then shifts the former group 2 to index 1.
            groups.RemoveFromGroup(2, 2);
            groups.AddGroupToGroup(1, 0);
            groups.RemoveGroup(1);
            Assert.Equal(2, groups.lstGroupList.Count);
            Assert.Equal(new[] { 1, 2, 3 }, groups.lstGroupList[0].lstGroupIDs);
            Assert.Equal(new[] { 1, 3 }, groups.lstGroupList[1].lstGroupIDs);
        }

        /// <summary>
        /// Gives the world centre of a 64-unit cell on the ground plane; for example, cell 2,3
        /// gives 160,0,224.
        /// </summary>
        internal static TV_3DVECTOR Centre(int cellX, int cellZ)
        {
            return new TV_3DVECTOR(cellX * 64 + 32, 0, cellZ * 64 + 32);
        }

        /// <summary>
        /// Formats with the invariant culture, so 0.5 is always written "0.5" whatever the thread
        /// culture. That keeps the string comparisons stable even while a test has swapped
        /// cultures.
        /// </summary>
        internal static string Text(TV_3DVECTOR v)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", v.x, v.y, v.z);
        }

        /// <summary>
        /// Lists every path node as text, in path order.
        /// </summary>
        internal static string[] Nodes(TVPath path)
        {
            return Enumerable.Range(0, path.GetNodeCount()).Select(i => Text(path.GetNode(i))).ToArray();
        }

        /// <summary>
        /// Gives the direction of one step as the signs of the x and z change; for example, 32,32
        /// to 96,32 gives "1,0". Equal strings on both sides of a node mean the path goes straight
        /// through it.
        /// </summary>
        private static string Step(TV_3DVECTOR from, TV_3DVECTOR to)
        {
            return Math.Sign(to.x - from.x) + "," + Math.Sign(to.z - from.z);
        }
    }
}
