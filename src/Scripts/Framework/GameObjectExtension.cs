/*
 * Extension helpers on GameObject: get or add a component, return an object to MonoObjectPool, and
 * set a layer on a whole hierarchy including inactive children. FindChildDeep is the name search
 * that UIBinder uses for ui_ fields.
 */
using UnityEngine;

/// <summary>
/// GameObject 的扩展: 取/加组件, 放回物体池, 设置层 (含子物体)
/// </summary>
public static class GameObjectExtension
{
	public static T getOrAddComponent<T>(this GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		return comp;
	}

	public static T getOrAddComponent<T>(this Component comp) where T : Component
	{
		return comp.gameObject.getOrAddComponent<T>();
	}

	public static T getComponent<T>(this GameObject go) where T : Component
	{
		return go.GetComponent<T>();
	}

	/// <summary>
	/// 放回 MonoObjectPool (不是池中物体则销毁)
	/// </summary>
	public static void recycle(this GameObject go)
	{
		if (go != null)
		{
			MonoObjectPool.Singleton.recycle(go);
		}
	}

	public static void setLayer(this GameObject go, string layerName)
	{
		int layer = LayerMask.NameToLayer(layerName);
		// Passing true to GetComponentsInChildren includes inactive descendants as well as the
		// object itself.
		foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
		{
			t.gameObject.layer = layer;
		}
	}

	/// <summary>
	/// 设置自身及所有子孙(含隐藏)的层
	/// </summary>
	public static void SetGameObjectLayer(this GameObject go, int layer)
	{
		foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
		{
			t.gameObject.layer = layer;
		}
	}

	/// <summary>
	/// 在 root 及其所有子孙中(含隐藏的)按名字查找, 先自身后逐层向下
	/// </summary>
	internal static Transform FindChildDeep(Transform root, string name)
	{
		// Depth-first and pre-order: the root is checked first, then each child subtree in full
		// before its next sibling, so the first match in that order wins when names repeat.
		if (root.name == name)
		{
			return root;
		}
		for (int i = 0; i < root.childCount; i++)
		{
			Transform found = FindChildDeep(root.GetChild(i), name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
}
