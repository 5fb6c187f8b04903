/*
 * Holds one mission's data and its objectives. LoadObjectives fills the objectives from XML nodes,
 * and AddMissionObjectivesToInterface sends them to an interface list through GISS commands.
 * GetVariableByName returns the scalar fields for callers that know them only by a lowercase
 * string key.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Game.Handlers;
using MTV3D65;

namespace Game.BO
{
    public class MissionBO
    {
        // DO NOT FORGET TO ADD NEW VARIABLE IN GetVariableByName
        private String _MissionName;
        private String _FileName;
        private int    _Nr;
        private String _BriefingDescription;
        private String _BriefingImage;

        /// <summary>
        /// Keeps objectives in the order LoadObjectives read them. AddMissionObjectivesToInterface
        /// sends them in this same order.
        /// </summary>
        public List<MissionObjectiveBO> lstObjectives = new List<MissionObjectiveBO>();


        public MissionBO()
        {

        }

        public void AddMissionObjectivesToInterface(GISS GISS, InterfaceHandler InterfaceHandler)
        {
            // One EventBO is reused for every call. Clear goes first, and at that point Parameter3
            // is unset. Each AddTo then overwrites Command, Parameter1, Parameter2 and Parameter3
            // before its own call.
            EventBO NewEvent = new EventBO();
            NewEvent.Command = "Clear";
            NewEvent.Parameter1 = "list";
            NewEvent.Parameter2 = "12130";

            GISS.DoClearCommand(NewEvent, InterfaceHandler);

            // With no objectives, only the Clear command is sent.
            for (int objectiveCounter = 0; objectiveCounter < this.lstObjectives.Count;objectiveCounter++)
            {
                NewEvent.Command = "AddTo";
                NewEvent.Parameter1 = "list";
                NewEvent.Parameter2 = "12130";
                NewEvent.Parameter3 = lstObjectives[objectiveCounter].Name;

                GISS.DoAddToCommand(NewEvent, InterfaceHandler);
            }
        }

        public void LoadObjectives(XmlNodeList xmlNodeMission)
        {
            // Each node needs a name attribute, or reading Value on the null attribute throws a
            // NullReferenceException. Objectives are appended without clearing the list, so
            // loading twice lists each objective twice.
            foreach (XmlNode xmlNodeMissionObjective in xmlNodeMission)
            {
                MissionObjectiveBO newObjective = new MissionObjectiveBO();
                newObjective.Name = xmlNodeMissionObjective.Attributes["name"].Value;
                this.lstObjectives.Add(newObjective);
            }
        }

        public String GetVariableByName(String Name)
        {
            String Value;

            // Keys match exactly and by case, so "missionname" works but "MissionName" falls to
            // the default. ToString is called on the string field that was asked for, so that
            // field must be set. Nr is an int and gives "0" if never set.
            switch (Name)
            {
                case "missionname":
                    Value = this._MissionName.ToString();
                    break;
                case "filename":
                    Value = this._FileName.ToString();
                    break;
                case "nr":
                    Value = this._Nr.ToString();
                    break;
                case "briefingdescription":
                    Value = this._BriefingDescription.ToString();
                    break;
                case "briefingimage":
                    Value = this._BriefingImage.ToString();
                    break;
                default:
                    // An unknown key returns this literal text rather than null or an exception.
                    return "not found";
            }
            return Value;
        }

        public String BriefingImage
        {
            get { return _BriefingImage; }
            set { _BriefingImage = value; }
        }

        public String BriefingDescription
        {
            get { return _BriefingDescription; }
            set { _BriefingDescription = value; }
        }

        public int Nr
        {
            get { return _Nr; }
            set { _Nr = value; }
        }

        public String MissionName
        {
            get { return _MissionName; }
            set { _MissionName = value; }
        }
        public String FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
    }
}
