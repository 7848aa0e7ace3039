/*
 * Groups existing objects in lists keyed by their name. contains is true only when the list for
 * that name has at least one item, and nothing is ever removed here.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按名字存放已创建好的物体 (主城模型预加载)
/// </summary>
public class ObjPool
{
	private readonly Dictionary<string, List<GameObject>> mItems = new Dictionary<string, List<GameObject>>();

	public bool contains(string name)
	{
		List<GameObject> list;
		return mItems.TryGetValue(name, out list) && list.Count > 0;
	}

	public void pushItem(GameObject item)
	{
		List<GameObject> list;
		if (!mItems.TryGetValue(item.name, out list))
		{
			list = new List<GameObject>();
			mItems[item.name] = list;
		}
		list.Add(item);
	}
}
