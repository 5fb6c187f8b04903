using System.Collections.Generic;
using System.Xml;

using MTV3D65;

using Game.BO;
using Game.General;

namespace Game.Handlers
{
    /// <summary>
    /// Holds the unit templates from the mod file and the units placed on the map.
    /// </summary>
    public class UnitHandler
    {
        public List<TemplateBO> lstTemplates = new List<TemplateBO>();
        public List<TVMesh> lstUnits = new List<TVMesh>();

        public UnitHandler()
        {
        }

        /// <summary>
        /// Reads every unit template of the mod file and loads its mesh from Models\Units. Adds
        /// to the existing list without clearing it.
        /// </summary>
        public void LoadTemplates(string GamePath, string ModFile, Core Core, MaterialHandler MaterialHandler)
        {
            XmlNodeList xmlNodeList;
            XmlDocument XMLDocument = new XmlDocument();
            XMLDocument.XmlResolver = null;
            XMLDocument.Load(GamePath + "\\Mods\\" + ModFile);

            xmlNodeList = XMLDocument.DocumentElement.SelectNodes("/op3Dmodfile/units/unit");

            // A missing attribute gives a NullReferenceException.
            foreach (XmlNode Node in xmlNodeList)
            {
                TemplateBO Template = new TemplateBO();
                Template.Name = Node.Attributes["name"].Value;
                Template.Mesh = Helper.CreateNewMesh(GamePath + "\\Models\\Units", Node.Attributes["model"].Value, Core.Scene, MaterialHandler);

                lstTemplates.Add(Template);
            }
        }

        /// <summary>
        /// Places a copy of the named template for each of the map's start units, at its grid
        /// position turned into world units with the map's height. Units leave the paths open.
        /// LoadTemplates must have run first.
        /// </summary>
        public void LoadStartStructures(string GamePath, MapBO Map, Core Core, MaterialHandler MaterialHandler, AIHandler AIHandler, GameSettingsBO GameSettings)
        {
            for (int unitCounter = 0; unitCounter < Map.lstStartUnits.Count; unitCounter++)
            {
                TemplateBO Template = GetTemplateByName(Map.lstStartUnits[unitCounter].Name);
                TV_3DVECTOR Position = Helper.ConvertGridPositionToPosition(Map.lstStartUnits[unitCounter].Position, false);

                lstUnits.Add(Helper.DuplicateMesh(Template.Mesh, Position, MaterialHandler, GameSettings.UnitShadows));
            }
        }

        /// <summary>
        /// Returns the first template with the given name, or null when none has it.
        /// </summary>
        private TemplateBO GetTemplateByName(string Name)
        {
            for (int templateCounter = 0; templateCounter < lstTemplates.Count; templateCounter++)
            {
                if (lstTemplates[templateCounter].Name == Name)
                {
                    return lstTemplates[templateCounter];
                }
            }
            return null;
        }

        /// <summary>
        /// Called every in-game frame; units do not move yet.
        /// </summary>
        public void Update()
        {
        }

        public void Render()
        {
            for (int unitCounter = 0; unitCounter < lstUnits.Count; unitCounter++)
            {
                lstUnits[unitCounter].Render();
            }
        }
    }
}
