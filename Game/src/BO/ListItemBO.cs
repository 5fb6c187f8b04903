/*
 * A list entry that holds display text, an optional value string, a selection flag and a public
 * EventBO list that starts empty. The constructors that take no value set Value to an empty string
 * rather than null, so reading Value never gives null unless it is passed in or set.
 */
using System.Collections.Generic;

namespace Game.BO
{
    public class ListItemBO
    {
        private string _Text;
        private string _Value;
        private bool _Selected;
        public List<EventBO> lstEvents = new List<EventBO>();


        public ListItemBO(string Text)
        {
            _Text = Text;
            _Value = "";
            _Selected = false;
        }

        public ListItemBO(string Text, bool Selected)
        {
            _Text = Text;
            _Value = "";
            _Selected = Selected;
        }

        /// <summary>
        /// Selected is not assigned here, so it keeps the bool default of false, just as in the
        /// one-argument constructor.
        /// </summary>
        public ListItemBO(string Text, string Value)
        {
            _Text = Text;
            _Value = Value;
        }

        public ListItemBO(string Text, string Value, bool Selected)
        {
            _Text = Text;
            _Value = Value;
            _Selected = Selected;
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }
    }
}
