using System.Collections.Generic;

namespace Game.BO
{
    /// <summary>
    /// Interface list with its items, its selection mode and the events it triggers.
    /// </summary>
    public class ListBO : InterfaceComponentBO
    {
        private bool _MultiSelect;
        public List<ListItemBO> lstItems = new List<ListItemBO>();
        public List<EventBO> lstEvents = new List<EventBO>();

        public ListBO()
        {
        }

        /// <summary>
        /// Value of the first selected item, or "" when nothing is selected.
        /// </summary>
        public string GetSelectedValue()
        {
            for (int itemCounter = 0; itemCounter < lstItems.Count; itemCounter++)
            {
                if (lstItems[itemCounter].Selected)
                {
                    return lstItems[itemCounter].Value;
                }
            }
            return "";
        }

        public bool MultiSelect
        {
            get { return _MultiSelect; }
            set { _MultiSelect = value; }
        }
    }
}
