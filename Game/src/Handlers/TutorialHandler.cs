/*
 * Reads the tutorial entries of a mod XML file into lstTutorials, then pushes each one into the
 * interface list named lstTutorials through GISS.DoAddToCommand. Load must run before
 * AddTutorialsToInterface, and each Load call appends without clearing, so loading twice lists
 * every tutorial twice.
 */
using System.Xml;
using System.Collections.Generic;

using MTV3D65;

using Game.BO;

namespace Game.Handlers
{
    public class TutorialHandler
    {
        public List<TutorialBO> lstTutorials  = new List<TutorialBO>();

        public TutorialHandler()
        {
            
        }

        public void Load(string GamePath, string ModFile)
        {
            XmlNodeList tmpNodeList;

            XmlDocument tmpXmlDocument = new XmlDocument();
            tmpXmlDocument.XmlResolver = null;
            // The path is GamePath\Mods\ModFile. With XmlResolver set to null, no external DTDs or
            // entities are fetched while loading.
            tmpXmlDocument.Load(GamePath + "\\Mods\\" + ModFile);
            tmpNodeList = tmpXmlDocument.DocumentElement.SelectNodes("/op3Dmodfile/tutorials/tutorial");

            foreach (XmlNode xml_Node in tmpNodeList)
            {
                TutorialBO tmpTutorial = new TutorialBO();

                // A missing attribute makes the indexer return null and throws
                // NullReferenceException. If nr does not parse as an int, FormatException is
                // thrown.
                tmpTutorial.FileName = xml_Node.Attributes["filename"].Value;
                tmpTutorial.Nr = int.Parse(xml_Node.Attributes["nr"].Value);
                tmpTutorial.TutorialName = xml_Node.Attributes["name"].Value;

                lstTutorials.Add(tmpTutorial);
            }
        }

        public void AddTutorialsToInterface(GISS GISS, InterfaceHandler InterfaceHandler)
        {
            // A single EventBO is reused, with its fields overwritten before each DoAddToCommand
            // call.
            EventBO _EventBO = new EventBO();

            for (int i = 0; i < lstTutorials.Count; i++)
            {
                _EventBO.Command = "AddTo";
                _EventBO.Parameter1 = "list";
                _EventBO.Parameter2 = "lstTutorials";
                _EventBO.Parameter3 = lstTutorials[i].TutorialName;
                _EventBO.Parameter4 = lstTutorials[i].FileName;

                GISS.DoAddToCommand(_EventBO, InterfaceHandler);
            }
        }
    }
}
