/*
 * Keeps unit groups as a list of UnitGroupBO, each holding integer IDs, and edits them by list
 * index. Every method indexes _GroupList directly, so an out-of-range group number throws
 * ArgumentOutOfRangeException. SelectedGroupNr starts at 0 and is never checked against the list.
 */
using System.Collections.Generic;

using MTV3D65;

using Game.Handlers;
using Game.General;
using Game.BO;

namespace Game.Handlers
{
    public class UnitGroupHandler
    {
        private int _SelectedGroupNr;
        private List<UnitGroupBO> _GroupList = new List<UnitGroupBO>(); 

        public UnitGroupHandler()
        {
            _SelectedGroupNr = 0;
        }

        public int SelectedGroupNr
        {
            get { return _SelectedGroupNr; }
            set { _SelectedGroupNr = value; }
        }

        public List<UnitGroupBO> lstGroupList
        {
            get { return _GroupList; }
            set { _GroupList = value; }
        }

        /// <summary>
        /// Appends a new group holding A's IDs followed by B's. Both source groups stay, and an ID
        /// present in both appears twice.
        /// </summary>
        public void MergeGroupsToNew(int GroupA, int GroupB)
        {
            UnitGroupBO NewGroup = new UnitGroupBO();

            for (int i = 0; i < _GroupList[GroupA].lstGroupIDs.Count; i++)
            {
                NewGroup.lstGroupIDs.Add(_GroupList[GroupA].lstGroupIDs[i]);
            }

            for (int i = 0; i < _GroupList[GroupB].lstGroupIDs.Count; i++)
            {
                NewGroup.lstGroupIDs.Add(_GroupList[GroupB].lstGroupIDs[i]);
            }

            _GroupList.Add(NewGroup);
        }

        /// <summary>
        /// Copies A's IDs onto the end of B and leaves A unchanged; duplicates are not filtered.
        /// </summary>
        public void AddGroupToGroup(int GroupA, int GroupB)
        {
            for (int i = 0; i < _GroupList[GroupA].lstGroupIDs.Count; i++)
            {
                _GroupList[GroupB].lstGroupIDs.Add(_GroupList[GroupA].lstGroupIDs[i]);
            }
        }

        public void AddToGroup(int GroupNr, int ID)
        {
            _GroupList[GroupNr].lstGroupIDs.Add(ID);
        }

        /// <summary>
        /// List.Remove drops only the first matching ID and does nothing if the ID is absent.
        /// </summary>
        public void RemoveFromGroup(int GroupNr, int ID)
        {
            _GroupList[GroupNr].lstGroupIDs.Remove(ID);
        }

        /// <summary>
        /// Removing a group shifts every later group down one index, so stored numbers above
        /// GroupNr, SelectedGroupNr included, may then point to a different group.
        /// </summary>
        public void RemoveGroup(int GroupNr)
        {
            _GroupList.Remove(_GroupList[GroupNr]);
        }
    }
}
