// Small working replacement of the injection library Brarorix.Injectro.Core: registers objects
// under their class and interfaces, fills [Inject] fields, then calls PostResolved() in the order
// that [PostResolveDependency] gives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Brarorix.Injectro.Core
{
    [AttributeUsage(AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SingletonAttribute : Attribute
    {
    }

    /// <summary>
    /// The PostResolved() of the object registered under this type runs first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class PostResolveDependencyAttribute : Attribute
    {
        public readonly Type Type;

        public PostResolveDependencyAttribute(Type type)
        {
            Type = type;
        }
    }

    public class InjectroContext
    {
        private readonly Dictionary<Type, object> registered = new Dictionary<Type, object>();
        private readonly List<object> objects = new List<object>();
        private readonly HashSet<object> postResolved = new HashSet<object>();

        public InjectroContext()
        {
            Register(this);
        }

        public void Register(object instance)
        {
            objects.Add(instance);
            registered[instance.GetType()] = instance;
            foreach (Type type in instance.GetType().GetInterfaces())
                registered[type] = instance;
        }

        /// <summary>
        /// The object registered under T, or null.
        /// </summary>
        public T Get<T>() where T : class
        {
            return Get(typeof(T)) as T;
        }

        public void Resolve()
        {
            foreach (object instance in objects)
                for (Type type = instance.GetType(); type != null; type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                               BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.IsDefined(typeof(InjectAttribute), false))
                            field.SetValue(instance, Get(field.FieldType));

            foreach (object instance in objects)
                PostResolve(instance);
        }

        private object Get(Type type)
        {
            object instance;
            registered.TryGetValue(type, out instance);
            return instance;
        }

        private void PostResolve(object instance)
        {
            if (instance == null || !postResolved.Add(instance))
                return;
            foreach (PostResolveDependencyAttribute dependency in
                     instance.GetType().GetCustomAttributes<PostResolveDependencyAttribute>())
                PostResolve(Get(dependency.Type));
            MethodInfo method = instance.GetType().GetMethod("PostResolved", Type.EmptyTypes);
            if (method != null)
                method.Invoke(instance, null);
        }
    }
}
