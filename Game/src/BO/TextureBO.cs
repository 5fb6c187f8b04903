/*
 * Pairs a name with an integer ID. The parameterless constructor leaves the name null and the ID
 * 0, while the other constructor sets both.
 */
namespace Game.BO
{
    public class TextureBO
    {
        private string _Name;
        private int _TextureID;

        public TextureBO()
        {
        }

        public TextureBO(string Name, int TextureID)
        {
            _Name = Name;
            _TextureID = TextureID;
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int TextureID
        {
            get { return _TextureID; }
            set { _TextureID = value; }
        }
    }
}
