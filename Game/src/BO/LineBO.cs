/*
 * Interface line component that adds nothing to InterfaceComponentBO beyond its type.
 */
namespace Game.BO
{
    public class LineBO : InterfaceComponentBO
    {
        public LineBO()
        {
        }

    }
}
