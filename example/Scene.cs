// The host's part, standing in for a Unity scene and the player loop: builds the scene in code,
// resolves it and opens the home screen; finds, ticks and shows its objects. The start and the
// tests use it alike.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Brarorix.Concept.Common.BaseUIClasses;
using Brarorix.Concept.Common.Pool;
using Brarorix.Concept.Global.Ads;
using Brarorix.Concept.Global.DailyTasks;
using Brarorix.Concept.Global.Goods;
using Brarorix.Concept.Global.Items;
using Brarorix.Concept.Global.Preference;
using Brarorix.Concept.Menu.DailyReward;
using Brarorix.Concept.Menu.Home;
using Brarorix.Concept.Menu.IAP;
using Brarorix.Concept.Menu.Loadout;
using Brarorix.Concept.Menu.Options;
using Brarorix.Concept.Menu.Reward;
using Brarorix.Injectro.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Brarorix.Concept.Example
{
    public class Scene
    {
        private static readonly Type[] Classes =
        {
            typeof(GoodsManager), typeof(PreferenceManager), typeof(ItemManager),
            typeof(Global.IAPManager.IAPManager), typeof(AdsManager), typeof(Global.TimeManager.TimeManager),
            typeof(DailyTasksManager), typeof(PoolManager), typeof(HomeView), typeof(HomeUIController),
            typeof(IAPView), typeof(IAPUIController), typeof(RewardView), typeof(OptionsView),
            typeof(LoadoutView), typeof(DailyRewardView)
        };

        public readonly InjectroContext Context = new InjectroContext();
        private readonly List<GameObject> roots = new List<GameObject>();

        public Scene()
        {
            foreach (Type type in Classes)
            {
                var gameObject = new GameObject(type.Name);
                roots.Add(gameObject);
                Component component = gameObject.AddComponent(type);
                AddUiObjects(component);
                Context.Register(component);
                gameObject.SetActive(!(component is BaseView));
            }
            Context.Resolve();
            // The trophies mark stays hidden until there are new trophies.
            Context.Get<HomeView>().NewTrophiesImage.gameObject.SetActive(false);
            Context.Get<HomeView>().Open();
        }

        /// <summary>
        /// The scene object of that class name, open or not, else the active object of that name, or
        /// null.
        /// </summary>
        public GameObject Find(string name)
        {
            return roots.Concat(ActiveObjects(roots)).FirstOrDefault(gameObject => gameObject.name == name);
        }

        /// <summary>
        /// One fixed update: Time moves one fixed step, then each active object's FixedUpdate runs.
        /// </summary>
        public void Tick()
        {
            Time.time += Time.fixedDeltaTime;
            foreach (Component component in ActiveObjects(roots).ToList().SelectMany(o => o.GetComponents()))
            {
                MethodInfo fixedUpdate = component.GetType().GetMethod("FixedUpdate",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (fixedUpdate != null)
                    fixedUpdate.Invoke(component, null);
            }
        }

        /// <summary>
        /// Each open view with its active objects, indented, and each Text's text.
        /// </summary>
        public string Show()
        {
            var screen = new StringBuilder();
            foreach (GameObject gameObject in ActiveObjects(roots.Where(o => o.GetComponent<BaseView>() != null)))
            {
                int depth = 0;
                for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
                    depth++;
                Text text = gameObject.GetComponent<Text>();
                screen.Append(' ', 2 * depth).Append(gameObject.name);
                screen.AppendLine(text == null ? string.Empty : ": " + text.text.Replace("\n", "; "));
            }
            return screen.ToString();
        }

        /// <summary>
        /// Gives each public UI field a blank child object named after the field; a prefab stays
        /// out of the screen, inactive and without a parent.
        /// </summary>
        private static void AddUiObjects(Component owner)
        {
            foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(field.FieldType))
                    continue;
                var gameObject = new GameObject(field.Name);
                object value = gameObject;
                if (field.FieldType != typeof(GameObject))
                {
                    Component component = gameObject.AddComponent(field.FieldType);
                    AddUiObjects(component);
                    value = component;
                }
                if (field.Name.EndsWith("Prefab"))
                    gameObject.SetActive(false);
                else
                    gameObject.transform.SetParent(owner.transform);
                field.SetValue(owner, value);
            }
        }

        private static IEnumerable<GameObject> ActiveObjects(IEnumerable<GameObject> gameObjects)
        {
            foreach (GameObject gameObject in gameObjects.Where(o => o.activeSelf))
            {
                yield return gameObject;
                Transform transform = gameObject.transform;
                foreach (GameObject child in ActiveObjects(Enumerable.Range(0, transform.childCount)
                             .Select(i => transform.GetChild(i).gameObject)))
                    yield return child;
            }
        }
    }
}
