/*
 * Attaches an untyped Data value and a string-keyed store of objects to a GameObject. AddOrSet
 * overwrites an existing key instead of throwing, Get returns defaultValue for a missing key, and
 * clear empties both, while destruction empties only the store.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Used to extend UnityEngine's Internal Objects
/// </summary>
public class CustomObject : MonoBehaviour
{
    public object Data { get; set; }

    private Dictionary<string, object> saverMap = new Dictionary<string, object>();

    public void AddOrSet(string key, object value)
    {
        if (saverMap.ContainsKey(key))
        {
            saverMap[key] = value;
        }
        else
        {
            saverMap.Add(key, value);
        }
    }

    public object Get(string key, object defaultValue = null)
    {
        if (saverMap.ContainsKey(key))
        {
            return saverMap[key];
        }
        else
        {
            return defaultValue;
        }
    }

    public void clear()
    {
        this.Data = null;
        saverMap.Clear();
    }

    void OnDestroy()
    {
        saverMap.Clear();
    }
}
