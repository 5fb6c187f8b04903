namespace Game.General
{
    /// <summary>
    /// Values shared by the whole game, such as the size of one grid cell in world units.
    /// </summary>
    public class Common
    {
        public Common()
        {

        }

        /// <summary>
        /// Size of one grid cell in world units.
        /// </summary>
        public static int GridSize()
        {
            return 64;
        }

        /// <summary>
        /// Half a grid cell, the offset from a cell's corner to its centre.
        /// </summary>
        public static int HalfGridSize()
        {
            return GridSize() / 2;
        }
    }
}
