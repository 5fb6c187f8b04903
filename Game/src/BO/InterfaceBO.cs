/*
 * Holds an interface's ID, name, visibility and a loosely typed list of components, plus a
 * separate holder for game-state flags. Both lookup methods scan lstComponents from the start,
 * cast each entry to InterfaceComponentBO, and stop at the first entry whose ID matches.
 */
using System;
using System.Collections.Generic;
using MTV3D65;
using Game.Base;

namespace Game.BO
{
    public class InterfaceBO
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private bool _Visible;
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        /// <summary>
        /// This is typed as Object, yet both lookups cast every entry they reach to
        /// InterfaceComponentBO, so an entry of any other type throws InvalidCastException once a
        /// scan gets to it.
        /// </summary>
        public List<Object> lstComponents = new List<Object>();

        public InterfaceBO()
        {
        }

        public InterfaceComponentBO GetComponentParent(string ID)
        {
            //Iterate through components
            for (int I = 0; I < lstComponents.Count; I++)
            {
                //If component
                InterfaceComponentBO cInterfaceComponentBO = (InterfaceComponentBO)lstComponents[I];
                // String == compares ordinally and is case-sensitive, and the first match wins
                // when IDs repeat.
                if (cInterfaceComponentBO.ID == ID)
                {
                    return cInterfaceComponentBO;
                }
            }
            // Null is returned both for an empty list and for an ID that matches nothing.
            return null;
        }

        public bool GetComponentParentVisibility(string ID)
        {
            //Iterate through components
            for (int I = 0; I < lstComponents.Count; I++)
            {
                //If component
                InterfaceComponentBO cInterfaceComponentBO = (InterfaceComponentBO)lstComponents[I];
                if (cInterfaceComponentBO.ID == ID)
                {
                    return cInterfaceComponentBO.Visible;
                }
            }
            // Unlike GetComponentParent, a missing ID yields true, so an absent or unknown parent
            // counts as visible.
            return true;
        }
    }

    /// <summary>
    /// Three independent flags that all start false; nothing here keeps them consistent with one
    /// another.
    /// </summary>
    public class GameStateBO
    {
        private bool _GameIsRunning;
        public bool GameIsRunning
        {
            get { return _GameIsRunning; }
            set { _GameIsRunning = value; }
        }

        private bool _GamePaused;
        public bool GamePaused
        {
            get { return _GamePaused; }
            set { _GamePaused = value; }
        }

        private bool _ShowMainMenu;
        public bool ShowMainMenu
        {
            get { return _ShowMainMenu; }
            set { _ShowMainMenu = value; }
        }
    }
}
