/*
 * The rules the game rests on: settings files, menu controls, text, grid and path helpers, the node
 * graph, unit groups, campaigns and the number parsers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Game;
using Game.BO;
using Game.General;
using Game.Handlers;
using MTV3D65;
using Xunit;

namespace Outpost3D.Tests
{
    /// <summary>
    /// Plain objects are tested without a harness where no engine is needed. GameFolder alone is
    /// used where only files on disk matter.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void Settings_SaveThenLoad_KeepsEveryValue()
        {
            using (GameFolder folder = new GameFolder())
            {
                GameSettingsBO saved = new GameSettingsBO(folder.Path);
                // Loading first proves the folder's Settings.xml is readable before every value is
                // overwritten.
                Assert.True(saved.Load());
                saved.AngleSystem = "Radian";
                saved.WatermarkPosition = "TopLeft";
                saved.RenderMode = "Line";
                saved.LODSwitchDistance = 3000;
                saved.WindowedMode = false;
                saved.Antialiasing = 4;
                saved.GameSpeed = 2;
                saved.ScrollSpeed = 9;
                saved.Volume = 1;
                saved.PlayMusic = false;
                saved.PlaySoundEffects = false;
                saved.AmbientAnimations = false;
                saved.ComputerOverlay = true;
                saved.UnitShadows = true;
                saved.StructureShadows = true;
                saved.PlayIntroAviAtStartup = true;
                saved.ShowCompletedObjectives = false;
                saved.StartUpModFile = "Other.mod";
                saved.Save();

                GameSettingsBO loaded = new GameSettingsBO(folder.Path);
                Assert.True(loaded.Load());
                // All 18 values are compared as one joined string, so a failure shows every value
                // side by side.
                Assert.Equal(Describe(saved), Describe(loaded));
            }
        }

        /// <summary>
        /// A setting left out of this join is not covered by the round-trip test.
        /// </summary>
        private static string Describe(GameSettingsBO s)
        {
            return string.Join("|", s.AngleSystem, s.WatermarkPosition, s.RenderMode, s.LODSwitchDistance, s.WindowedMode, s.Antialiasing,
                s.GameSpeed, s.ScrollSpeed, s.Volume, s.PlayMusic, s.PlaySoundEffects, s.AmbientAnimations, s.ComputerOverlay,
                s.UnitShadows, s.StructureShadows, s.PlayIntroAviAtStartup, s.ShowCompletedObjectives, s.StartUpModFile);
        }

        /// <summary>
        /// Removing any one of these elements must make Load return false. The names are the
        /// element names as they appear in the file.
        /// </summary>
        [Theory]
        [InlineData("RenderMode")]
        [InlineData("LODSwitchDistace")]
        [InlineData("ShowCompletedObjectives")]
        [InlineData("StartUpModFile")]
        public void Settings_LoadFails_WhenAnElementIsMissing(string element)
        {
            using (GameFolder folder = new GameFolder())
            {
                EditSettings(folder, doc =>
                {
                    // The XPath "//" takes the first element with that name anywhere in the file.
                    XmlNode node = doc.SelectSingleNode("//" + element);
                    node.ParentNode.RemoveChild(node);
                });
                Assert.False(new GameSettingsBO(folder.Path).Load());
            }
        }

        /// <summary>
        /// Values below 1250 load as 1250, while 1250 and above load unchanged: 300 and 1249 both
        /// become 1250, and 2000 stays 2000.
        /// </summary>
        [Theory]
        [InlineData(300, 1250)]
        [InlineData(1249, 1250)]
        [InlineData(1250, 1250)]
        [InlineData(2000, 2000)]
        public void Settings_LodSwitchDistance_LoadsWithAFloorOf1250(int inFile, int loaded)
        {
            using (GameFolder folder = new GameFolder())
            {
                // The number is written with the invariant culture, so the file never gets a
                // culture-specific form.
                EditSettings(folder, doc => doc.SelectSingleNode("//LODSwitchDistace").InnerText = inFile.ToString(CultureInfo.InvariantCulture));
                GameSettingsBO settings = new GameSettingsBO(folder.Path);
                Assert.True(settings.Load());
                Assert.Equal(loaded, settings.LODSwitchDistance);
            }
        }

        /// <summary>
        /// Loads Settings.xml, applies the edit and saves it back in place, so the next Load reads
        /// the edited file.
        /// </summary>
        private static void EditSettings(GameFolder folder, Action<XmlDocument> edit)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(folder.File("Settings.xml"));
            edit(doc);
            doc.Save(folder.File("Settings.xml"));
        }

        /// <summary>
        /// In single-select mode, a click selects one row and clears the rest, and clicking the
        /// selected row clears it. In multi-select mode, each click toggles only its own row.
        /// </summary>
        [Fact]
        public void List_ClickSelectsOneRow_OrTogglesRowsWhenMultiSelect()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Click("btnMainTutorials");
                ListBO list = g.Interfaces.GetListByID("lstTutorials");
                Func<string> selection = () => string.Join(",", list.lstItems.Select(i => i.Selected));

                g.ClickRow("lstTutorials", 0);
                Assert.Equal("True,False", selection());
                g.ClickRow("lstTutorials", 1);
                Assert.Equal("False,True", selection());
                g.ClickRow("lstTutorials", 1);
                Assert.Equal("False,False", selection());

                // MultiSelect is switched on for the live list while both rows are clear.
                list.MultiSelect = true;
                g.ClickRow("lstTutorials", 0);
                g.ClickRow("lstTutorials", 1);
                Assert.Equal("True,True", selection());
                g.ClickRow("lstTutorials", 0);
                Assert.Equal("False,True", selection());
            }
        }

        /// <summary>
        /// Plymoth clears Eden, and Easy clears the difficulty that was selected. Neither choice
        /// touches the other group's buttons.
        /// </summary>
        [Fact]
        public void RadioButton_SelectingOneClearsTheRestOfItsGroupOnly()
        {
            using (GameHarness g = new GameHarness())
            {
                Run(g, "ChangeSelection", "radiobutton", "rbPlymoth");
                Run(g, "ChangeSelection", "radiobutton", "rbEasy");
                string[] ids = { "rbEden", "rbPlymoth", "rbEasy", "rbNormal", "rbHard" };
                Assert.Equal("False,True,True,False,False", string.Join(",", ids.Select(id => g.Interfaces.GetRadioButtonByID(id).Selected)));
            }
        }

        [Theory]
        [InlineData("gamespeed")]
        [InlineData("scrollspeed")]
        [InlineData("volume")]
        public void Options_IncreaseAndDecrease_StayWithinZeroToTen(string name)
        {
            // The settings are new and never loaded, so each value starts at 0. Only the settings
            // are passed; every other handler is null.
            GameSettingsBO settings = new GameSettingsBO("");
            GISS giss = new GISS();
            // Builds an IncreaseVariableValue or DecreaseVariableValue event for the named game
            // setting and step size, runs it, and returns the new value as text.
            Func<string, string, string> step = (command, by) =>
            {
                giss.DoEventCommand(Event(command + "VariableValue", "gamesettings", name, by), null, null, settings, null, null);
                return settings.GetVariableByName(name);
            };
            // 0+9 gives 9; 9+3 = 12 is held at 10; 10-4 gives 6; 6-7 = -1 is held at 0.
            Assert.Equal("9", step("Increase", "9"));
            Assert.Equal("10", step("Increase", "3"));
            Assert.Equal("6", step("Decrease", "4"));
            Assert.Equal("0", step("Decrease", "7"));
        }

        [Fact]
        public void ReplaceString_TakesGameInfoThenSettingsThenTheMission()
        {
            using (GameHarness g = new GameHarness())
            {
                Func<string, string> replace = key =>
                {
                    // RestoreText first brings back the label's text with the [colony]
                    // placeholder. Without it, the second call would find nothing to replace.
                    Run(g, "RestoreText", "label", "lblBriefColony");
                    Run(g, "ReplaceString", "label", "lblBriefColony", "[colony]", key);
                    return g.Interfaces.GetLabelByID("lblBriefColony").Text;
                };
                // The keys are answered in turn by game info, the settings, the current mission,
                // and finally the "not found" fallback.
                Assert.Equal("Colony: Eden", replace("selectedcolony"));
                Assert.Equal("Colony: 7", replace("volume"));
                Assert.Equal("Colony: First Landing", replace("missionname"));
                Assert.Equal("Colony: not found", replace("nosuchname"));

                // No campaign has this colony, so asking the mission would throw: keys that game
                // info or the settings answer must never get that far.
                g.Info.SelectedColony = "Atlantis";
                // Difficulty and volume must still resolve from game info and the settings while
                // the selected colony has no campaign.
                Assert.Equal("Colony: Normal", replace("difficultylevel"));
                Assert.Equal("Colony: 7", replace("volume"));
            }
        }

        [Fact]
        public void WordWrapText_FillsLinesUpToTheWidth_BreakingOnlyAtSpaces()
        {
            using (GameHarness g = new GameHarness())
            {
                // Widths are measured with the same engine text object and the same font that the
                // wrapping uses.
                TVScreen2DText screen = g.Core.ScreenText;
                int font = g.Interfaces.GetStyleByName("textbox").Font.ID;
                Func<string, int> width = s =>
                {
                    float w = 0, h = 0;
                    screen.TextureFont_GetTextSize(s, font, ref w, ref h);
                    return Convert.ToInt32(w);
                };

                // Text narrower than the width comes back unchanged, with no line break added.
                Assert.Equal("Short text", g.GISS.WordWrapText(screen, "Short text", font, 300));

                string text = "The colony ship has reached orbit and the landing site lies on a wide plain below the ridge";
                string[] lines = g.GISS.WordWrapText(screen, text, font, 150).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                Assert.True(lines.Length > 2);
                // Concatenating the lines gives back the original text, so wrapping only inserts
                // line breaks and keeps each space at the end of its line.
                Assert.Equal(text, string.Concat(lines));
                for (int i = 0; i < lines.Length; i++)
                {
                    Assert.True(width(lines[i]) <= 150, lines[i]);
                    if (i < lines.Length - 1)
                    {
                        // Wrapping is greedy: adding the next line's first word to a line must
                        // push it past 150.
                        Assert.True(width(lines[i] + lines[i + 1].Split(' ')[0]) > 150, "the next word would have fitted after: " + lines[i]);
                    }
                }

                // A 40-character word wider than 60 is not split. It gets a line of its own, and
                // the spaces stay at the line ends.
                string word = new string('W', 40);
                Assert.Equal("a |" + word + " |b", g.GISS.WordWrapText(screen, "a " + word + " b", font, 60).Replace(Environment.NewLine, "|"));
            }
        }

        /// <summary>
        /// For a box from 10 to 20 on both axes, the values 10 and 20 fall outside and 11 to 19
        /// fall inside, on each axis.
        /// </summary>
        [Theory]
        [InlineData(10, 15, false)]
        [InlineData(11, 15, true)]
        [InlineData(19, 15, true)]
        [InlineData(20, 15, false)]
        [InlineData(15, 10, false)]
        [InlineData(15, 11, true)]
        [InlineData(15, 19, true)]
        [InlineData(15, 20, false)]
        public void CheckIsOverButton_CountsOnlyPointsStrictlyInside(int x, int y, bool over)
        {
            Assert.Equal(over, new GISS().CheckIsOverButton(10, 10, 20, 20, x, y));
        }

        /// <summary>
        /// Cells are 64 units and conversions truncate: 130 becomes 2 and 70 becomes 1. With false,
        /// y is left alone; with true, y is converted too (200 becomes 3, and 3 becomes 192).
        /// NormalizePosition snaps down to the cell start, so 191.9 becomes 128 and 127.5 becomes
        /// 64.
        /// </summary>
        [Fact]
        public void GridConversions_UseCellsOf64Units()
        {
            Assert.Equal("2,200,1", Text(Helper.ConvertPositionToGridPosition(new TV_3DVECTOR(130, 200, 70), false)));
            Assert.Equal("2,3,1", Text(Helper.ConvertPositionToGridPosition(new TV_3DVECTOR(130, 200, 70), true)));
            Assert.Equal("128,3,64", Text(Helper.ConvertGridPositionToPosition(new TV_3DVECTOR(2, 3, 1), false)));
            Assert.Equal("128,192,64", Text(Helper.ConvertGridPositionToPosition(new TV_3DVECTOR(2, 3, 1), true)));
            Assert.Equal("128,7.5,64", Text(Helper.NormalizePosition(new TV_3DVECTOR(191.9f, 7.5f, 127.5f), false)));
            Assert.Equal("128,64,64", Text(Helper.NormalizePosition(new TV_3DVECTOR(191.9f, 70f, 127.5f), true)));
        }

        /// <summary>
        /// The middle node comes back only when the direction changes, and 0,0,0 otherwise.
        /// Straight runs along either axis or either diagonal are not corners, even when the step
        /// lengths differ, as 64 then 128 shows.
        /// </summary>
        [Fact]
        public void IsNodeCorner_OnlyTurnsAreCorners()
        {
            Assert.Equal("0,0,0", Text(Helper.IsNodeCorner(V(32, 32), V(96, 32), V(224, 32))));
            Assert.Equal("0,0,0", Text(Helper.IsNodeCorner(V(32, 32), V(32, 96), V(32, 160))));
            Assert.Equal("0,0,0", Text(Helper.IsNodeCorner(V(32, 32), V(96, 96), V(160, 160))));
            Assert.Equal("0,0,0", Text(Helper.IsNodeCorner(V(160, 32), V(96, 96), V(32, 160))));
            Assert.Equal("96,0,32", Text(Helper.IsNodeCorner(V(32, 32), V(96, 32), V(96, 96))));
            Assert.Equal("96,0,96", Text(Helper.IsNodeCorner(V(32, 32), V(96, 96), V(160, 96))));
        }

        /// <summary>
        /// The first node is dropped and the corners and the last node are kept. A straight path
        /// shrinks to its last node, and null stays null.
        /// </summary>
        [Fact]
        public void MinimizePath_KeepsTheCornersAndTheLastNode()
        {
            Assert.Equal(new[] { "96,0,32", "96,0,224" }, Minimized(V(32, 32), V(96, 32), V(96, 96), V(96, 160), V(96, 224)));
            // A corner just before the last node.
            Assert.Equal(new[] { "160,0,32", "160,0,96" }, Minimized(V(32, 32), V(96, 32), V(160, 32), V(160, 96)));
            Assert.Equal(new[] { "224,0,32" }, Minimized(V(32, 32), V(96, 32), V(160, 32), V(224, 32)));
            Assert.Null(Helper.MinimizePath(null));
        }

        /// <summary>
        /// Builds a path from the given nodes and returns the minimized path as text.
        /// </summary>
        private static string[] Minimized(params TV_3DVECTOR[] nodes)
        {
            TVPath path = new TVPath();
            foreach (TV_3DVECTOR node in nodes)
            {
                path.AddPathNode(node);
            }
            return PlayerTests.Nodes(Helper.MinimizePath(path));
        }

        /// <summary>
        /// At x 128 the ground is level. At x 448, neighbouring samples rise by exactly 20 (40, 60,
        /// 80) and the point is accessible. At x 832 they rise by 21 (162, 183, 204) and it is not.
        /// </summary>
        [Theory]
        [InlineData(128, true)]
        [InlineData(448, true)]
        [InlineData(832, false)]
        public void CheckIsAccessible_RejectsGroundRisingMoreThan20AcrossACell(float x, bool accessible)
        {
            using (GameHarness g = new GameHarness())
            {
                // Samples every 64 units: level to x 256, then up 20 a cell to x 640, then 21 a cell.
                g.WriteHeightmap("Slope.png", 17, 5, (column, row) => column <= 4 ? 0 : column <= 10 ? 20 * (column - 4) : 120 + 21 * (column - 10));
                // The map is built in memory and loaded straight into the landscape, with no map
                // file needed.
                MapBO map = new MapBO();
                map.LandscapeHeightmap = "Slope.png";
                map.LandscapeWidth = 16;
                map.LandscapeHeight = 4;
                g.Landscape.Load(map, g.Settings, g.Textures.textureCollection_Landscape, g.Materials.MaterialCollection_Landscape);

                Assert.Equal(accessible, Helper.CheckIsAccessible(new TV_3DVECTOR(x, 0, 128), g.Landscape));
            }
        }

        [Fact]
        public void Path_GoesRoundTheCellsAStructureCovers()
        {
            using (GameFolder folder = new GameFolder())
            {
                AIHandler ai = new AIHandler();
                // The graph is a 10 by 10 grid.
                ai.CreateGraph(GridMap("Round.ai", 10, 10), folder.Path);
                // Two cells wide over z 0..8: only row 9 is open.
                ai.MakeInaccessible(new TV_3DVECTOR(4 * 64, 0, 0), new TV_2DVECTOR(2, 9));

                // The path runs from cell 1,1 to cell 8,1, which lie on opposite sides of the
                // blocked block.
                TVPath path = ai.GetPath(PlayerTests.Centre(1, 1), PlayerTests.Centre(8, 1), false);
                List<TV_3DVECTOR> cells = Enumerable.Range(0, path.GetNodeCount()).Select(i => Helper.ConvertPositionToGridPosition(path.GetNode(i), false)).ToList();
                Assert.Equal("8,0,1", Text(cells.Last()));
                Assert.DoesNotContain(cells, c => c.x >= 4 && c.x <= 5 && c.z <= 8);
                Assert.Contains(cells, c => c.z == 9);
            }
        }

        [Fact]
        public void NodeGraph_SavedWhenBuilt_LoadedFromTheFileNextTime()
        {
            using (GameFolder folder = new GameFolder())
            {
                MapBO first = GridMap("Saved.ai", 6, 6);
                // Nodes at x 2..3 with z below 5 are removed, so a path from cell 0,0 to cell 5,0
                // must go round through row 5.
                first.Nodes.RemoveAll(n => n.x >= 2 && n.x <= 3 && n.z < 5);
                AIHandler builder = new AIHandler();
                int count = builder.CreateGraph(first, folder.Path);
                string[] built = PlayerTests.Nodes(builder.GetPath(PlayerTests.Centre(0, 0), PlayerTests.Centre(5, 0), false));
                Assert.True(File.Exists(folder.File("Maps", "AI", "Saved.ai")));

                // No nodes of its own: the graph can only come from the saved file.
                AIHandler loader = new AIHandler();
                // The second map has no nodes, so an equal node count and an identical path can
                // only come from the saved file.
                Assert.Equal(count, loader.CreateGraph(GridMap("Saved.ai", 0, 0), folder.Path));
                Assert.Equal(built, PlayerTests.Nodes(loader.GetPath(PlayerTests.Centre(0, 0), PlayerTests.Centre(5, 0), false)));
            }
        }

        /// <summary>
        /// Adds one node per cell in grid units (x, 0, z). With a size of 0 by 0 the map has no
        /// nodes at all.
        /// </summary>
        private static MapBO GridMap(string aiFile, int width, int height)
        {
            MapBO map = new MapBO();
            map.AiMap = aiFile;
            map.LandscapeWidth = width;
            map.LandscapeHeight = height;
            for (int x = 0; x < width; x++)
            {
                for (int z = 0; z < height; z++)
                {
                    map.Nodes.Add(new TV_3DVECTOR(x, 0, z));
                }
            }
            return map;
        }

        [Fact]
        public void UnitGroups_CopiesKeepTheirSources_RemovalsTakeTheFirstMatch()
        {
            UnitGroupHandler groups = new UnitGroupHandler();
            groups.lstGroupList.Add(new UnitGroupBO());
            groups.lstGroupList.Add(new UnitGroupBO());
            groups.lstGroupList[0].lstGroupIDs.AddRange(new[] { 1, 2 });
            groups.lstGroupList[1].lstGroupIDs.AddRange(new[] { 2, 3 });

            // Merging copies both groups into a new one and leaves the sources as they were.
            // AddGroupToGroup(0, 1) appends group 0's IDs to group 1 and keeps the duplicate 2.
            groups.MergeGroupsToNew(0, 1);
            groups.AddGroupToGroup(0, 1);
            Assert.Equal(new[] { 1, 2 }, groups.lstGroupList[0].lstGroupIDs);
            Assert.Equal(new[] { 2, 3, 1, 2 }, groups.lstGroupList[1].lstGroupIDs);
            Assert.Equal(new[] { 1, 2, 2, 3 }, groups.lstGroupList[2].lstGroupIDs);

            // Only the first 2 is removed, and removing the absent ID 9 changes nothing.
            groups.RemoveFromGroup(1, 2);
            groups.RemoveFromGroup(1, 9);
            Assert.Equal(new[] { 3, 1, 2 }, groups.lstGroupList[1].lstGroupIDs);

            // Removing group 0 shifts the other groups down by one index.
            groups.RemoveGroup(0);
            Assert.Equal(new[] { 3, 1, 2 }, groups.lstGroupList[0].lstGroupIDs);
            Assert.Equal(new[] { 1, 2, 2, 3 }, groups.lstGroupList[1].lstGroupIDs);
        }

        [Fact]
        public void Campaign_GetMissionByNr_GivesTheFirstMatchOrNull()
        {
            Func<int, string, string> mission = (nr, name) => "<mission nr='" + nr + "' name='" + name + "' filename='" + name + ".xml'>"
                + "<missionbriefing description='d' image='i.png'/><missionobjectives><objective name='o'/></missionobjectives></mission>";
            XmlDocument doc = new XmlDocument();
            // Two missions share number 2, so the lookup must return the first of them, "B". A
            // number no mission has gives null.
            doc.LoadXml("<campaign>" + mission(1, "A") + mission(2, "B") + mission(2, "C") + "</campaign>");
            CampaignBO campaign = new CampaignBO();
            campaign.LoadCampaign(doc.DocumentElement.SelectNodes("mission"));

            Assert.Equal("A", campaign.GetMissionByNr(1).MissionName);
            Assert.Equal("B", campaign.GetMissionByNr(2).MissionName);
            Assert.Null(campaign.GetMissionByNr(3));
        }

        [Fact]
        public void Parsers_ReadDecimalPoints()
        {
            Assert.Equal("0.5,-1,2.25", Text(Helper.Get3DVectorFromString("0.5,-1,2.25")));
            TV_2DVECTOR v = Helper.Get2DVectorFromString("0.5,12");
            Assert.Equal(0.5f, v.x);
            Assert.Equal(12f, v.y);
            TV_COLOR c = Helper.GetColorFromString("0.1,0.5,1");
            // A colour given without alpha gets an alpha of 1.
            Assert.Equal(new[] { 0.1f, 0.5f, 1f, 1f }, new[] { c.r, c.g, c.b, c.a });
        }

        [Fact]
        public void GisFiles_NameOnlyLoadedStylesAndTextures()
        {
            using (GameHarness g = new GameHarness())
            {
                // Every texture named by any control is collected, including checkbox and radio
                // button states and image sources. Each one must resolve in the first interface
                // texture collection.
                List<InterfaceComponentBO> controls = g.Interfaces.lstInterfaces.SelectMany(i => i.lstComponents).Cast<InterfaceComponentBO>().ToList();
                List<string> textures = new List<string>();
                foreach (InterfaceComponentBO c in controls)
                {
                    textures.Add(c.BackgroundTextureName);
                    CheckboxBO box = c as CheckboxBO;
                    RadioButtonBO radio = c as RadioButtonBO;
                    ImageBO image = c as ImageBO;
                    if (box != null)
                    {
                        textures.AddRange(new[] { box.CheckedTextureName, box.UncheckedTextureName });
                    }
                    if (radio != null)
                    {
                        textures.AddRange(new[] { radio.CheckedTextureName, radio.UncheckedTextureName });
                    }
                    if (image != null)
                    {
                        textures.Add(image.ImageName);
                    }
                }
                textures.RemoveAll(t => t == null);

                // This check keeps the test from passing on an empty texture list.
                Assert.Contains("Briefing/briefing", textures);
                Assert.All(textures, t => Assert.True(g.Textures.lstTextureCollection_Interface[0].GetTextureByName(t) > 0, t));
                // Every style and every hover style named by a control must exist. The control's
                // ID is the failure message.
                Assert.All(controls, c => Assert.True(g.Interfaces.GetStyleByName(c.Style) != null && (c.StyleHover == null || g.Interfaces.GetStyleByName(c.StyleHover) != null), c.ID));
            }
        }

        /// <summary>
        /// Passes the harness's live handlers, so the command acts on the running game's menus and
        /// settings.
        /// </summary>
        private static void Run(GameHarness g, string command, string p1, string p2, string p3 = null, string p4 = null)
        {
            g.GISS.DoEventCommand(Event(command, p1, p2, p3, p4), g.State, g.Info, g.Settings, g.Interfaces, g.Mods);
        }

        /// <summary>
        /// Builds an event from a command and up to four parameters. Unused parameters stay null.
        /// </summary>
        private static EventBO Event(string command, string p1, string p2, string p3, string p4 = null)
        {
            EventBO e = new EventBO();
            e.Command = command;
            e.Parameter1 = p1;
            e.Parameter2 = p2;
            e.Parameter3 = p3;
            e.Parameter4 = p4;
            return e;
        }

        /// <summary>
        /// Makes a point on the ground plane with y 0.
        /// </summary>
        private static TV_3DVECTOR V(float x, float z)
        {
            return new TV_3DVECTOR(x, 0, z);
        }

        /// <summary>
        /// Uses the PlayerTests formatter, so both files write vectors the same way.
        /// </summary>
        private static string Text(TV_3DVECTOR v)
        {
            return PlayerTests.Text(v);
        }
    }
}
