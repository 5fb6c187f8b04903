/*
 * Abstract base for turrets that adds a name and a WeaponBO to ModelBase, so only derived types
 * can be created.
 */
using Game.Base;

namespace Game.BO
{
    public abstract class TurretBO : ModelBase
    {
        string _Name;
        WeaponBO _Weapon;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public WeaponBO Weapon
        {
            get { return _Weapon; }
            set { _Weapon = value; }
        }

    }
}
