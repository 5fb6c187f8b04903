/*
 * Groups six integer IDs under a collection name, one for each skybox face: front, back, left,
 * right, top and bottom. The name is the only constructor argument. All six IDs stay 0 until
 * assigned, and there is no parameterless constructor.
 */
namespace Game.BO
{
    public class TextureCollection_Skybox
    {
        private string _Name;
        private int _Skybox_front;
        private int _Skybox_back;
        private int _Skybox_left;
        private int _Skybox_right;
        private int _Skybox_top;
        private int _Skybox_bottom;

        /// <summary>
        /// CollectionName becomes Name and can be changed later through the setter.
        /// </summary>
        public TextureCollection_Skybox(string CollectionName)
        {
            _Name = CollectionName;
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        public int Skybox_bottom
        {
            get { return _Skybox_bottom; }
            set { _Skybox_bottom = value; }
        }

        public int Skybox_top
        {
            get { return _Skybox_top; }
            set { _Skybox_top = value; }
        }

        public int Skybox_left
        {
            get { return _Skybox_left; }
            set { _Skybox_left = value; }
        }

        public int Skybox_right
        {
            get { return _Skybox_right; }
            set { _Skybox_right = value; }
        }

        public int Skybox_back
        {
            get { return _Skybox_back; }
            set { _Skybox_back = value; }
        }

        public int Skybox_front
        {
            get { return _Skybox_front; }
            set { _Skybox_front = value; }
        }

    }
}
