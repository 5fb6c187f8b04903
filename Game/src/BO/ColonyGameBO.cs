/*
 * Plain data holder for one colony game entry. ColonyGamesHandler.Load fills its display name,
 * file name and number from the mod file.
 */
namespace Game.BO
{
    public class ColonyGameBO
    {
        private string _ColonyGameName;
        private string _FileName;
        private int _Nr;

        public ColonyGameBO()
        {
        }
        public string ColonyGameName
        {
            get { return _ColonyGameName; }
            set { _ColonyGameName = value; }
        }
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        /// <summary>
        /// Load sets this with int.Parse, and AddColonyGamesToInterface sends it to the interface
        /// as text.
        /// </summary>
        public int Nr
        {
            get { return _Nr; }
            set { _Nr = value; }
        }
    }
}
