namespace Game.BO
{
    /// <summary>
    /// Texture IDs of the menu scenery's planet and moon.
    /// </summary>
    public class TextureCollection_Scenery
    {
        private int _Planet;
        private int _Moon;

        public TextureCollection_Scenery()
        {

        }

        public int Planet
        {
            get { return _Planet; }
            set { _Planet = value; }
        }

        public int Moon
        {
            get { return _Moon; }
            set { _Moon = value; }
        }
    }
}
