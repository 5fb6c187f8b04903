/*
 * Holds the landscape material of a map as four colours and one specular power; every property
 * stores and returns its value unchanged, with no range check.
 */
using MTV3D65;

namespace Game.BO
{
    /// <summary>
    /// Landscape material settings of a map: its colours and specular power.
    /// </summary>
    public class MaterialParametersBO
    {
        private TV_COLOR _AmbientColor;
        private TV_COLOR _DiffuseColor;
        private TV_COLOR _SpecularColor;
        /// <summary>
        /// Any float is accepted; this class puts no limit on the specular power.
        /// </summary>
        private float _Power;
        private TV_COLOR _EmissiveColor;

        public MaterialParametersBO()
        {
        }

        public TV_COLOR AmbientColor
        {
            get { return _AmbientColor; }
            set { _AmbientColor = value; }
        }

        public TV_COLOR DiffuseColor
        {
            get { return _DiffuseColor; }
            set { _DiffuseColor = value; }
        }

        public TV_COLOR SpecularColor
        {
            get { return _SpecularColor; }
            set { _SpecularColor = value; }
        }

        public float Power
        {
            get { return _Power; }
            set { _Power = value; }
        }

        public TV_COLOR EmissiveColor
        {
            get { return _EmissiveColor; }
            set { _EmissiveColor = value; }
        }
    }
}
