/*
 * Wraps a Dictionary so that lookups never throw: get returns default(V) for a missing key, so a
 * stored null and an absent key look the same. add overwrites an existing key, and Container
 * exposes the live dictionary.
 */
using System.Collections.Generic;

/// <summary>
/// 字典的简单包装: get 找不到时返回默认值 (null), add 覆盖同键; Container 供遍历
/// </summary>
public class Map<K, V>
{
    public Dictionary<K, V> Container { get; private set; }

    public Map()
    {
        Container = new Dictionary<K, V>();
    }

    public V get(K key)
    {
        V value;
        Container.TryGetValue(key, out value);
        return value;
    }

    public void add(K key, V value)
    {
        Container[key] = value;
    }

    public void remove(K key)
    {
        Container.Remove(key);
    }

    public bool ContainsKey(K key)
    {
        return Container.ContainsKey(key);
    }

    public void clear()
    {
        Container.Clear();
    }
}
