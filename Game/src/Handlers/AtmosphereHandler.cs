using MTV3D65;

using Game.BO;

namespace Game.Handlers
{
    /// <summary>
    /// Owns the atmosphere: the menu's sky sphere and the map's fog.
    /// </summary>
    public class AtmosphereHandler
    {
        private TVAtmosphere _Atmosphere;

        public AtmosphereHandler()
        {
            _Atmosphere = new TVAtmosphere();
        }

        /// <summary>
        /// Gives the sky sphere its texture and turns it on.
        /// </summary>
        public void CreateSkySphere(int Texture)
        {
            _Atmosphere.SkySphere_SetTexture(Texture);
            _Atmosphere.SkySphere_Enable(true);
        }

        /// <summary>
        /// Turns fog on or off as the map says and sets its distances, density and colour.
        /// </summary>
        public void LoadFog(MapBO Map)
        {
            _Atmosphere.Fog_Enable(Map.FogParameters.Enable);
            _Atmosphere.Fog_SetParameters(Map.FogParameters.StartFog, Map.FogParameters.EndFog, Map.FogParameters.Density);
            _Atmosphere.Fog_SetColor(Map.FogParameters.Color.r, Map.FogParameters.Color.g, Map.FogParameters.Color.b);
        }

        /// <summary>
        /// Turns fog off.
        /// </summary>
        public void DisableFog()
        {
            _Atmosphere.Fog_Enable(false);
        }

        public TVAtmosphere Atmosphere
        {
            get { return _Atmosphere; }
        }
    }
}
