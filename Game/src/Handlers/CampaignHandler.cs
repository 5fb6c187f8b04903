using System.Collections.Generic;
using System.Xml;

using Game.BO;

namespace Game.Handlers
{
    /// <summary>
    /// Holds the campaigns read from a mod file, one per colony, each with its missions.
    /// </summary>
    public class CampaignHandler
    {
        public List<CampaignBO> lstCampaigns = new List<CampaignBO>();

        public CampaignHandler()
        {
        }

        /// <summary>
        /// Adds to the existing list without clearing it, so calling Load twice lists every
        /// campaign twice.
        /// </summary>
        public void Load(string GamePath, string ModFile)
        {
            XmlNodeList xmlNodeList;
            XmlDocument XMLDocument = new XmlDocument();
            // No resolver, so external entities and DTDs referenced by the mod file are not
            // fetched.
            XMLDocument.XmlResolver = null;
            XMLDocument.Load(GamePath + "\\Mods\\" + ModFile);

            xmlNodeList = XMLDocument.DocumentElement.SelectNodes("/op3Dmodfile/campaigns/campaign");

            // A missing attribute gives a NullReferenceException and a non-numeric "colony" a
            // FormatException; either stops the load with the earlier campaigns already added.
            foreach (XmlNode Node in xmlNodeList)
            {
                CampaignBO Campaign = new CampaignBO();
                Campaign.Colony = int.Parse(Node.Attributes["colony"].Value);
                Campaign.Name = Node.Attributes["name"].Value;
                Campaign.LoadCampaign(Node.SelectNodes("mission"));

                lstCampaigns.Add(Campaign);
            }
        }

        /// <summary>
        /// Returns the first campaign whose Colony equals the given ID, or null when none does.
        /// </summary>
        public CampaignBO GetCampaignByColony(int ColonyID)
        {
            for (int campaignCounter = 0; campaignCounter < lstCampaigns.Count; campaignCounter++)
            {
                if (lstCampaigns[campaignCounter].Colony == ColonyID)
                {
                    return lstCampaigns[campaignCounter];
                }
            }
            return null;
        }
    }
}
