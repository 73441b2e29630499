using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using SyvaRex.NET.Common.Core.Collections;
using SyvaRex.NET.Common.Core.ValueObjects;

namespace SyvaRex.NET.Common.Core.Reflection
{
    /// <summary>
    /// Reflection helpers. Types are named "Full.Type.Name, AssemblyName" (class plus assembly name).
    /// </summary>
    public class ReflectionManager
    {
        private static readonly ReflectionManager _Instance = new ReflectionManager();

        private ReflectionManager()
        {
        }

        public static ReflectionManager GetInstance()
        {
            return _Instance;
        }

        public string CreateClassPlusAssemblyName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        /// <summary>
        /// Resolves a class plus assembly name, or a full type name among the loaded assemblies;
        /// throws when the name no longer resolves.
        /// </summary>
        public Type ClassForName(string name)
        {
            Type type = TypeFromAssembly(name);
            if (type == null)
                throw new TypeLoadException("Type not found: " + name);
            return type;
        }

        /// <summary>
        /// As ClassForName, but gives null when the name no longer resolves.
        /// </summary>
        public Type TypeFromAssembly(string name)
        {
            try
            {
                Type type = Type.GetType(name, false);
                if (type != null || name.Contains(","))
                    return type;
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(name, false);
                    if (type != null)
                        return type;
                }
            }
            catch (Exception)
            {
                // An assembly that cannot be loaded any more means that the type is gone.
            }
            return null;
        }

        public object InvokeObjectConstructor(string name)
        {
            return InvokeObjectConstructor(ClassForName(name));
        }

        /// <summary>
        /// Creates an instance through the parameterless constructor, public or not.
        /// </summary>
        public object InvokeObjectConstructor(Type type)
        {
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// TypeFilter that matches an interface by its full name, given as the criteria.
        /// </summary>
        public bool SimpleTypeFilter(Type type, object criteria)
        {
            return type.FullName == criteria.ToString();
        }

        /// <summary>
        /// For each assembly named by the keys of the enumerator, each type that implements one of
        /// the interfaces and is not an exception (by full name): key the class plus assembly name
        /// with the systemObjectMap value of its first matching interface, value the type. Only
        /// types of that value systemObjectType are kept, unless no interface maps to
        /// systemObjectType, which keeps them all.
        /// </summary>
        public DictionaryMap<Pair<string, int>, Type> GetCurrentSystemObjectsList(IDictionaryEnumerator assemblies,
            DictionaryMap<string, Type> exceptionSystemObjectList, TypeFilter filter, IList<Type> systemObjectInterfaceList,
            DictionaryMap<Type, int> systemObjectMap, int systemObjectType)
        {
            DictionaryMap<Pair<string, int>, Type> result = new DictionaryMap<Pair<string, int>, Type>();
            bool keepAll = !systemObjectMap.ContainsValue(systemObjectType);
            while (assemblies.MoveNext())
            {
                foreach (Type type in Assembly.Load(assemblies.Key.ToString()).GetTypes())
                {
                    if (exceptionSystemObjectList.ContainsKey(type.FullName))
                        continue;
                    foreach (Type systemObjectInterface in systemObjectInterfaceList)
                    {
                        if (type.FindInterfaces(filter, systemObjectInterface.FullName).Length == 0)
                            continue;
                        int value = systemObjectMap[systemObjectInterface];
                        if (keepAll || value == systemObjectType)
                            result.Add(new Pair<string, int>(CreateClassPlusAssemblyName(type), value), type);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds to the map, under the type, its public properties that have a [DefaultValue], with
        /// that value as text; properties whose type implements baseInterface are groups, each
        /// added under its own type in the same way.
        /// </summary>
        public DictionaryMap<Type, DictionaryMap<string, string>> GetPropertyNamesAndDefaultValuesList(Type type,
            DictionaryMap<Type, DictionaryMap<string, string>> map, Type baseInterface)
        {
            DictionaryMap<string, string> values = new DictionaryMap<string, string>();
            map.Put(type, values);
            foreach (PropertyInfo property in type.GetProperties())
            {
                if (baseInterface.IsAssignableFrom(property.PropertyType))
                {
                    GetPropertyNamesAndDefaultValuesList(property.PropertyType, map, baseInterface);
                    continue;
                }
                DefaultValueAttribute defaultValue = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
                if (defaultValue != null && defaultValue.Value != null)
                    values.Put(property.Name, defaultValue.Value.ToString());
            }
            return map;
        }
    }
}
