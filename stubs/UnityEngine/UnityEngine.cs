// Stand-in for the Unity engine (UnityEngine): a plain replacement of the members this project
// calls, so its scripts run outside Unity. Nothing is rendered; the host (example/) plays the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Copies the prefab's object with its children and components; fields that point at
        /// objects inside the copied hierarchy point at their copies, as in Unity.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)(Object)original;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(copies);
            copy.name = source.name + "(Clone)";
            foreach (Component clone in copies.Values.OfType<Component>())
                for (Type type = clone.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                               BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object target = field.GetValue(clone) as Object;
                        if (target != null && copies.ContainsKey(target))
                            field.SetValue(clone, copies[target]);
                    }
            return (T)copies[original];
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool isActive = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return isActive; }
        }

        /// <summary>
        /// Only sets the flag, unlike Unity, where SetActive also runs OnEnable or OnDisable on the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            isActive = value;
        }

        public Component AddComponent(Type componentType)
        {
            // The component is built without Awake or OnEnable being called, unlike Unity's
            // AddComponent on an active object.
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            Transform newTransform = component as Transform;
            if (newTransform != null)
            {
                newTransform.SetParent(transform.parent);
                transform = newTransform;
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return transform as T ?? components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Leaves out the Transform, which Unity's GetComponents lists first.
        /// </summary>
        public Component[] GetComponents()
        {
            return components.ToArray();
        }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name);
            copy.isActive = isActive;
            copies[this] = copy;
            if (transform is RectTransform)
                copy.AddComponent(typeof(RectTransform));
            copies[transform] = copy.transform;
            foreach (Component component in components)
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copies).transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal Component Clone()
        {
            // Copies every field, private and non-serialized ones too, and shares lists and other
            // plain objects with the original. Unity's Instantiate copies serialized fields only
            // and gives the copy its own lists.
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 localScale = Vector3.one;
        public Vector3 localPosition;

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
                parent.children.Remove(this);
            // The local position and scale stay as they are, unlike Unity's SetParent, which by
            // default changes them to keep the world position.
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
    }

    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Player preferences kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    /// <summary>
    /// Game time; the host moves it one fixed step before each fixed update.
    /// </summary>
    public static class Time
    {
        public static float time { get; set; }

        /// <summary>
        /// Always 0.02 and has no setter, while Unity's defaults to 0.02 and can be set; Time.time,
        /// read-only in Unity, can be set here.
        /// </summary>
        public static float fixedDeltaTime
        {
            get { return 0.02f; }
        }
    }

    /// <summary>
    /// Calls the static methods of the stand-in class that carries the Java class's full name.
    /// </summary>
    public class AndroidJavaClass : IDisposable
    {
        private readonly Type javaClass;

        public AndroidJavaClass(string className)
        {
            javaClass = typeof(AndroidJavaClass).Assembly.GetType(className, true);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            CallStatic<object>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)javaClass.GetMethod(methodName).Invoke(null, args);
        }

        /// <summary>
        /// Releases the class's handle; the stand-in holds none.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : MonoBehaviour
    {
        private string shownText = string.Empty;

        /// <summary>
        /// As in Unity, null is kept as an empty text.
        /// </summary>
        public string text
        {
            get { return shownText; }
            set { shownText = value ?? string.Empty; }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}
