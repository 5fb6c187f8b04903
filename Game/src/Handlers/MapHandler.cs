/*
 * Reads XML map files into MapBO objects kept in a list, and hands out the one picked by the
 * CurrentMap index. LoadMap parses one file section by section, appends the finished map and sets
 * IsMapLoaded, without changing CurrentMap; GetCurrentMap then indexes the list. So at least one
 * LoadMap must come before GetCurrentMap, and a map loaded later becomes current only once
 * CurrentMap is set to its position.
 */
using System.Collections.Generic;
using System.Globalization;
using Game.BO;
using Game.General;

namespace Game.Handlers
{
    using System.Xml;

    public class MapHandler
    {
        public MapHandler()
        {
            _CurrentMap = 0;
        }

        /// <summary>
        /// A non-negative index is used on the list directly, so it must be below the number of
        /// maps loaded or the indexer throws ArgumentOutOfRangeException. A negative index yields a
        /// fresh MapBO holding only defaults, which is not stored.
        /// </summary>
        public MapBO GetCurrentMap()
        {
            if (_CurrentMap >= 0)
            {
                return _lstMaps[_CurrentMap];
            }
            else
            {
                return new MapBO();
            }
        }

        /// <summary>
        /// Every path is absolute from an op3Dmap root, so a file with another root name still
        /// loads and is added, but with all settings at their MapBO defaults. An absent section
        /// also leaves its defaults; a repeated one is read each time, and its last copy wins. Any
        /// parse error or missing attribute throws before the map is added, so the list and
        /// IsMapLoaded stay as they were.
        /// </summary>
        public void LoadMap(string MapFile)
        {
            XmlNodeList xmlObjects;
            XmlDocument xmlMap = new XmlDocument();
            xmlMap.Load(MapFile);

            MapBO curMap = new MapBO();

            //Read Name
            xmlObjects = xmlMap.DocumentElement.SelectNodes("/op3Dmap");
            foreach (XmlNode node in xmlObjects)
            {
                curMap.Name = node.Attributes["name"].Value;
            }

            //Read Fog
            xmlObjects = xmlMap.DocumentElement.SelectNodes("/op3Dmap/fog");
            foreach (XmlNode node in xmlObjects)
            {

                // bool.Parse accepts "true" or "false" in any letter case and throws on anything
                // else, such as "1".
                curMap.FogParameters.Enable = bool.Parse(node.Attributes["enable"].Value);
                // Numbers in map files use a decimal point, whatever the current culture.
                curMap.FogParameters.StartFog = float.Parse(node.Attributes["start"].Value, CultureInfo.InvariantCulture);
                curMap.FogParameters.EndFog = float.Parse(node.Attributes["end"].Value, CultureInfo.InvariantCulture);
                curMap.FogParameters.Density = float.Parse(node.Attributes["density"].Value, CultureInfo.InvariantCulture);
                curMap.FogParameters.Color = Helper.GetColorFromString(node.Attributes["color"].Value);
            }

            //Read Light
            xmlObjects = xmlMap.DocumentElement.SelectNodes("/op3Dmap/light");
            foreach (XmlNode node in xmlObjects)
            {
                curMap.LightParameters.Direction = Helper.Get3DVectorFromString(node.Attributes["direction"].Value);
                curMap.LightParameters.AmbientColor = Helper.GetColorFromString(node.Attributes["ambient"].Value);
                curMap.LightParameters.DiffuseColor = Helper.GetColorFromString(node.Attributes["diffuse"].Value);
                curMap.LightParameters.SpecularColor = Helper.GetColorFromString(node.Attributes["specular"].Value);
            }

            //Read Startup
            xmlObjects = xmlMap.DocumentElement.SelectNodes("/op3Dmap/startup");
            foreach (XmlNode node in xmlObjects)
            {
                curMap.StartUpPosition = Helper.Get3DVectorFromString(node.Attributes["position"].Value);
            }

            //Read Tutorial
            xmlObjects = xmlMap.DocumentElement.SelectNodes("/op3Dmap/tutorialsteps");
            foreach (XmlNode node in xmlObjects)
            {
                // Only the enable attribute is read from this element; its content is not parsed
                // here.
                curMap.EnableTutorial = bool.Parse(node.Attributes["enable"].Value);
            }


            //Read Landscape
            xmlObjects = xmlMap.DocumentElement.SelectNodes("/op3Dmap/landscape");
            foreach (XmlNode node in xmlObjects)
            {
                // These two use int.Parse with the current culture, unlike the floats above.
                curMap.LandscapeWidth = int.Parse(node.Attributes["width"].Value);
                curMap.LandscapeHeight = int.Parse(node.Attributes["height"].Value);

                //Read Heightmap
                XmlNode xmlLandscape;
                // The heightmap, textures, material and pathfinding children are each optional and
                // skipped when absent, but a child that is present must carry all its attributes.
                xmlLandscape = node.SelectSingleNode("heightmap");
                if (xmlLandscape != null)
                {
                    curMap.LandscapeHeightmap = xmlLandscape.Attributes["filename"].Value;
                }

                //Read Textures
                xmlLandscape = node.SelectSingleNode("textures");
                if (xmlLandscape != null)
                {
                    curMap.LandscapeTextureBase = xmlLandscape.Attributes["base"].Value;
                    curMap.LandscapeTextureSplatt1 = xmlLandscape.Attributes["splatt1"].Value;
                    curMap.LandscapeAlphamap1 = xmlLandscape.Attributes["alpha1"].Value;
                    curMap.LandscapeTextureSplatt2 = xmlLandscape.Attributes["splatt2"].Value;
                    curMap.LandscapeAlphamap2 = xmlLandscape.Attributes["alpha2"].Value;
                }

                //Read Material
                xmlLandscape = node.SelectSingleNode("material");
                if (xmlLandscape != null)
                {
                    curMap.MaterialParameters.AmbientColor = Helper.GetColorFromString(xmlLandscape.Attributes["ambient"].Value);
                    curMap.MaterialParameters.DiffuseColor = Helper.GetColorFromString(xmlLandscape.Attributes["diffuse"].Value);
                    curMap.MaterialParameters.SpecularColor = Helper.GetColorFromString(xmlLandscape.Attributes["specular"].Value);
                    curMap.MaterialParameters.Power = float.Parse(xmlLandscape.Attributes["power"].Value, CultureInfo.InvariantCulture);
                    curMap.MaterialParameters.EmissiveColor = Helper.GetColorFromString(xmlLandscape.Attributes["emissive"].Value);
                }

                //Read Pathfinding
                xmlLandscape = node.SelectSingleNode("pathfinding");
                if (xmlLandscape != null)
                {
                    curMap.AiMap = xmlLandscape.Attributes["filename"].Value;
                }
            }

            //Read Structures
            xmlObjects = xmlMap.DocumentElement.SelectNodes("/op3Dmap/structures/structure");
            // Structures and units are appended in file order to the map's start lists, each entry
            // holding only a name and a position.
            foreach (XmlNode node in xmlObjects)
            {
                MapObjectBO curStructure = new MapObjectBO();
                curStructure.Name = node.Attributes["name"].Value;
                // Grid x, height y and grid z.
                curStructure.Position = Helper.Get3DVectorFromString(node.Attributes["position"].Value);
                curMap.lstStartStructures.Add(curStructure);
            }

            //Read Units
            xmlObjects = xmlMap.DocumentElement.SelectNodes("/op3Dmap/units/unit");
            foreach (XmlNode node in xmlObjects)
            {
                MapObjectBO curUnit = new MapObjectBO();
                curUnit.Name = node.Attributes["name"].Value;
                curUnit.Position = Helper.Get3DVectorFromString(node.Attributes["position"].Value);
                curMap.lstStartUnits.Add(curUnit);
            }

            // Reached only when every section has parsed; the new map goes to the end of the list,
            // at an index equal to the previous count.
            this._lstMaps.Add(curMap);
            this._IsMapLoaded = true;
        }

        #region Properties
        public int CurrentMap
        {
            get { return this._CurrentMap; }
            set { this._CurrentMap = value; }
        }

        public bool IsMapLoaded
        {
            get { return this._IsMapLoaded; }
            set { this._IsMapLoaded = value; }
        }

        #endregion

        #region Private Declarations
        /// <summary>
        /// Set by LoadMap but also publicly settable, so it records a successful load only as long
        /// as no caller clears it.
        /// </summary>
        private bool _IsMapLoaded;
        /// <summary>
        /// Starts at 0 from the constructor, so the first map loaded is the current one by default.
        /// </summary>
        private int _CurrentMap;
        /// <summary>
        /// Only grows; no method here removes or replaces a map.
        /// </summary>
        private List<MapBO> _lstMaps = new List<MapBO>();
        #endregion

    }
}
