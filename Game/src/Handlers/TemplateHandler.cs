using System.Collections.Generic;
using System.Xml;

using MTV3D65;

using Game.BO;
using Game.General;

namespace Game.Handlers
{
    /// <summary>
    /// Shared part of StructureHandler and UnitHandler: the templates of one kind from the mod
    /// file and the copies of them placed on the map.
    /// </summary>
    public abstract class TemplateHandler
    {
        public List<TemplateBO> lstTemplates = new List<TemplateBO>();
        public List<TVMesh> lstObjects = new List<TVMesh>();

        private string _TemplateNodes;
        private string _ModelFolder;

        /// <summary>
        /// TemplateNodes is the mod file's path to the template elements, ModelFolder the folder
        /// below the game path that holds their models.
        /// </summary>
        protected TemplateHandler(string TemplateNodes, string ModelFolder)
        {
            _TemplateNodes = TemplateNodes;
            _ModelFolder = ModelFolder;
        }

        /// <summary>
        /// Reads every template of the mod file, with its size in grid cells along x and z, and
        /// loads its mesh. Adds to the existing list without clearing it.
        /// </summary>
        public void LoadTemplates(string GamePath, string ModFile, Core Core, MaterialHandler MaterialHandler)
        {
            XmlNodeList xmlNodeList;
            XmlDocument XMLDocument = new XmlDocument();
            XMLDocument.XmlResolver = null;
            XMLDocument.Load(GamePath + "\\Mods\\" + ModFile);

            xmlNodeList = XMLDocument.DocumentElement.SelectNodes(_TemplateNodes);

            // A missing attribute gives a NullReferenceException and a non-numeric size a
            // FormatException.
            foreach (XmlNode Node in xmlNodeList)
            {
                TemplateBO Template = new TemplateBO();
                Template.Name = Node.Attributes["name"].Value;
                Template.Size = new TV_2DVECTOR(int.Parse(Node.Attributes["sizex"].Value), int.Parse(Node.Attributes["sizez"].Value));
                Template.Mesh = Helper.CreateNewMesh(GamePath + _ModelFolder, Node.Attributes["model"].Value, Core.Scene, MaterialHandler);

                lstTemplates.Add(Template);
            }
        }

        /// <summary>
        /// Places a copy of the named template at the object's grid position turned into world
        /// units with the map's height, and returns the template. LoadTemplates must have run
        /// first.
        /// </summary>
        protected TemplateBO PlaceObject(MapObjectBO MapObject, MaterialHandler MaterialHandler, bool ShowShadows)
        {
            TemplateBO Template = GetTemplateByName(MapObject.Name);
            TV_3DVECTOR Position = Helper.ConvertGridPositionToPosition(MapObject.Position, false);

            lstObjects.Add(Helper.DuplicateMesh(Template.Mesh, Position, MaterialHandler, ShowShadows));
            return Template;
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
        /// Called every in-game frame; placed objects do not change yet.
        /// </summary>
        public void Update()
        {
        }

        public void Render()
        {
            for (int objectCounter = 0; objectCounter < lstObjects.Count; objectCounter++)
            {
                lstObjects[objectCounter].Render();
            }
        }
    }
}
