namespace Game.BO
{
    /// <summary>
    /// Holds the material ID shared by the menu scenery meshes.
    /// </summary>
    public class MaterialCollection_Scenery
    {
        private int _PlanetMaterial;

        public MaterialCollection_Scenery()
        {

        }

        public int PlanetMaterial
        {
            get { return _PlanetMaterial; }
            set { _PlanetMaterial = value; }
        }
    }
}
