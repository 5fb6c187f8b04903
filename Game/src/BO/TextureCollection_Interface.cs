/*
 * Named list of interface textures with a lookup from a texture name to its TextureID.
 */
using System.Collections.Generic;

namespace Game.BO
{
    public class TextureCollection_Interface
    {
        string _Name;
        public List<TextureBO> lstInterfaceTextures = new List<TextureBO>();

        public TextureCollection_Interface(string CollectionName)
        {
            _Name = CollectionName;
        }
        /// <summary>
        /// Scans the list in order and returns the TextureID of the first exact, case-sensitive
        /// match, so with duplicate names the earlier entry wins. A name that matches nothing
        /// returns 0, which callers cannot tell apart from a real ID of 0.
        /// </summary>
        public int GetTextureByName(string Name)
        {
            for (int Texture = 0; Texture < lstInterfaceTextures.Count; Texture++)
            {
                if (lstInterfaceTextures[Texture].Name == Name)
                {
                    return lstInterfaceTextures[Texture].TextureID;
                }
            }
            return 0;
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}
