using Game.BO;
using Game.General;

namespace Game.Handlers
{
    /// <summary>
    /// Holds the structure templates from the mod file and the structures placed on the map.
    /// </summary>
    public class StructureHandler : TemplateHandler
    {
        public StructureHandler() : base("/op3Dmodfile/structures/structure", "\\Models\\Structures")
        {
        }

        /// <summary>
        /// Places the map's start structures and makes the cells each one covers inaccessible to
        /// paths.
        /// </summary>
        public void LoadStartStructures(string GamePath, MapBO Map, Core Core, MaterialHandler MaterialHandler, AIHandler AIHandler, GameSettingsBO GameSettings)
        {
            for (int structureCounter = 0; structureCounter < Map.lstStartStructures.Count; structureCounter++)
            {
                TemplateBO Template = PlaceObject(Map.lstStartStructures[structureCounter], MaterialHandler, GameSettings.StructureShadows);
                AIHandler.MakeInaccessible(Helper.ConvertGridPositionToPosition(Map.lstStartStructures[structureCounter].Position, false), Template.Size);
            }
        }
    }
}
