/*
 * Declares an empty tutorial step type with only a constructor.
 */
namespace Game.BO
{
    public class TutorialStepBO
    {
        public TutorialStepBO()
        {
        }
    }
}
