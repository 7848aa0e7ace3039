/*
 * Pools inactive copies under the pooled object's name. add stores a hidden template child plus
 * count copies, spawn pops a free copy or clones the template, and recycle pushes it back. Because
 * the name is the key, spawn resets it after Unity appends a clone suffix, and recycle destroys
 * anything whose name matches no pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物体池: add 登记模板(按物体名), spawn 取出一个(没有就复制模板), GameObject.recycle() 放回;
/// 取出/放回时调用物体上 IRecyclable 的 onSpawn/onRecycle
/// </summary>
public class MonoObjectPool : SingletonBehaviour<MonoObjectPool>
{
	private class Pool
	{
		public GameObject template;
		public Stack<GameObject> free = new Stack<GameObject>();
	}

	private readonly Dictionary<string, Pool> mPools = new Dictionary<string, Pool>();

	/// <summary>
	/// 登记模板并预先复制 count 个; 模板在池中另存一份, 原物体所在界面销毁后仍可用; hideSource 为 true 时隐藏界面上的原物体
	/// </summary>
	public void add(GameObject source, int count, bool hideSource)
	{
		if (source == null)
		{
			return;
		}
		if (hideSource)
		{
			source.SetActive(false);
		}
		// A second add with the same name only hides the source; the template and copies from the
		// first call are kept.
		if (mPools.ContainsKey(source.name))
		{
			return;
		}
		Pool pool = new Pool();
		pool.template = (GameObject)Instantiate(source, TransformExt, false);
		pool.template.name = source.name;
		pool.template.SetActive(false);
		mPools[source.name] = pool;
		for (int i = 0; i < count; i++)
		{
			GameObject go = (GameObject)Instantiate(pool.template, TransformExt, false);
			go.name = source.name;
			pool.free.Push(go);
		}
	}

	public GameObject spawn(string name)
	{
		Pool pool;
		if (!mPools.TryGetValue(name, out pool))
		{
			return null;
		}
		GameObject go = pool.free.Count > 0 ? pool.free.Pop() : (GameObject)Instantiate(pool.template, TransformExt, false);
		go.name = name;
		go.SetActive(true);
		foreach (IRecyclable item in go.GetComponents<IRecyclable>())
		{
			item.onSpawn();
		}
		return go;
	}

	/// <summary>
	/// 放回池中; 不是池中取出的物体直接销毁
	/// </summary>
	public void recycle(GameObject go)
	{
		Pool pool;
		if (!mPools.TryGetValue(go.name, out pool))
		{
			Destroy(go);
			return;
		}
		foreach (IRecyclable item in go.GetComponents<IRecyclable>())
		{
			item.onRecycle();
		}
		go.SetActive(false);
		// Reparenting under the pool object detaches the item from whatever parent it was used in.
		go.transform.SetParent(TransformExt, false);
		pool.free.Push(go);
	}
}
