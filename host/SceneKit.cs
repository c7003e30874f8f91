using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// What a scene file does in the engine: creates objects and sets the scripts' serialized fields.
/// Art and sound that no scene here holds are blank placeholders.
/// </summary>
public static class SceneKit
{
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>A new object with the component, under the parent if one is given.</summary>
    public static T Make<T>(string name, Component parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }

    static FieldInfo Field(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
            if (t.GetField(name, Fields) is FieldInfo f) return f;
        throw new MissingFieldException(type.Name, name);
    }

    /// <summary>Sets a serialized field, as the scene file does.</summary>
    public static T Set<T>(this T target, string field, object value)
    {
        Field(target.GetType(), field).SetValue(target, value);
        return target;
    }

    /// <summary>Reads a field of a script, as a test looks at its state.</summary>
    public static TValue Get<TValue>(this object target, string field) => (TValue)Field(target.GetType(), field).GetValue(target);

    /// <summary>
    /// Gives every serialized field of an engine type that is still empty a blank placeholder: a
    /// child object carrying the component, or a blank asset; arrays get arrayLength of them.
    /// Fields that hold the game's own scripts are left for the scene to wire.
    /// </summary>
    public static T Fill<T>(this T target, int arrayLength = 4) where T : Component
    {
        for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(Fields))
            {
                if (f.IsStatic || f.IsInitOnly || !(f.IsPublic || f.GetCustomAttribute<SerializeField>() != null)) continue;
                object value = f.GetValue(target);
                Type type = f.FieldType;
                if (type.IsArray && type.GetArrayRank() == 1 && Placeable(type.GetElementType()) && (value == null || ((Array)value).Length == 0))
                {
                    Array array = Array.CreateInstance(type.GetElementType(), arrayLength);
                    for (int i = 0; i < arrayLength; i++) array.SetValue(Placeholder(type.GetElementType(), f.Name + i, target), i);
                    f.SetValue(target, array);
                }
                else if (Placeable(type) && (value == null || (value is UnityEngine.Object o && !o)))
                {
                    f.SetValue(target, Placeholder(type, f.Name, target));
                }
                else if (type == typeof(AnimationCurve) && (value == null || ((AnimationCurve)value).keys == null))
                {
                    f.SetValue(target, new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));
                }
            }
        }
        return target;
    }

    static bool Placeable(Type type) =>
        typeof(UnityEngine.Object).IsAssignableFrom(type) && type.Assembly == typeof(GameObject).Assembly && type != typeof(UnityEngine.Object)
        && type != typeof(MonoBehaviour) && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(StateMachineBehaviour);

    /// <summary>A blank object of the type: assets are new, components ride on a child of the owner.</summary>
    public static object Placeholder(Type type, string name, Component owner)
    {
        if (type == typeof(GameObject))
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            return go;
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            if (type == typeof(Transform)) return go.transform;
            Component component = go.AddComponent(type);
            if (component is Renderer renderer) renderer.sharedMaterial = new Material { name = name };
            return component;
        }
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
        asset.name = name;
        if (asset is AudioMixerGroup group) group.audioMixer = new AudioMixer();
        return asset;
    }
}
