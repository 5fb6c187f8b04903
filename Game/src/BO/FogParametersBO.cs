using MTV3D65;

namespace Game.BO
{
    /// <summary>
    /// Fog settings of a map: on or off, start and end distance, density and colour.
    /// </summary>
    public class FogParametersBO
    {
        private bool _Enable;
        private float _StartFog;
        private float _EndFog;
        private float _Density;
        private TV_COLOR _Color;

        public FogParametersBO()
        {
        }

        public bool Enable
        {
            get { return _Enable; }
            set { _Enable = value; }
        }

        public float StartFog
        {
            get { return _StartFog; }
            set { _StartFog = value; }
        }

        public float EndFog
        {
            get { return _EndFog; }
            set { _EndFog = value; }
        }

        public float Density
        {
            get { return _Density; }
            set { _Density = value; }
        }

        /// <summary>
        /// Also used as the scene's background colour while the map is shown.
        /// </summary>
        public TV_COLOR Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
    }
}
