/*
 * Holds a unit group's integer IDs. The list starts empty, and the setter can replace it as a
 * whole.
 */
using System.Collections.Generic;

namespace Game.BO
{
    public class UnitGroupBO
    {
        private List<int> _lstGroupIDs = new List<int>();

        public UnitGroupBO()
        {

        }
        public List<int> lstGroupIDs
        {
            get { return _lstGroupIDs; }
            set { _lstGroupIDs = value; }
        }
    }

}
