/*
 * Holds the state of one radio button as filled by InterfaceHandler.LoadInterfaceRadioButton:
 * label text, checked and unchecked texture names with four characters dropped, a selected flag, a
 * value string and a group number. InterfaceHandler.GetRadioButtonGroupByID gathers every radio
 * button that shares a Group.
 */
using System;
using System.Collections.Generic;
using MTV3D65;


namespace Game.BO
{
    public class RadioButtonBO : InterfaceComponentBO
    {
        private Boolean _Selected;
        /// <summary>
        /// Stays 0 unless a selection element sets it, so every radio button loaded without one
        /// falls into group 0.
        /// </summary>
        private int _Group;
        private String _Text;
        private String _Value;
        private String _UncheckedTextureName;
        private String _CheckedTextureName;

        public List<EventBO> lstEvents = new List<EventBO>();

        public RadioButtonBO()
        {
        }

        public String Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public int Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        public String CheckedTextureName
        {
            get { return _CheckedTextureName; }
            set { _CheckedTextureName = value; }
        }

        public String UncheckedTextureName
        {
            get { return _UncheckedTextureName; }
            set { _UncheckedTextureName = value; }
        }

        public String Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public Boolean Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }
    }
}
