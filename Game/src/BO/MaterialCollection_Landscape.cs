/*
 * Holds one integer, LandscapeMaterial, with a plain getter and setter and no other behaviour.
 */
using MTV3D65;

namespace Game.BO
{
    public class MaterialCollection_Landscape
    {
        private int _LandscapeMaterial;

        public MaterialCollection_Landscape()
        {

        }

        public int LandscapeMaterial
        {
            get { return _LandscapeMaterial; }
            set { _LandscapeMaterial = value; }
        }
    }
}
