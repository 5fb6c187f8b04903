/*
 * Holds only a mission objective's name, which stays null until set.
 */
namespace Game.BO
{
    public class MissionObjectiveBO
    {
        private string _Name;

        public MissionObjectiveBO()
        {
        }

        public string Name 
        { 
            get{return _Name;}
            set { _Name = value;}
        }
    }
}
