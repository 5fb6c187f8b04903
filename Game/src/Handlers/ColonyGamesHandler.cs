/*
 * Reads colony game entries from a mod XML file into lstColonyGame, then adds each entry to the
 * interface list lstColonyGames through GISS. Load must run before AddColonyGamesToInterface,
 * which only walks entries already loaded, and calling Load twice appends the entries again.
 */
using System.Collections.Generic;
using System.Xml;

using Game.BO;

namespace Game.Handlers
{
    public class ColonyGamesHandler
    {
        public List<ColonyGameBO> lstColonyGame = new List<ColonyGameBO>();

        public ColonyGamesHandler()
        {
        }
        public void Load(string GamePath, string ModFile)
        {
            XmlNodeList xmlNodeList;
            XmlDocument XMLDocument = new XmlDocument();
            // With no resolver, external resources referenced by the file are not fetched.
            XMLDocument.XmlResolver = null;
            XMLDocument.Load(GamePath + "\\Mods\\" + ModFile);

            xmlNodeList = XMLDocument.DocumentElement.SelectNodes("/op3Dmodfile/colonygames/colonygame");

            foreach (XmlNode Node in xmlNodeList)
            {
                ColonyGameBO ColonyGame = new ColonyGameBO();
                // A missing filename, nr or name attribute throws here, as does a non-numeric nr
                // in int.Parse, and entries added before the failure stay in the list.
                ColonyGame.FileName = Node.Attributes["filename"].Value;
                ColonyGame.Nr = int.Parse(Node.Attributes["nr"].Value);
                ColonyGame.ColonyGameName = Node.Attributes["name"].Value;

                lstColonyGame.Add(ColonyGame);

            }
        }

        public void AddColonyGamesToInterface(GISS GISS, InterfaceHandler InterfaceHandler)
        {
            // One EventBO is reused for every entry, with all four parameters overwritten before
            // each DoAddToCommand. For example, Nr 3 is sent as "3".
            EventBO EventAdd = new EventBO();

            for (int gameCounter = 0; gameCounter < lstColonyGame.Count; gameCounter++)
            {
                EventAdd.Command = "AddTo";
                EventAdd.Parameter1 = "list";
                EventAdd.Parameter2 = "lstColonyGames";
                EventAdd.Parameter3 = lstColonyGame[gameCounter].ColonyGameName;
                EventAdd.Parameter4 = lstColonyGame[gameCounter].Nr.ToString();

                GISS.DoAddToCommand(EventAdd, InterfaceHandler);
            }
        }
    }
}
