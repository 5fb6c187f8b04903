namespace Game.Handlers
{
    /// <summary>
    /// Holds the handlers for what a mod file lists: tutorials, campaigns and colony games.
    /// </summary>
    public class ModHandler
    {
        private TutorialHandler _TutorialHandler;
        private CampaignHandler _CampaignHandler;
        private ColonyGamesHandler _ColonyGamesHandler;

        /// <summary>
        /// Creates the three handlers empty; each one reads the mod file through its own Load.
        /// </summary>
        public ModHandler()
        {
            _TutorialHandler = new TutorialHandler();
            _CampaignHandler = new CampaignHandler();
            _ColonyGamesHandler = new ColonyGamesHandler();
        }

        public TutorialHandler TutorialHandler
        {
            get { return _TutorialHandler; }
        }

        public CampaignHandler CampaignHandler
        {
            get { return _CampaignHandler; }
        }

        public ColonyGamesHandler ColonyGamesHandler
        {
            get { return _ColonyGamesHandler; }
        }
    }
}
