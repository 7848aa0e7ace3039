/*
 * Ordered key-value store: a key list holds the order and a dictionary holds the values, with each
 * key present at most once.
 */
using System.Collections.Generic;

/// <summary>
/// 按加入顺序排列的键值队列: Container 是按顺序的键, peek(键) 取值 (不出队), insert 插到指定位置
/// </summary>
public class NoneBlockingSequenceQueue<K, V>
{
	private readonly List<K> mKeys = new List<K>();
	private readonly Dictionary<K, V> mValues = new Dictionary<K, V>();

	public List<K> Container
	{
		get
		{
			return mKeys;
		}
	}

	public void add(K key, V value)
	{
		insert(mKeys.Count, key, value);
	}

	public void insert(int index, K key, V value)
	{
		// Re-adding a key moves it. After the removal the list is one shorter, so index is
		// clamped: with [a,b,c], insert(3,a) gives [b,c,a].
		if (mValues.ContainsKey(key))
		{
			mKeys.Remove(key);
			index = System.Math.Min(index, mKeys.Count);
		}
		mKeys.Insert(index, key);
		mValues[key] = value;
	}

	public V peek(K key)
	{
		V value;
		mValues.TryGetValue(key, out value);
		return value;
	}

	public void clear()
	{
		mKeys.Clear();
		mValues.Clear();
	}
}
