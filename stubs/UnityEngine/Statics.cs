// Stand-in for the Unity engine: a new run starts with the scripts' static fields as a new process
// has them. The first values are copied before any script runs, and copied back at each run's end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Statics
    {
        static List<(FieldInfo field, object first)> firstValues;

        /// <summary>The scripts' assemblies: those that use the engine and hold MonoBehaviours.</summary>
        static IEnumerable<Type> ScriptTypes()
        {
            string engine = typeof(Engine).Assembly.GetName().Name;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly == typeof(Engine).Assembly || !Array.Exists(assembly.GetReferencedAssemblies(), a => a.Name == engine)) continue;
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
                if (!Array.Exists(types, t => typeof(MonoBehaviour).IsAssignableFrom(t))) continue;
                foreach (Type t in types)
                    if (!t.IsGenericTypeDefinition) yield return t;
            }
        }

        /// <summary>Loads the scripts' assemblies that the running program names, before any of them runs.</summary>
        static void LoadScripts()
        {
            string engine = typeof(Engine).Assembly.GetName().Name;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!Array.Exists(assembly.GetReferencedAssemblies(), a => a.Name == engine)) continue;
                foreach (AssemblyName name in assembly.GetReferencedAssemblies())
                {
                    try { Assembly.Load(name); }
                    catch (System.IO.IOException) { }
                }
            }
        }

        internal static void Restore()
        {
            if (firstValues == null)
            {
                LoadScripts();
                firstValues = new List<(FieldInfo, object)>();
                foreach (Type type in ScriptTypes())
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral) firstValues.Add((f, Copy(f.GetValue(null))));
                return;
            }
            foreach ((FieldInfo f, object first) in firstValues)
            {
                if (!f.IsInitOnly) f.SetValue(null, Copy(first));
                else CopyInto(f.GetValue(null), first);
            }
        }

        /// <summary>A read-only field keeps its object; its contents go back to the first ones.</summary>
        static void CopyInto(object target, object first)
        {
            switch (target)
            {
                case Array array:
                    Array.Copy((Array)Copy(first), array, array.Length);
                    break;
                case UnityEventBase e:
                    e.RemoveAllListeners();
                    break;
                case IDictionary dictionary:
                    dictionary.Clear();
                    foreach (DictionaryEntry entry in (IDictionary)first) dictionary[entry.Key] = Copy(entry.Value);
                    break;
                case IList list:
                    list.Clear();
                    foreach (object item in (IList)first) list.Add(Copy(item));
                    break;
            }
        }

        static object Copy(object value)
        {
            switch (value)
            {
                case null:
                case string:
                case Object:
                case Delegate:
                    return value;
                case Array array:
                    {
                        Array copy = (Array)array.Clone();
                        if (array.Rank == 1)
                            for (int i = 0; i < array.Length; i++)
                                if (array.GetValue(i) is object item && !item.GetType().IsValueType) copy.SetValue(Copy(item), i);
                        return copy;
                    }
                case UnityEventBase:
                    return Activator.CreateInstance(value.GetType(), true);
                case IDictionary dictionary:
                    {
                        IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
                        foreach (DictionaryEntry entry in dictionary) copy[entry.Key] = Copy(entry.Value);
                        return copy;
                    }
                case IList list:
                    {
                        IList copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list) copy.Add(Copy(item));
                        return copy;
                    }
            }
            Type type = value.GetType();
            if (type.IsValueType || type.IsPrimitive) return value;
            object clone = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(clone, Copy(f.GetValue(value)));
            return clone;
        }
    }
}
