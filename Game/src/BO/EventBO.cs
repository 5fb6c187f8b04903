/*
 * Plain data holder for one command string and up to six string parameters. Nothing here parses,
 * checks or runs them, and every field stays null until it is set.
 */
namespace Game.BO
{
    public class EventBO
    {
        /// <summary>
        /// The empty constructor leaves Command and all six parameters null, so readers must handle
        /// null for any slot that was never filled.
        /// </summary>
        public EventBO()
        {

        }

        string _Command;
        public string Command
        {
            get { return _Command; }
            set { _Command = value; }
        }

        /// <summary>
        /// The parameter slots are independent, so a sender may fill any subset in any order.
        /// </summary>
        string _Parameter1;
        public string Parameter1
        {
            get { return _Parameter1; }
            set { _Parameter1 = value; }
        }

        string _Parameter2;
        public string Parameter2
        {
            get { return _Parameter2; }
            set { _Parameter2 = value; }
        }

        string _Parameter3;
        public string Parameter3
        {
            get { return _Parameter3; }
            set { _Parameter3 = value; }
        }

        string _Parameter4;
        public string Parameter4
        {
            get { return _Parameter4; }
            set { _Parameter4 = value; }
        }

        string _Parameter5;
        public string Parameter5
        {
            get { return _Parameter5; }
            set { _Parameter5 = value; }
        }

        string _Parameter6;
        public string Parameter6
        {
            get { return _Parameter6; }
            set { _Parameter6 = value; }
        }
    }
}
