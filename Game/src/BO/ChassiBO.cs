/*
 * Abstract model that stores a chassis's name, its maximum speed and the turret mounted on it.
 * Beyond what it inherits from ModelBase, it adds only plain get and set storage.
 */
using Game.Base;
namespace Game.BO
{
    public abstract class ChassiBO : ModelBase
    {
        private string _Name;
        private int _MaxSpeed;
        private TurretBO _Turret;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int MaxSpeed
        {
            get { return _MaxSpeed; }
            set { _MaxSpeed = value; }
        }

        public TurretBO Turret
        {
            get { return _Turret; }
            set { _Turret = value; }
        }
    }
}
