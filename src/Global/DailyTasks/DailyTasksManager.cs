using Brarorix.Concept.Global.Preference;
using Brarorix.Concept.Global.TimeManager;
using Brarorix.Injectro.Core;
using UnityEngine;

namespace Brarorix.Concept.Global.DailyTasks
{
    /// <summary>
    /// Counts the videos watched each day, under a preference key of that day.
    /// </summary>
    public class DailyTasksManager : MonoBehaviour, IDailyTasksManager
    {
        [Inject]
        private IPreferenceManager preferenceManager;

        [Inject]
        private ITimeManager timeManager;

        public void VideoWatched()
        {
            string key = string.Format("DailyTasks.VideosWatched.{0:yyyy-MM-dd}", timeManager.GetCurrentDateTime());
            preferenceManager.SetInt(key, preferenceManager.GetInt(key, 0) + 1);
        }
    }
}
