/*
 * Wraps a list in a serializable object with a single Items field, because JsonUtility cannot use
 * a bare list as the JSON root. Text read by FromJson must therefore have the form
 * {"Items":[...]}.
 */
using System.Collections.Generic;
using UnityEngine;

public static class JsonHelper
{
    public static List<T> FromJson<T>(string json)
    {
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
        return wrapper.Items;
    }

    public static string ToJson<T>(List<T> List)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = List;
        return JsonUtility.ToJson(wrapper);
    }

    public static string ToJson<T>(List<T> List, bool prettyPrint)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = List;
        return JsonUtility.ToJson(wrapper, prettyPrint);
    }

    /// <summary>
    /// Serializable so that JsonUtility writes and reads the Items field.
    /// </summary>
    [System.Serializable]
    private class Wrapper<T>
    {
        public List<T> Items;
    }
}
