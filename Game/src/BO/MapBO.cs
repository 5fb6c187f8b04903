/*
 * Properties over private fields, with no validation in any setter. The constructor creates the
 * fog, material and light parameter objects and a zero start position, so those are non-null from
 * the start. The string settings stay null and the landscape size stays 0 until they are assigned.
 * Each list property starts as an empty list and exposes that live list, so callers can add to it
 * directly or replace it through the setter.
 */
using System.Collections.Generic;
using MTV3D65;

namespace Game.BO
{
    /// <summary>
    /// All settings for one map: fog, material and light parameters, start position, node list, AI
    /// map, tutorial steps, landscape heightmap, size and splatting textures, and the structures
    /// and units placed at start.
    /// </summary>
    public class MapBO
    {
        private string _Name;
        private FogParametersBO _FogParameters;
        private MaterialParametersBO _MaterialParameters;
        private LightParametersBO _LightParameters;
        private TV_3DVECTOR _StartUpPosition;
        private List<TV_3DVECTOR> _Nodes = new List<TV_3DVECTOR>();
        private string _AiMap;
        private bool _EnableTutorial;
        /// <summary>
        /// Tutorial steps keep their list order. This class does not tie EnableTutorial to whether
        /// the list is empty.
        /// </summary>
        private List<TutorialStepBO> _lstTutorialSteps = new List<TutorialStepBO>();
        /// <summary>
        /// Heightmap, alphamap and texture names are stored exactly as given. Nothing here checks
        /// that a name is set, that a file exists, or that alphamap and splatting entries are given
        /// together.
        /// </summary>
        private string _LandscapeHeightmap;
        private string _LandscapeAlphamap1;
        /// <summary>
        /// Width and height are plain ints with no range check and are 0 until set.
        /// </summary>
        private int _LandscapeWidth;
        private int _LandscapeHeight;
        private string _LandscapeTextureBase;
        private string _LandscapeTextureSplatt1;
        private string _LandscapeAlphamap2;
        private string _LandscapeTextureSplatt2;
        /// <summary>
        /// Structures and units placed when the map starts; both start empty.
        /// </summary>
        private List<MapObjectBO> _lstStartStructures = new List<MapObjectBO>();
        private List<MapObjectBO> _lstStartUnits = new List<MapObjectBO>();

        /// <summary>
        /// Only these four members get values here; every other field keeps its type default or the
        /// initializer on its declaration.
        /// </summary>
        public MapBO()
        {
            _FogParameters = new FogParametersBO();
            _MaterialParameters = new MaterialParametersBO();
            _LightParameters = new LightParametersBO();
            _StartUpPosition = new TV_3DVECTOR(0, 0, 0);
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public FogParametersBO FogParameters
        {
            get { return _FogParameters; }
            set { _FogParameters = value; }
        }

        public MaterialParametersBO MaterialParameters
        {
            get { return _MaterialParameters; }
            set { _MaterialParameters = value; }
        }

        public LightParametersBO LightParameters
        {
            get { return _LightParameters; }
            set { _LightParameters = value; }
        }

        public TV_3DVECTOR StartUpPosition
        {
            get { return _StartUpPosition; }
            set { _StartUpPosition = value; }
        }

        /// <summary>
        /// Setting Nodes replaces the list reference, so code still holding the old list no longer
        /// sees changes made through the property. The same holds for every other list setter in
        /// this class.
        /// </summary>
        public List<TV_3DVECTOR> Nodes
        {
            get { return _Nodes; }
            set { _Nodes = value; }
        }

        public string AiMap
        {
            get { return _AiMap; }
            set { _AiMap = value; }
        }

        public bool EnableTutorial
        {
            get { return _EnableTutorial; }
            set { _EnableTutorial = value; }
        }

        public List<TutorialStepBO> lstTutorialSteps
        {
            get { return _lstTutorialSteps; }
            set { _lstTutorialSteps = value; }
        }

        public int LandscapeWidth
        {
            get { return _LandscapeWidth; }
            set { _LandscapeWidth = value; }
        }

        public int LandscapeHeight
        {
            get { return _LandscapeHeight; }
            set { _LandscapeHeight = value; }
        }

        public string LandscapeHeightmap
        {
            get { return _LandscapeHeightmap; }
            set { _LandscapeHeightmap = value; }
        }

        public string LandscapeTextureBase
        {
            get { return _LandscapeTextureBase; }
            set { _LandscapeTextureBase = value; }
        }

        public string LandscapeAlphamap1
        {
            get { return _LandscapeAlphamap1; }
            set { _LandscapeAlphamap1 = value; }
        }

        public string LandscapeTextureSplatt1
        {
            get { return _LandscapeTextureSplatt1; }
            set { _LandscapeTextureSplatt1 = value; }
        }

        public string LandscapeAlphamap2
        {
            get { return _LandscapeAlphamap2; }
            set { _LandscapeAlphamap2 = value; }
        }

        public string LandscapeTextureSplatt2
        {
            get { return _LandscapeTextureSplatt2; }
            set { _LandscapeTextureSplatt2 = value; }
        }

        public List<MapObjectBO> lstStartStructures
        {
            get { return _lstStartStructures; }
            set { _lstStartStructures = value; }
        }

        public List<MapObjectBO> lstStartUnits
        {
            get { return _lstStartUnits; }
            set { _lstStartUnits = value; }
        }

    }
}
