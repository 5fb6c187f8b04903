/*
 * Abstract base for weapons that holds a name, a damage range and a constant slowdown value. Its
 * only behavior is GetRandomDamage, which rolls a value within the range using a Random supplied
 * by the caller.
 */
using System;

namespace Game.BO
{
    public abstract class WeaponBO
    {
        private string _Name;
        private int _MaxDamage;
        private int _MinDamage;
        private int _ConstantSlowdown;


        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int MaxDamage
        {
            get { return _MaxDamage; }
            set { _MaxDamage = value; }
        }

        public int MinDamage
        {
            get { return _MinDamage; }
            set { _MinDamage = value; }
        }

        public int ConstantSlowdown
        {
            get { return _ConstantSlowdown; }
            set { _ConstantSlowdown = value; }
        }

        /// <summary>
        /// With MinDamage 3 and MaxDamage 5 this calls r.Next(3, 6), which returns 3, 4 or 5 with
        /// equal chance. Next throws ArgumentOutOfRangeException if MinDamage exceeds MaxDamage +
        /// 1.
        /// </summary>
        public int GetRandomDamage(Random r)
        {
            // Random.Next excludes its upper bound, so one is added to let MaxDamage be dealt.
            return r.Next(_MinDamage, _MaxDamage + 1);
        }

    }
}
