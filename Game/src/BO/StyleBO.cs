/*
 * Named set of visual settings for interface components: border, background, text and list-item
 * colours as MTV3D65 TV_COLOR values, a flag for showing the background, a text alignment held as
 * a string, and a FontBO.
 */
using MTV3D65;
namespace Game.BO
{
    public class StyleBO
    {
        private string _Name;
        private TV_COLOR _BorderColor;
        private TV_COLOR _BackgroundColor;
        private bool _BackgroundVisible;
        private TV_COLOR _TextColor;
        /// <summary>
        /// Alignment is a free string, and nothing here limits which values it may take.
        /// </summary>
        private string _TextAlignment;
        private FontBO _Font;
        private TV_COLOR _ListItemColor;

        /// <summary>
        /// The constructor sets no field, so every setting keeps its type's default until it is
        /// assigned.
        /// </summary>
        public StyleBO()
        {
        }
        public TV_COLOR ListItemColor
        {
            get { return _ListItemColor; }
            set { _ListItemColor = value; }
        }
        public FontBO Font
        {
            get { return _Font; }
            set { _Font = value; }
        }
        public string TextAlignment
        {
            get { return _TextAlignment; }
            set { _TextAlignment = value; }
        }
        public TV_COLOR BackgroundColor
        {
            get { return _BackgroundColor; }
            set { _BackgroundColor = value; }
        }
        public bool BackgroundVisible
        {
            get { return _BackgroundVisible; }
            set { _BackgroundVisible = value; }
        }
        public TV_COLOR TextColor
        {
            get { return _TextColor; }
            set { _TextColor = value; }
        }
        public TV_COLOR BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

    }
}
