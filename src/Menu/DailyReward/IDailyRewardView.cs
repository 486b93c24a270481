/*
 * Lets other code open the daily reward screen.
 */
namespace Brarorix.Concept.Menu.DailyReward
{
    public interface IDailyRewardView
    {
        void Open();
    }
}
