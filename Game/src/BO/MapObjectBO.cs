using MTV3D65;

namespace Game.BO
{
    /// <summary>
    /// One structure or unit a map places at start: its template name and its position as grid x,
    /// height y and grid z.
    /// </summary>
    public class MapObjectBO
    {
        private string _Name;
        private TV_3DVECTOR _Position;

        public MapObjectBO()
        {
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public TV_3DVECTOR Position
        {
            get { return _Position; }
            set { _Position = value; }
        }
    }
}
