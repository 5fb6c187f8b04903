using System;

namespace Game.Handlers
{
    /// <summary>
    /// Keeps the game folder that sounds are loaded from.
    /// </summary>
    public class SoundHandler
    {
        String _GamePath;

        public SoundHandler(String GamePath)
        {
            _GamePath = GamePath;
        }
    }
}
