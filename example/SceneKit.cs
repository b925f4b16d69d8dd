// Helpers that build a scene's objects in code, as a Unity scene file would hold them.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Kit
{
    /// <summary>A new object under the parent (a root object when the parent is null).</summary>
    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent);
        if (!active)
            go.SetActive(false);
        return go;
    }

    /// <summary>A new object holding one component.</summary>
    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    /// <summary>A text the player reads.</summary>
    public static Text Txt(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>A button the player taps, calling the handler as the scene's listener would.</summary>
    public static Button Btn(string name, Transform parent, UnityAction onClick, bool active = true)
    {
        GameObject go = Go(name, parent, active);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    /// <summary>
    /// Gives each unset engine field of the component (GameObject, Transform, Text, Image, Sprite,
    /// Animation, AudioSource ...) and each unset element of its engine arrays a blank placeholder:
    /// a child object named after the field, hidden when it is a plain GameObject. Cross-references
    /// between the game's own components are set by the scene itself.
    /// </summary>
    public static T Fill<T>(T c) where T : Component
    {
        for (Type type = c.GetType(); type != null && type.Assembly != typeof(Component).Assembly; type = type.BaseType)
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                    continue;
                if (f.FieldType.IsArray)
                {
                    Array array = (Array)f.GetValue(c);
                    if (array == null)
                        f.SetValue(c, array = Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    for (int i = 0; i < array.Length; i++)
                        if (array.GetValue(i) == null || array.GetValue(i).Equals(null))
                            array.SetValue(Placeholder(f.FieldType.GetElementType(), f.Name + i, c.transform), i);
                }
                else if (f.GetValue(c) == null || f.GetValue(c).Equals(null))
                    f.SetValue(c, Placeholder(f.FieldType, f.Name, c.transform));
            }
        }
        return c;
    }

    static object Placeholder(Type type, string name, Transform parent)
    {
        if (type == typeof(GameObject))
            return Go(name, parent, false);
        if (type == typeof(Transform))
            return Go(name, parent).transform;
        if (type == typeof(Sprite))
            return new Sprite();
        if (type == typeof(AudioClip))
            return new AudioClip();
        if (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Component).Assembly)
            return Go(name, parent).AddComponent(type);
        return null;
    }
}
