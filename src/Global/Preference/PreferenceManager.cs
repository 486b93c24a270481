/*
 * Passes each call straight to Unity's PlayerPrefs with its key and default unchanged, so storage,
 * defaults and type handling all follow PlayerPrefs.
 */
using UnityEngine;

namespace Brarorix.Concept.Global.Preference
{
    public class PreferenceManager : MonoBehaviour, IPreferenceManager
    {
        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }
    }
}
