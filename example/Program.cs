// The start: plays the scene and reads commands from standard input, a command a line
// (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Brarorix.Concept.Example
{
    /// <summary>
    /// Reads commands one per line and turns each into an action on one Scene: show prints the
    /// screen, tick advances fixed updates, drag moves a scroll list, and any other command calls
    /// or reads a member of a scene object by reflection.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var scene = new Scene();
            string line;
            // The loop ends when ReadLine returns null at the end of input; a blank line splits
            // into no words, and Run ignores it.
            while ((line = Console.ReadLine()) != null)
            {
                // RemoveEmptyEntries treats a run of spaces as one separator, so "tick   3" gives
                // the two words "tick" and "3".
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    Run(scene, words);
                }
                catch (Exception e)
                {
                    // A member invoked by reflection has its exceptions wrapped in
                    // TargetInvocationException, so the inner message is printed instead; after
                    // any error the loop goes on with the next line.
                    Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
                }
            }
        }

        private static void Run(Scene scene, string[] words)
        {
            if (words.Length == 0)
                return;
            if (words[0] == "show")
            {
                Console.Write(scene.Show());
                return;
            }
            if (words[0] == "tick")
            {
                // A count of 0 or less runs no tick; a missing count or a word that is not a
                // number throws, and Main prints the error.
                for (int i = int.Parse(words[1]); i > 0; i--)
                    scene.Tick();
                return;
            }
            if (words[0] == "drag")
            {
                // "drag OBJECT X Y" sets the ScrollRect content position directly; the invariant
                // culture makes the dot the decimal point on any locale, e.g. "drag List 0
                // -120.5".
                FindObject(scene, words[1]).GetComponent<ScrollRect>().content.anchoredPosition =
                    new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture),
                        float.Parse(words[3], CultureInfo.InvariantCulture));
                return;
            }
            // The remaining commands need at least an object name and a member name.
            if (words.Length < 2)
                throw new ArgumentException("a command is OBJECT MEMBER [ARGS...], drag, tick or show");
            // This member name is refused before any lookup, so it is never invoked from a
            // command.
            if (words[1] == "ZjzBuySuccess")
            {
                Console.WriteLine("refused: ZjzBuySuccess is the payment SDK's callback, and the SDK here answers unpaid");
                return;
            }
            GameObject gameObject = FindObject(scene, words[0]);
            string[] args = words.Skip(2).ToArray();
            // Components are tried in order; within each, a fitting method comes before a property
            // or field, and the first match ends the command.
            foreach (Component component in gameObject.GetComponents())
            {
                Type type = component.GetType();
                foreach (MethodInfo method in type.GetMethods().Where(m => m.Name == words[1]))
                {
                    // A generic method definition is closed with int for every type parameter, so
                    // M<T>(T x) is called as M<int>.
                    MethodInfo called = method.IsGenericMethodDefinition
                        ? method.MakeGenericMethod(method.GetGenericArguments().Select(t => typeof(int)).ToArray())
                        : method;
                    // PointerEventData parameters are filled in automatically and take no words;
                    // only the other parameters are matched against the words.
                    ParameterInfo[] wordParameters = called.GetParameters()
                        .Where(p => p.ParameterType != typeof(PointerEventData)).ToArray();
                    // An overload fits when there are no more words than word parameters and every
                    // parameter past the given words is optional; for (int a, int b = 5), one or
                    // two words fit and three do not.
                    if (args.Length > wordParameters.Length || wordParameters.Skip(args.Length).Any(p => !p.IsOptional))
                        continue;
                    int next = 0;
                    // next advances inside the lambda as Select visits the parameters in order:
                    // each word parameter takes the next converted word, or its default value once
                    // the words run out.
                    object[] values = called.GetParameters().Select(p => p.ParameterType == typeof(PointerEventData)
                        ? new PointerEventData()
                        : next < args.Length ? Convert(args[next++], p.ParameterType) : p.DefaultValue).ToArray();
                    // Void methods print nothing.
                    Print(called.Invoke(component, values), called.ReturnType == typeof(void));
                    return;
                }
                // Properties and fields are only read, and only by a command with no argument
                // words.
                PropertyInfo property = type.GetProperty(words[1]);
                FieldInfo field = type.GetField(words[1]);
                if (args.Length == 0 && (property != null || field != null))
                {
                    Print(property != null ? property.GetValue(component) : field.GetValue(component), false);
                    return;
                }
            }
            // Reached when no component has a fitting method, or a property or field for a command
            // with no argument words.
            throw new MissingMemberException(string.Format("{0} has no member {1} taking {2} words", words[0], words[1], args.Length));
        }

        /// <summary>
        /// Turns a null from Scene.Find into an error that names the object.
        /// </summary>
        private static GameObject FindObject(Scene scene, string name)
        {
            GameObject gameObject = scene.Find(name);
            if (gameObject == null)
                throw new ArgumentException("no active object " + name);
            return gameObject;
        }

        /// <summary>
        /// A word as an int, bool, string, enum or DateTime; an array or an object from words
        /// separated by commas, item by item or field by field.
        /// </summary>
        private static object Convert(string word, Type type)
        {
            // Enum names are matched case-sensitively; Enum.Parse also accepts a number.
            if (type.IsEnum)
                return Enum.Parse(type, word);
            // ChangeType with the invariant culture parses "true", "42" and "1.5" the same way on
            // every locale.
            if (type == typeof(string) || type.IsPrimitive || type == typeof(DateTime))
                return System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
            // Commas split only one level, so each array item or object field must be a single
            // word without commas.
            string[] parts = word.Split(',');
            if (type.IsArray)
            {
                // E.g. "3,5,8" for int[] gives a three-item array, and each item is converted by a
                // recursive call.
                Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
                for (int i = 0; i < parts.Length; i++)
                    array.SetValue(Convert(parts[i], type.GetElementType()), i);
                return array;
            }
            // Parts map to public instance fields in the order GetFields returns them, and there
            // must be exactly one part per field; a type with no public instance fields is
            // rejected.
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
            if (fields.Length == 0 || fields.Length != parts.Length)
                throw new FormatException(string.Format("'{0}' does not give a {1}", word, type.Name));
            object value = Activator.CreateInstance(type);
            for (int i = 0; i < fields.Length; i++)
                fields[i].SetValue(value, Convert(parts[i], fields[i].FieldType));
            return value;
        }

        /// <summary>
        /// Any enumerable other than a string prints one line per item, so an empty collection
        /// prints nothing.
        /// </summary>
        private static void Print(object value, bool isVoid)
        {
            if (isVoid)
                return;
            if (value is IEnumerable && !(value is string))
                foreach (object item in (IEnumerable)value)
                    Console.WriteLine(Format(item));
            else
                Console.WriteLine(Format(value));
        }

        /// <summary>
        /// null prints as "null"; enums and types without public instance fields use ToString;
        /// other values print as name=value pairs recursively, e.g. a struct with X=1 and Y=2
        /// prints "X=1, Y=2".
        /// </summary>
        private static string Format(object value)
        {
            if (value == null)
                return "null";
            FieldInfo[] fields = value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
            if (value.GetType().IsEnum || fields.Length == 0)
                return value.ToString();
            return string.Join(", ", fields.Select(field => field.Name + "=" + Format(field.GetValue(value))));
        }
    }
}
