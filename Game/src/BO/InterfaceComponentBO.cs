/*
 * Plain data holder for the settings every GIS control shares; each property reads and writes its
 * private field with no checks. InterfaceHandler.LoadInterfaceComponentBase fills these from a
 * control element before the type-specific loader runs, and subclasses such as ListBO add their
 * own data. A setting the script leaves out keeps its C# default (null, false or 0) unless the
 * loader supplies one.
 */
using MTV3D65;

namespace Game.BO
{
    /// <summary>
    /// Base of every interface control: identity, styles, visibility, placement, size, border and
    /// background as read from a GIS script.
    /// </summary>
    public class InterfaceComponentBO
    {
        /// <summary>
        /// Taken from the required id attribute; the InterfaceHandler lookups compare it with ==,
        /// so IDs are case-sensitive and need not be unique across types or interfaces.
        /// </summary>
        private string _ID;
        /// <summary>
        /// "0" or empty means the component is placed against the whole screen.
        /// </summary>
        private string _ParentPanelID;
        /// <summary>
        /// Name of a StyleBO; nothing checks at load time that such a style exists, and
        /// GetStyleByName returns null for an unknown name.
        /// </summary>
        private string _Style;
        /// <summary>
        /// Buttons, labels, images and lists copy Style here when hoverstyle is absent; the other
        /// controls must give it.
        /// </summary>
        private string _StyleHover;
        /// <summary>
        /// The loader sets true when the visible attribute is missing, although an object built
        /// with the constructor alone starts false.
        /// </summary>
        private bool _Visible;
        private TV_2DVECTOR _Position;
        /// <summary>
        /// Align attribute of the position element, "left" when that attribute is absent, and null
        /// when there is no position element at all.
        /// </summary>
        private string _Alignment;
        /// <summary>
        /// This and VerticalAlignment stay null when the control has no alignment element.
        /// </summary>
        private string _HorizontalAlignment;
        private string _VerticalAlignment;
        /// <summary>
        /// The four margins, like the four paddings, are read together and stay 0 when their
        /// element is missing.
        /// </summary>
        private float _TopMargin;
        private float _BottomMargin;
        private float _LeftMargin;
        private float _RightMargin;
        private float _TopPadding;
        private float _BottomPadding;
        private float _LeftPadding;
        private float _RightPadding;
        /// <summary>
        /// -1 means the component fills the available width or height.
        /// </summary>
        private float _Width;
        /// <summary>
        /// Without a size element both Width and Height stay 0 rather than -1.
        /// </summary>
        private float _Height;
        /// <summary>
        /// False unless a border element says visible="true".
        /// </summary>
        private bool _BorderVisible;
        /// <summary>
        /// Interface texture name without extension, or null when there is no background image.
        /// </summary>
        private string _BackgroundTextureName;
        /// <summary>
        /// "none" when a background is given without repeat, null when there is no background; any
        /// other value is kept as written.
        /// </summary>
        private string _BackgroundRepeat;

        public InterfaceComponentBO()
        {
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string ParentPanelID
        {
            get { return _ParentPanelID; }
            set { _ParentPanelID = value; }
        }

        public string Style
        {
            get { return _Style; }
            set { _Style = value; }
        }

        public string StyleHover
        {
            get { return _StyleHover; }
            set { _StyleHover = value; }
        }

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        public TV_2DVECTOR Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        public string Alignment
        {
            get { return _Alignment; }
            set { _Alignment = value; }
        }

        public string HorizontalAlignment
        {
            get { return _HorizontalAlignment; }
            set { _HorizontalAlignment = value; }
        }

        public string VerticalAlignment
        {
            get { return _VerticalAlignment; }
            set { _VerticalAlignment = value; }
        }

        public float TopMargin
        {
            get { return _TopMargin; }
            set { _TopMargin = value; }
        }

        public float BottomMargin
        {
            get { return _BottomMargin; }
            set { _BottomMargin = value; }
        }

        public float LeftMargin
        {
            get { return _LeftMargin; }
            set { _LeftMargin = value; }
        }

        public float RightMargin
        {
            get { return _RightMargin; }
            set { _RightMargin = value; }
        }

        public float TopPadding
        {
            get { return _TopPadding; }
            set { _TopPadding = value; }
        }

        public float BottomPadding
        {
            get { return _BottomPadding; }
            set { _BottomPadding = value; }
        }

        public float LeftPadding
        {
            get { return _LeftPadding; }
            set { _LeftPadding = value; }
        }

        public float RightPadding
        {
            get { return _RightPadding; }
            set { _RightPadding = value; }
        }

        public float Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        public float Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        public bool BorderVisible
        {
            get { return _BorderVisible; }
            set { _BorderVisible = value; }
        }

        public string BackgroundTextureName
        {
            get { return _BackgroundTextureName; }
            set { _BackgroundTextureName = value; }
        }

        public string BackgroundRepeat
        {
            get { return _BackgroundRepeat; }
            set { _BackgroundRepeat = value; }
        }
    }
}
