using MTV3D65;

using Game.BO;

namespace Game.Handlers
{
    /// <summary>
    /// Owns the menu's directional light and the map's directional light; one of them is on at a
    /// time.
    /// </summary>
    public class LightHandler
    {
        private TVLightEngine _LightEngine;
        private int _SceneryLight;
        private int _IngameLight;

        public LightHandler()
        {
            _LightEngine = new TVLightEngine();
        }

        /// <summary>
        /// Creates the menu light, shining from above and behind the camera onto the scenery, and
        /// turns it on.
        /// </summary>
        public void LoadSceneryLights(TV_COLOR AmbientColor, TV_COLOR DiffuseColor, TV_COLOR SpecularColor)
        {
            _SceneryLight = _LightEngine.CreateDirectionalLight(new TV_3DVECTOR(1f, -1f, 1f), DiffuseColor.r, DiffuseColor.g, DiffuseColor.b, "SceneryLight");
            _LightEngine.SetLightAmbientColor(_SceneryLight, AmbientColor.r, AmbientColor.g, AmbientColor.b);
            _LightEngine.SetLightSpecularColor(_SceneryLight, SpecularColor.r, SpecularColor.g, SpecularColor.b);
            _LightEngine.EnableLight(_SceneryLight, true);
        }

        /// <summary>
        /// Creates the map's light from its light parameters; it stays off until
        /// SwitchToIngameLights.
        /// </summary>
        public void LoadIngameLights(MapBO Map)
        {
            _IngameLight = _LightEngine.CreateDirectionalLight(Map.LightParameters.Direction, Map.LightParameters.DiffuseColor.r, Map.LightParameters.DiffuseColor.g, Map.LightParameters.DiffuseColor.b, "IngameLight");
            _LightEngine.SetLightAmbientColor(_IngameLight, Map.LightParameters.AmbientColor.r, Map.LightParameters.AmbientColor.g, Map.LightParameters.AmbientColor.b);
            _LightEngine.SetLightSpecularColor(_IngameLight, Map.LightParameters.SpecularColor.r, Map.LightParameters.SpecularColor.g, Map.LightParameters.SpecularColor.b);
            _LightEngine.EnableLight(_IngameLight, false);
        }

        /// <summary>
        /// Turns the menu light off and the map's light on.
        /// </summary>
        public void SwitchToIngameLights()
        {
            _LightEngine.EnableLight(_SceneryLight, false);
            _LightEngine.EnableLight(_IngameLight, true);
        }
    }
}
