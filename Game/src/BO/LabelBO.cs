/*
 * Label state on top of InterfaceComponentBO, with two text values, OriginalText and Text, that
 * are set and read separately.
 */
namespace Game.BO
{
    public class LabelBO : InterfaceComponentBO 
    {
        string _OriginalText;
        string _Text;

        public LabelBO()
        {
        }
        public string OriginalText
        {
            get { return _OriginalText; }
            set { _OriginalText = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

    }
}
