/*
 * Holds the game's settings in memory and moves them between its fields and a Settings.xml file in
 * the start-up directory. Load fills the fields from the Core, User and Mod sections and reports
 * success as a bool instead of throwing. Save writes each of those values back out, overwriting
 * the file. Callers change values through the properties, or read part of them as text by
 * lowercase key through GetVariableByName. The constructor only records the directory, so Load
 * must run before the fields hold file values.
 */
using System;
using System.Xml;
using System.IO;
using System.Security;
using MTV3D65;

namespace Game.BO
{
    public class GameSettingsBO
    {
        /// <summary>
        /// Directory holding Settings.xml; Load and Save both build the file path by appending
        /// "\\Settings.xml" to it.
        /// </summary>
        private string _StartUpPath;
        private TV_2DVECTOR _ScreenSize;
        private string _AngleSystem;
        private string _WatermarkPosition;
        private string _RenderMode;
        /// <summary>
        /// Level-of-detail switch distance; Load raises any file value below 1250 to 1250, but the
        /// property setter stores whatever it is given.
        /// </summary>
        private int _LODSwitchDistance;
        private bool _WindowedMode;
        private int _Antialiasing;
        private int _GameSpeed;
        private int _ScrollSpeed;
        private int _Volume;
        private bool _PlayMusic;
        private bool _PlaySoundEffects;
        private bool _AmbientAnimations;
        private bool _ComputerOverlay;
        private bool _UnitShadows;
        private bool _StructureShadows;
        private bool _PlayIntroAviAtStartup;
        private bool _ShowCompletedObjectives;
        private string _StartUpModFile;


		//******************************************************
		//				Methods
		//******************************************************

        public GameSettingsBO(string StartUpPath)
        {
            // Only the path is stored; every other field keeps its default (0, false or null)
            // until Load succeeds or a property is set.
            _StartUpPath = StartUpPath;
        }

        /// <summary>
        /// Looks up part of the settings by an exact, case-sensitive lowercase key and returns the
        /// value as text: integers as digits, booleans as "True" or "False". Any other key,
        /// including "Volume" with a capital, yields the literal string "not found" rather than
        /// null, so callers must compare against that.
        /// </summary>
        public string GetVariableByName(string Name )
        {
            switch (Name)
            {
                case "gamespeed":
                    return _GameSpeed.ToString();
                case "scrollspeed":
                    return _ScrollSpeed.ToString();
                case "volume":
                    return _Volume.ToString();

                case "playmusic":
                    return _PlayMusic.ToString();
                case "playsoundeffects":
                    return _PlaySoundEffects.ToString();
                case "ambientanimations":
                    return _AmbientAnimations.ToString();
                case "computeroverlay":
                    return _ComputerOverlay.ToString();

                case "unitshadows":
                    return _UnitShadows.ToString();
                case "structureshadows":
                    return _StructureShadows.ToString();

                // The key is matched exactly as spelled here, so a caller must pass
                // "playintroaviatstarup" to get this value.
                case "playintroaviatstarup":
                    return _PlayIntroAviAtStartup.ToString();
                case "showcompletedobjectives":
                    return _ShowCompletedObjectives.ToString();

                default:
                    return "not found";
            }
        }

        /// <summary>
        /// Reads Settings.xml into the fields and returns true, or false when any step throws.
        /// Fields are assigned one by one, so a failure part way through (a missing element, a
        /// malformed number or boolean) leaves earlier fields with their new values and later ones
        /// unchanged.
        /// </summary>
        public Boolean Load()
        {
            XmlNodeList _NodeList;
            XmlDocument _XmlDocument;
            string _Path = ""; //xml-path
            // Stays 0 throughout, so each Item(_Count) call takes the first matching element.
            int _Count = 0;    //Counter for node position

            try
            {
                _XmlDocument = new XmlDocument();
                // XmlDocument.Load throws when the file is absent or is not well-formed XML; the
                // catch below turns that into a false return.
                _XmlDocument.Load(_StartUpPath + "\\Settings.xml");

                _Path = "/Settings/Core";
                // When a section is missing the list is empty, the loop body never runs, those
                // fields keep their previous values, and Load can still return true.
                _NodeList = _XmlDocument.DocumentElement.SelectNodes(_Path);
                foreach (XmlNode _XmlNode in _NodeList)
                {
                    // The query path starts with a slash, so it is evaluated from the document
                    // root rather than from _XmlNode; with a repeated section every pass reads the
                    // same first element. A missing element makes Item return null, and the
                    // InnerText access then throws into the catch.
                    _AngleSystem = _XmlNode.SelectNodes(_Path + "/AngleSystem").Item(_Count).InnerText;
                    _WatermarkPosition = _XmlNode.SelectNodes(_Path + "/WatermarkPosition").Item(_Count).InnerText;
                    _RenderMode = _XmlNode.SelectNodes(_Path + "/RenderMode").Item(_Count).InnerText;

                    // The element name LODSwitchDistace is matched exactly and is the same name
                    // Save writes, so both must change together. int.Parse throws on non-numeric
                    // text, which makes Load return false.
                    _LODSwitchDistance = int.Parse(_XmlNode.SelectNodes(_Path + "/LODSwitchDistace").Item(_Count).InnerText);
                    //Error prevention when user sets a too low LOD distance
                    if (_LODSwitchDistance < 1250)
                    {
                        _LODSwitchDistance = 1250;   
                    }
                }

                _Path = "/Settings/User";
                _NodeList = _XmlDocument.DocumentElement.SelectNodes(_Path);
                foreach (XmlNode _XmlNode in _NodeList)
                {
                    // bool.Parse accepts "True" or "False" in any letter case, ignoring
                    // surrounding whitespace, and throws on anything else such as "1" or "yes";
                    // Save writes booleans as "True"/"False", so its output reads back here.
                    _WindowedMode = bool.Parse(_XmlNode.SelectNodes(_Path + "/WindowedMode").Item(_Count).InnerText);
                    _Antialiasing = int.Parse(_XmlNode.SelectNodes(_Path + "/Antialiasing").Item(_Count).InnerText);
                    _GameSpeed = int.Parse(_XmlNode.SelectNodes(_Path + "/GameSpeed").Item(_Count).InnerText);
                    _ScrollSpeed= int.Parse(_XmlNode.SelectNodes(_Path + "/ScrollSpeed").Item(_Count).InnerText);
                    _Volume = int.Parse(_XmlNode.SelectNodes(_Path + "/Volume").Item(_Count).InnerText);
                    _PlayMusic = bool.Parse(_XmlNode.SelectNodes(_Path + "/PlayMusic").Item(_Count).InnerText);
                    _PlaySoundEffects = bool.Parse(_XmlNode.SelectNodes(_Path + "/PlaySoundEffects").Item(_Count).InnerText);
                    _AmbientAnimations = bool.Parse(_XmlNode.SelectNodes(_Path + "/AmbientAnimations").Item(_Count).InnerText);
                    _ComputerOverlay = bool.Parse(_XmlNode.SelectNodes(_Path + "/ComputerOverlay").Item(_Count).InnerText);
                    _UnitShadows = bool.Parse(_XmlNode.SelectNodes(_Path + "/UnitShadows").Item(_Count).InnerText);
                    _StructureShadows = bool.Parse(_XmlNode.SelectNodes(_Path + "/StructureShadows").Item(_Count).InnerText);
                    // The element name PlayIntroAviAtStarup is matched as spelled and mirrors the
                    // name Save writes.
                    _PlayIntroAviAtStartup = bool.Parse(_XmlNode.SelectNodes(_Path + "/PlayIntroAviAtStarup").Item(_Count).InnerText);
                    _ShowCompletedObjectives = bool.Parse(_XmlNode.SelectNodes(_Path + "/ShowCompletedObjectives").Item(_Count).InnerText);
                }
                
                _Path = "/Settings/Mod";
                _NodeList = _XmlDocument.DocumentElement.SelectNodes(_Path);
                foreach (XmlNode _XmlNode in _NodeList)
                {
                    // The mod file name is taken as raw text with no parsing, so any content,
                    // including an empty string, is accepted.
                    _StartUpModFile = _XmlNode.SelectNodes(_Path + "/StartUpModFile").Item(_Count).InnerText;
                }
                
                return true;
            }
            catch
            {
                // Every exception is swallowed without detail; the caller only learns that loading
                // failed.
                return false;
            }


        }

        /// <summary>
        /// Overwrites Settings.xml completely, with every element that Load reads.
        /// </summary>
        public void Save()
        {
            // A StreamWriter opened with just a path creates the file or truncates an existing
            // one, so the old contents are gone as soon as this line runs. This method has no
            // catch, so I/O errors reach the caller.
            TextWriter _FileWriter = new StreamWriter(_StartUpPath + "\\Settings.xml");
            
            _FileWriter.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>");
            _FileWriter.WriteLine("<Settings>");

            _FileWriter.WriteLine("\t<Core>");
            // Free-text values pass through SecurityElement.Escape so characters such as < and &
            // become entities and the file stays parseable by Load; XmlDocument turns the entities
            // back into the original text on reading.
            _FileWriter.WriteLine("\t\t<AngleSystem>" + SecurityElement.Escape(_AngleSystem) + "</AngleSystem>");
            _FileWriter.WriteLine("\t\t<WatermarkPosition>" + SecurityElement.Escape(_WatermarkPosition) + "</WatermarkPosition>");
            _FileWriter.WriteLine("\t\t<RenderMode>" + SecurityElement.Escape(_RenderMode) + "</RenderMode>");
            _FileWriter.WriteLine("\t\t<LODSwitchDistace>" + _LODSwitchDistance + "</LODSwitchDistace>");
            _FileWriter.WriteLine("\t</Core>");

            _FileWriter.WriteLine("\t<User>");
            // Booleans and integers are concatenated without escaping, since their text (for
            // example True or 2000) contains no markup characters.
            _FileWriter.WriteLine("\t\t<WindowedMode>" + _WindowedMode + "</WindowedMode>");
            _FileWriter.WriteLine("\t\t<Antialiasing>" + _Antialiasing + "</Antialiasing>");
            _FileWriter.WriteLine("\t\t<GameSpeed>" + _GameSpeed + "</GameSpeed>");
            _FileWriter.WriteLine("\t\t<ScrollSpeed>" + _ScrollSpeed + "</ScrollSpeed>");
            _FileWriter.WriteLine("\t\t<Volume>" + _Volume + "</Volume>");
            _FileWriter.WriteLine("\t\t<PlayMusic>" + _PlayMusic + "</PlayMusic>");
            _FileWriter.WriteLine("\t\t<PlaySoundEffects>" + _PlaySoundEffects + "</PlaySoundEffects>");
            _FileWriter.WriteLine("\t\t<AmbientAnimations>" + _AmbientAnimations + "</AmbientAnimations>");
            _FileWriter.WriteLine("\t\t<ComputerOverlay>" + _ComputerOverlay + "</ComputerOverlay>");
            _FileWriter.WriteLine("\t\t<UnitShadows>" + _UnitShadows + "</UnitShadows>");
            _FileWriter.WriteLine("\t\t<StructureShadows>" + _StructureShadows + "</StructureShadows>");
            _FileWriter.WriteLine("\t\t<PlayIntroAviAtStarup>" + _PlayIntroAviAtStartup + "</PlayIntroAviAtStarup>");
            _FileWriter.WriteLine("\t\t<ShowCompletedObjectives>" + _ShowCompletedObjectives + "</ShowCompletedObjectives>");
            _FileWriter.WriteLine("\t</User>");            
            
            _FileWriter.WriteLine("\t<Mod>");
            _FileWriter.WriteLine("\t\t<StartUpModFile>" + SecurityElement.Escape(_StartUpModFile) + "</StartUpModFile>");
            _FileWriter.WriteLine("\t</Mod>");

            _FileWriter.WriteLine("</Settings>");
            // Close flushes the buffered text to disk; until then the file may hold only part of
            // the document.
            _FileWriter.Close();
        }
        


		//******************************************************
		//				Properties
		//******************************************************

        public int Volume
        {
            get { return _Volume; }
            set { _Volume = value; }
        }
        public int LODSwitchDistance
        {
            get { return _LODSwitchDistance; }
            set { _LODSwitchDistance = value; }
        }
        public int ScrollSpeed
        {
            get { return _ScrollSpeed; }
            set { _ScrollSpeed = value; }
        }
        public int GameSpeed
        {
            get { return _GameSpeed; }
            set { _GameSpeed = value; }
        }
        public string StartUpModFile
        {
            get { return _StartUpModFile; }
            set { _StartUpModFile = value; }
        }
        public string WatermarkPosition
        {
            get { return _WatermarkPosition; }
            set { _WatermarkPosition = value; }
        }
        public string RenderMode
        {
            get { return _RenderMode; }
            set { _RenderMode = value; }
        }
        public string AngleSystem
        {
            get { return _AngleSystem; }
            set { _AngleSystem = value; }
        }
        public bool WindowedMode
        { 
            get { return _WindowedMode; } 
            set { _WindowedMode = value; }
        }
        public int Antialiasing
        {
            get { return _Antialiasing; }
            set { _Antialiasing = value; }
        }
        public TV_2DVECTOR ScreenSize
        {
            get { return _ScreenSize; }
            set { _ScreenSize = value; }
        }

        public bool PlayMusic
        {
            get { return _PlayMusic; }
            set { _PlayMusic = value; }
        }
        public bool PlaySoundEffects
        {
            get { return _PlaySoundEffects; }
            set { _PlaySoundEffects = value; }
        }
        public bool AmbientAnimations
        {
            get { return _AmbientAnimations; }
            set { _AmbientAnimations = value; }
        }
        public bool ComputerOverlay
        {
            get { return _ComputerOverlay; }
            set { _ComputerOverlay = value; }
        }
        public bool UnitShadows
        {
            get { return _UnitShadows; }
            set { _UnitShadows = value; }
        }
        public bool StructureShadows
        {
            get { return _StructureShadows; }
            set { _StructureShadows = value; }
        }
        public bool PlayIntroAviAtStartup
        {
            get { return _PlayIntroAviAtStartup; }
            set { _PlayIntroAviAtStartup = value; }
        }
        public bool ShowCompletedObjectives
        {
            get { return _ShowCompletedObjectives; }
            set { _ShowCompletedObjectives = value; }
        }
    }
}
