using MTV3D65;

namespace Game.BO
{
    /// <summary>
    /// A structure or unit template from the mod file: its name, its template mesh and its size
    /// in grid cells (x, z).
    /// </summary>
    public class TemplateBO
    {
        private string _Name;
        private TVMesh _Mesh;
        private TV_2DVECTOR _Size;

        public TemplateBO()
        {
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public TVMesh Mesh
        {
            get { return _Mesh; }
            set { _Mesh = value; }
        }

        public TV_2DVECTOR Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
    }
}
