/*
 * Routes events to listeners, keyed by the event object itself. AddListener appends an action to
 * that event's list, RemoveListener takes it out, and RaiseEvent calls the event's listeners in
 * the order they were added. Raising an event that has no listeners does nothing.
 */
using System;
using System.Collections.Generic;
using Brarorix.Concept.Global.LoadScene;

namespace Brarorix.Concept.Common
{
    /// <summary>
    /// Keeps listeners per event instance; raising an event calls only the listeners of that event.
    /// </summary>
    public class EventController<T> where T : class
    {
        /// <summary>
        /// Keys follow the event's equality, which is reference identity for classes that do not
        /// override Equals; a key stays in the dictionary after its list empties.
        /// </summary>
        private readonly Dictionary<T, List<Action<T>>> listeners = new Dictionary<T, List<Action<T>>>();

        public EventController(ILoadSceneManager loadSceneManager, bool isGlobal)
        {
        }

        public void AddListener(T baseEvent, Action<T> action, EventContextType eventContextType)
        {
            List<Action<T>> eventListeners;
            if (!listeners.TryGetValue(baseEvent, out eventListeners))
            {
                eventListeners = new List<Action<T>>();
                listeners.Add(baseEvent, eventListeners);
            }
            // Adding the same action twice registers it twice, so it runs twice on each raise.
            eventListeners.Add(action);
        }

        public void RemoveListener(T baseEvent, Action<T> action, EventContextType eventContextType)
        {
            List<Action<T>> eventListeners;
            if (listeners.TryGetValue(baseEvent, out eventListeners))
                eventListeners.Remove(action);
        }

        public void RaiseEvent(T baseEvent)
        {
            List<Action<T>> eventListeners;
            if (listeners.TryGetValue(baseEvent, out eventListeners))
                foreach (Action<T> action in eventListeners.ToArray())
                    action(baseEvent);
        }
    }
}
