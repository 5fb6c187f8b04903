/*
 * Describes one tutorial entry as read by TutorialHandler.Load: a display name, a file name and a
 * number, taken from the XML attributes name, filename and nr.
 */
namespace Game.BO
{
    public class TutorialBO
    {
        private string _TutorialName;
        private string _FileName;
        private int _Nr;

        public TutorialBO()
        {
        }

        public string TutorialName
        {
            get { return _TutorialName; }
            set { _TutorialName = value; }
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public int Nr
        {
            get { return _Nr; }
            set { _Nr = value; }
        }
    }
}
