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
            _SceneryLight = CreateLight(new TV_3DVECTOR(1f, -1f, 1f), AmbientColor, DiffuseColor, SpecularColor, "SceneryLight", true);
        }

        /// <summary>
        /// Creates the map's light from its light parameters; it stays off until
        /// SwitchToIngameLights.
        /// </summary>
        public void LoadIngameLights(MapBO Map)
        {
            _IngameLight = CreateLight(Map.LightParameters.Direction, Map.LightParameters.AmbientColor, Map.LightParameters.DiffuseColor, Map.LightParameters.SpecularColor, "IngameLight", false);
        }

        private int CreateLight(TV_3DVECTOR Direction, TV_COLOR AmbientColor, TV_COLOR DiffuseColor, TV_COLOR SpecularColor, string Name, bool Enable)
        {
            int Light = _LightEngine.CreateDirectionalLight(Direction, DiffuseColor.r, DiffuseColor.g, DiffuseColor.b, Name);
            _LightEngine.SetLightAmbientColor(Light, AmbientColor.r, AmbientColor.g, AmbientColor.b);
            _LightEngine.SetLightSpecularColor(Light, SpecularColor.r, SpecularColor.g, SpecularColor.b);
            _LightEngine.EnableLight(Light, Enable);
            return Light;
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
