/*
 * Interface component that holds only an image name, which is null until set.
 */
namespace Game.BO
{
    public class ImageBO:InterfaceComponentBO
    {
        private string _ImageName;

        public ImageBO()
        {
        }

        public string ImageName 
        { 
            get{return _ImageName;}
            set { _ImageName = value;}
        }
    }
}
