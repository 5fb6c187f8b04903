/*
 * Stores integer texture IDs for the current map's landscape: one base texture plus two splatting
 * layers, each with an alpha map. The properties only store and return the IDs; every field is 0
 * until set, and nothing here checks that an ID refers to a loaded texture.
 */
namespace Game.BO
{
    /// <summary>
    /// Texture IDs of the current map's landscape: the base texture and two splatting layers with
    /// their alpha maps.
    /// </summary>
    public class TextureCollection_Landscape
    {
        private int _LandscapeTextureBase;
        private int _LandscapeTextureSplatt1;
        private int _LandscapeAlphamap1;
        private int _LandscapeTextureSplatt2;
        private int _LandscapeAlphamap2;

        public TextureCollection_Landscape()
        {

        }

        public int LandscapeTextureBase
        {
            get { return _LandscapeTextureBase; }
            set { _LandscapeTextureBase = value; }
        }

        public int LandscapeTextureSplatt1
        {
            get { return _LandscapeTextureSplatt1; }
            set { _LandscapeTextureSplatt1 = value; }
        }

        public int LandscapeAlphamap1
        {
            get { return _LandscapeAlphamap1; }
            set { _LandscapeAlphamap1 = value; }
        }

        public int LandscapeTextureSplatt2
        {
            get { return _LandscapeTextureSplatt2; }
            set { _LandscapeTextureSplatt2 = value; }
        }

        public int LandscapeAlphamap2
        {
            get { return _LandscapeAlphamap2; }
            set { _LandscapeAlphamap2 = value; }
        }
    }
}
