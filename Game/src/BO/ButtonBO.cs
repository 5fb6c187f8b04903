/*
 * Holds a button's current and original text for an interface component, plus a public EventBO
 * list that starts empty. Both texts stay null until they are set.
 */
using System.Collections.Generic;

namespace Game.BO
{
    public class ButtonBO:InterfaceComponentBO
    {
        private string _OriginalText;
        private string _Text;
        public List<EventBO> lstEvents = new List<EventBO>();

        public ButtonBO()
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
