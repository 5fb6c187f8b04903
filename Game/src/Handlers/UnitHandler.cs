using Game.BO;

namespace Game.Handlers
{
    /// <summary>
    /// Holds the unit templates from the mod file and the units placed on the map.
    /// </summary>
    public class UnitHandler : TemplateHandler
    {
        public UnitHandler() : base("/op3Dmodfile/units/unit", "\\Models\\Units")
        {
        }

        /// <summary>
        /// Places the map's start units; units leave the paths open.
        /// </summary>
        public void LoadStartUnits(string GamePath, MapBO Map, Core Core, MaterialHandler MaterialHandler, AIHandler AIHandler, GameSettingsBO GameSettings)
        {
            for (int unitCounter = 0; unitCounter < Map.lstStartUnits.Count; unitCounter++)
            {
                PlaceObject(Map.lstStartUnits[unitCounter], MaterialHandler, GameSettings.UnitShadows);
            }
        }
    }
}
