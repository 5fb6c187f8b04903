using System.Collections.Generic;

namespace Game.BO
{
    public class CheckboxBO : InterfaceComponentBO
    {
        bool _Selected;
        string _Text;
        /// <summary>
        /// Group number shared by checkboxes that belong together; the handling of a group lives
        /// outside this class.
        /// </summary>
        int _Group;
        /// <summary>
        /// The property names keep this spelling, so any lookup or binding by name must use it
        /// exactly.
        /// </summary>
        string _UnchekcedTextureName;
        string _ChekcedTextureName;

        /// <summary>
        /// Events attached to this checkbox, filled by callers.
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
        public string ChekcedTextureName
        {
            get { return _ChekcedTextureName; }
            set { _ChekcedTextureName = value; }
        }
        public string UnchekcedTextureName
        {
            get { return _UnchekcedTextureName; }
            set { _UnchekcedTextureName = value; }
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
