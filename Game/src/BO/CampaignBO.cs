/*
 * Builds a campaign's mission list from XML and finds missions in it by number. LoadCampaign turns
 * each node into a MissionBO, fills it from the node's attributes and its missionbriefing child,
 * passes the missionobjectives child's nodes to the mission, and appends the mission to
 * lstMissions. GetMissionByNr searches that list. Colony and Name are not set by loading.
 */
using System.Collections.Generic;
using System.Xml;

namespace Game.BO
{
    public class CampaignBO
    {
        /// <summary>
        /// LoadCampaign appends to this list without clearing it, so a second call adds its
        /// missions after the first set.
        /// </summary>
        public List<MissionBO> lstMissions = new List<MissionBO>();

        private int _Colony;
        private string _Name;

        public CampaignBO()
        {

        }

        public void LoadCampaign(XmlNodeList xmlNodeCampaign)
        {

            MissionBO newMission;

            // Each node must carry name, filename and nr attributes plus missionbriefing and
            // missionobjectives children; a missing one gives a null that throws, and a
            // non-integer nr makes int.Parse throw.
            foreach (XmlNode objCampaignNode in xmlNodeCampaign)
            {
                newMission = new MissionBO();
                newMission.MissionName = objCampaignNode.Attributes["name"].Value;
                newMission.FileName = objCampaignNode.Attributes["filename"].Value;
                newMission.Nr = int.Parse(objCampaignNode.Attributes["nr"].Value);
                newMission.BriefingDescription = objCampaignNode.SelectSingleNode("missionbriefing").Attributes["description"].Value;
                newMission.BriefingImage = objCampaignNode.SelectSingleNode("missionbriefing").Attributes["image"].Value;
                newMission.LoadObjectives(objCampaignNode.SelectSingleNode("missionobjectives").ChildNodes);
                this.lstMissions.Add(newMission); 
                
            }
        }

        /// <summary>
        /// Linear scan that returns the first mission whose Nr matches, or null when none does;
        /// with duplicate numbers, later entries are never returned.
        /// </summary>
        public MissionBO GetMissionByNr(int intMissionNr)
        {
            for (int i = 0; i < this.lstMissions.Count; i++)
            {
                if (this.lstMissions[i].Nr == intMissionNr)
                {
                    return this.lstMissions[i];
                }
            }
            return null;
        }


        #region Properties
        public int Colony
        {
            get {return this._Colony;}  
            set {this._Colony = value;}
        }

        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }
        #endregion

    }
}
