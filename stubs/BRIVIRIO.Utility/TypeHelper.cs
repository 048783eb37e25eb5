// Stand-in for the maker's BRIVIRIO.Utility library (not available): written from its callers in this project.
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace BRIVIRIO.Utility
{
    /// <summary>
    /// Finds types by reflection over the loaded assemblies.
    /// </summary>
    public static class TypeHelper
    {
        private static IEnumerable<Type> LoadedTypes()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(s => s != null).ToArray(); }
                foreach (var type in types) yield return type;
            }
        }

        /// <summary>
        /// The type with this full name or, failing that, this name.
        /// </summary>
        public static Type GetType(string name)
        {
            var types = LoadedTypes().ToList();
            return types.FirstOrDefault(s => s.FullName == name) ?? types.FirstOrDefault(s => s.Name == name);
        }

        /// <summary>
        /// The concrete classes that implement or derive from the given type.
        /// </summary>
        public static IReadOnlyList<Type> GetImplementTypes(Type baseType)
        {
            return LoadedTypes().Where(s => s.IsClass && !s.IsAbstract && !s.ContainsGenericParameters && baseType.IsAssignableFrom(s)).ToList();
        }

        /// <summary>
        /// The interfaces whose names match the pattern.
        /// </summary>
        public static IReadOnlyList<Type> GetInterfaceTypesFromPattern(string pattern)
        {
            var regex = new Regex(pattern);
            return LoadedTypes().Where(s => s.IsInterface && regex.IsMatch(s.Name)).ToList();
        }

        /// <summary>
        /// One instance of each class that implements T. A class without a parameterless constructor is
        /// made without running a constructor, which serves for reading its constant properties (Key).
        /// </summary>
        public static IReadOnlyList<T> GetImplementInstances<T>()
        {
            return GetImplementTypes(typeof(T)).Select(s => (T)CreateInstance(s)).ToList();
        }

        /// <summary>
        /// A new instance, made with the given constructor arguments, of the class implementing T whose property
        /// of this name equals the value.
        /// </summary>
        /// <exception cref="KeyNotFoundException">No class implementing T has that value.</exception>
        public static T GetInstanceOfEqualsPropertyInImplementTypes<T>(string propertyName, object value, params object[] args)
        {
            foreach (var type in GetImplementTypes(typeof(T)))
            {
                var property = type.GetProperty(propertyName);
                if (property == null) continue;
                if (!Equals(property.GetValue(CreateInstance(type)), value)) continue;

                return (T)Activator.CreateInstance(type, args);
            }

            throw new KeyNotFoundException($"{typeof(T).Name}: {propertyName} = {value}");
        }

        private static object CreateInstance(Type type)
        {
            return type.GetConstructor(Type.EmptyTypes) != null
                ? Activator.CreateInstance(type)
                : FormatterServices.GetUninitializedObject(type);
        }
    }
}
