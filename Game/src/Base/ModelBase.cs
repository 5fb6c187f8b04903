namespace Game.Base
{
    /// <summary>
    /// Common base of the model business objects (chassis and turrets).
    /// </summary>
    public abstract class ModelBase
    {
    }
}
