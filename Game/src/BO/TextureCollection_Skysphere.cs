namespace Game.BO
{
    /// <summary>
    /// Named sky sphere texture, held as an integer texture ID.
    /// </summary>
    public class TextureCollection_Skysphere
    {
        private string _Name;
        private int _Skysphere;

        /// <summary>
        /// The texture ID starts at 0 until set.
        /// </summary>
        public TextureCollection_Skysphere(string CollectionName)
        {
            _Name = CollectionName;
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int Skysphere
        {
            get { return _Skysphere; }
            set { _Skysphere = value; }
        }
    }
}
