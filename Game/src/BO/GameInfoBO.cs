/*
 * Holds the player's current game choices: colony, difficulty, mission number, colony game,
 * tutorial and map. The constructor sets their starting values. GetVariableByName exposes each
 * choice as a string under a lowercase key, and SelectedColonyID turns the colony name into a
 * number.
 */
using System;

namespace Game.BO
{
    public class GameInfoBO
    {

        #region Properties
        string _SelectedColony;
        int _CurrentMissionNr;
        string _DifficultyLevel;
        string _SelectedColonyGame;
        String _SelectedTutorial;
        string _SelectedMap;


        #endregion


        /// <summary>
        /// Starts on colony Eden, difficulty Normal and mission 1, with the other three choices as
        /// empty strings rather than null.
        /// </summary>
        public GameInfoBO()
        {
            this._SelectedColony = "Eden";
            this._DifficultyLevel = "Normal";
            this._CurrentMissionNr = 1;
            this._SelectedColonyGame = "";
            this._SelectedTutorial = "";
            this._SelectedMap = "";

        }

        /// <summary>
        /// Keys match exactly and are case-sensitive, so "SelectedColony" falls to the default and
        /// yields "not found". The mission number comes back in decimal, for example 3 as "3".
        /// </summary>
        public string GetVariableByName(string Name)
        {
            switch (Name)
            {
                case "selectedcolony":
                    return this._SelectedColony.ToString();
                case "difficultylevel":
                    return this._DifficultyLevel.ToString();
                case "currentmissionnr":
                    return this._CurrentMissionNr.ToString();
                case "selectedcolonygame":
                    return this._SelectedColonyGame.ToString();
                case "selectedtutorial":
                    return this._SelectedTutorial.ToString();
                case "selectedmap":
                    return this._SelectedMap.ToString();
  
                default:
                    break;
            }
            return "not found";
        }



        public string SelectedColony
        {
            get { return this._SelectedColony; }
            set { this._SelectedColony = value; }
        }

        public string SelectedTutorial
        {
            get { return _SelectedTutorial; }
            set { _SelectedTutorial = value; }
        }

        /// <summary>
        /// Exact, case-sensitive comparison: "Eden" gives 1, "Plymoth" gives 2, and any other name,
        /// including "eden", gives -1. There is no setter.
        /// </summary>
        public int SelectedColonyID
        {
            get
            {
                if (this._SelectedColony == "Eden")
                {
                    return 1;
                }

                else if (this._SelectedColony == "Plymoth")
                {
                    return 2;
                }

                return -1;
            }
        }

        public string DifficultyLevel
        {
            get { return this._DifficultyLevel; }
            set { this._DifficultyLevel = value; }
        }

        /// <summary>
        /// Not checked against any mission list; GetVariableByName reports it under
        /// "currentmissionnr".
        /// </summary>
        public int CurrentMissionNr
        {
            get { return this._CurrentMissionNr; }
            set { this._CurrentMissionNr = value; }
        }

        public string SelectedColonyGame
        {
            get {return this._SelectedColonyGame;}
            set {this._SelectedColonyGame = value;}
        }

        public string SelectedMap
        {
            get { return _SelectedMap; }
            set { _SelectedMap = value; }
        }

    }
}
