/*
 * Holds a text box's current Text beside OriginalText and a TextIsWrapped flag.
 * InterfaceHandler.LoadInterfaceTextBox sets both texts from the same attribute, so they start out
 * equal.
 */
using System;
using MTV3D65;

namespace Game.BO
{
    public class TextBoxBO : InterfaceComponentBO
    {
        private String _OriginalText;
        private String _Text;     

        private Boolean _TextIsWrapped;


        public TextBoxBO()
        {
            
        }

        public String OriginalText
        {
            get { return _OriginalText; }
            set { _OriginalText = value; }
        }
        public String Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public Boolean TextIsWrapped
        {
            get { return _TextIsWrapped; }
            set { _TextIsWrapped = value; }
        }
    }
}
