/*
 * Holds a map's in-game light settings: one direction vector for the directional light and its
 * ambient, diffuse and specular colours. Each property stores and returns its value unchanged with
 * no checks, and a field never set keeps its default value.
 */
using MTV3D65;

namespace Game.BO
{
    /// <summary>
    /// In-game light settings of a map: the direction of the directional light and its colours.
    /// </summary>
    public class LightParametersBO
    {
        private TV_3DVECTOR _Direction;
        private TV_COLOR _AmbientColor;
        private TV_COLOR _DiffuseColor;
        private TV_COLOR _SpecularColor;

        public LightParametersBO()
        {
        }

        public TV_3DVECTOR Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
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
    }
}
