/*
 * Records that a video was watched; DailyTasksManager counts these per day.
 */
namespace Brarorix.Concept.Global.DailyTasks
{
    public interface IDailyTasksManager
    {
        void VideoWatched();
    }
}
