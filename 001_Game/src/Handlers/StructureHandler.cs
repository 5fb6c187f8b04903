using System.Collections.Generic;
using System.Xml;

using MTV3D65;

using Game.BO;
using Game.General;

namespace Game.Handlers
{
    /// <summary>
    /// Holds the structure templates from the mod file and the structures placed on the map.
    /// </summary>
    public class StructureHandler
    {
        public List<TemplateBO> lstTemplates = new List<TemplateBO>();
        public List<TVMesh> lstStructures = new List<TVMesh>();

        public StructureHandler()
        {
        }

        /// <summary>
        /// Reads every structure template of the mod file and loads its mesh from
        /// Models\Structures. Adds to the existing list without clearing it.
        /// </summary>
        public void LoadTemplates(string GamePath, string ModFile, Core Core, MaterialHandler MaterialHandler)
        {
            XmlNodeList xmlNodeList;
            XmlDocument XMLDocument = new XmlDocument();
            XMLDocument.XmlResolver = null;
            XMLDocument.Load(GamePath + "\\Mods\\" + ModFile);

            xmlNodeList = XMLDocument.DocumentElement.SelectNodes("/op3Dmodfile/structures/structure");

            // A missing attribute gives a NullReferenceException and a non-numeric size a
            // FormatException.
            foreach (XmlNode Node in xmlNodeList)
            {
                TemplateBO Template = new TemplateBO();
                Template.Name = Node.Attributes["name"].Value;
                // Size in grid cells along x and z.
                Template.Size = new TV_2DVECTOR(int.Parse(Node.Attributes["sizex"].Value), int.Parse(Node.Attributes["sizez"].Value));
                Template.Mesh = Helper.CreateNewMesh(GamePath + "\\Models\\Structures", Node.Attributes["model"].Value, Core.Scene, MaterialHandler);

                lstTemplates.Add(Template);
            }
        }

        /// <summary>
        /// Places a copy of the named template for each of the map's start structures, at its grid
        /// position turned into world units with the map's height, and makes the cells it covers
        /// inaccessible to paths. LoadTemplates must have run first.
        /// </summary>
        public void LoadStartStructures(string GamePath, MapBO Map, Core Core, MaterialHandler MaterialHandler, AIHandler AIHandler, GameSettingsBO GameSettings)
        {
            for (int structureCounter = 0; structureCounter < Map.lstStartStructures.Count; structureCounter++)
            {
                TemplateBO Template = GetTemplateByName(Map.lstStartStructures[structureCounter].Name);
                TV_3DVECTOR Position = Helper.ConvertGridPositionToPosition(Map.lstStartStructures[structureCounter].Position, false);

                lstStructures.Add(Helper.DuplicateMesh(Template.Mesh, Position, MaterialHandler, GameSettings.StructureShadows));
                AIHandler.MakeInaccessible(Position, Template.Size);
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
        /// Called every in-game frame; structures do not change yet.
        /// </summary>
        public void Update()
        {
        }

        public void Render()
        {
            for (int structureCounter = 0; structureCounter < lstStructures.Count; structureCounter++)
            {
                lstStructures[structureCounter].Render();
            }
        }
    }
}
