/*
 * Holds the settings of one font as plain properties with no logic. The three-argument constructor
 * sets ID, Size and Bold only, leaving Name null and Corr at 0. The empty constructor leaves every
 * field at its default until the properties are set.
 */
namespace Game.BO
{
    public class FontBO
    {
        private int _ID;
        private string _Name;
        private int _Size;
        private bool _Bold;
        private float _Corr;


        public FontBO(int id, int size, bool bold)
        {
 
            this._ID = id;
            this._Size = size;
            this._Bold = bold;
        }

        public FontBO()
        {

        }


        #region Properties

        public float Corr
        {
            get { return _Corr; }
            set { _Corr = value; }
        }

        public int ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }

        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        public int Size
        {
            get { return this._Size; }
            set { this._Size= value; }
        }

        public bool Bold
        {
            get { return this._Bold; }
            set { this._Bold = value; }
        }
        #endregion
    }
}
