/*
 * Holds the state of an interface checkbox on top of InterfaceComponentBO: a selected flag,
 * caption text, a group number, and the texture names for its checked and unchecked looks.
 */
using System.Collections.Generic;

namespace Game.BO
{
    public class CheckboxBO : InterfaceComponentBO
    {
        bool _Selected;
        string _Text;
        int _Group;
        string _UncheckedTextureName;
        string _CheckedTextureName;

        /// <summary>
        /// Public field that starts as an empty list, not null, so callers can add events to it
        /// right away.
        /// </summary>
        public List<EventBO> lstEvents = new List<EventBO>();


        public CheckboxBO()
        {
        }
        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }
        public string CheckedTextureName
        {
            get { return _CheckedTextureName; }
            set { _CheckedTextureName = value; }
        }
        public string UncheckedTextureName
        {
            get { return _UncheckedTextureName; }
            set { _UncheckedTextureName = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }
    }
}
