/*
 * Tracks each window as an entry holding its resource name, its parent scene root and a view
 * instance created by reflection from the window object's name. Scene-level calls resolve a name
 * to entries with entriesOf and forward the lifecycle call to each. mEntered remembers entered
 * scene names, so a window that loads afterwards is entered at once. Destroy drops the entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理: SceneEx 加载完窗口资源后调用 InvokeViewCompleted(资源名, 窗口物体).
/// 界面类按窗口物体(预制体根节点)的名字找: 名字等于某个 IView 类名时创建该类, 设置 RootObject, 调 OnLoadCompleted;
/// 没有界面类而根上挂着旧窗口脚本 (BaseWindowBehavior) 时调它的 onWinOpen.
/// 窗口挂在场景根物体 (名字=场景名) 下, 所以按场景名发来的 Enter/Exit/Destroy 转给该场景里的界面;
/// 同名场景打开多个时, 指的是最后打开的那个 (场景栈只在栈顶进出).
/// </summary>
public class ViewManager
{
	private class Entry
	{
		public string name;
		public GameObject sceneRoot;
		public IView view;
	}

	/// <summary>
	/// Built once on first lookup and shared by all instances. It is keyed by simple class name, so
	/// when two types share a name, the one enumerated later wins.
	/// </summary>
	private static Dictionary<string, Type> mViewTypes;

	private readonly List<Entry> mEntries = new List<Entry>();
	private readonly HashSet<string> mEntered = new HashSet<string>();

	public void InvokeViewStart(string name)
	{
		foreach (Entry entry in entriesOf(name))
		{
			entry.view.OnLoadStart();
		}
	}

	public void InvokeViewCompleted(string name, GameObject go)
	{
		if (go == null || go.transform.parent == null)
		{
			return;	// 场景根物体 (顶层, 名字=场景名, 可能与界面类同名, 如 DecomposeSkillView) 不是窗口
		}
		Type type = findViewType(go.name);
		if (type == null)
		{
			BaseWindowBehavior window = go.GetComponent<BaseWindowBehavior>();
			if (window != null)
			{
				window.onWinOpen();	// 根上是旧窗口脚本 (如 ConnectingService): 窗口打开
			}
			return;	// 场景根物体或没有界面类的资源
		}
		IView view = (IView)Activator.CreateInstance(type);
		((IRootObject)view).RootObject = go;
		Entry entry = new Entry { name = name, sceneRoot = go.transform.parent != null ? go.transform.parent.gameObject : null, view = view };
		mEntries.Add(entry);
		view.OnLoadCompleted();
		if (entry.sceneRoot != null && mEntered.Contains(entry.sceneRoot.name))
		{
			enter(view);	// 场景已进入, 后到的窗口直接开始
		}
	}

	public void InvokeViewEnter(string name)
	{
		mEntered.Add(name);
		foreach (Entry entry in entriesOf(name))
		{
			enter(entry.view);
		}
	}

	public void InvokeViewExit(string name)
	{
		mEntered.Remove(name);
		foreach (Entry entry in entriesOf(name))
		{
			entry.view.OnExitStackTop();
		}
	}

	public void InvokeViewDestroy(string name)
	{
		mEntered.Remove(name);
		foreach (Entry entry in entriesOf(name))
		{
			// Removing here is safe because entriesOf returns a separate list.
			mEntries.Remove(entry);
			entry.view.OnDestroy();
		}
	}

	private static void enter(IView view)
	{
		// HandleStart comes before OnEnterStackTop so origin_Start runs once, before the first
		// enter.
		view.HandleStart();
		view.OnEnterStackTop();
	}

	/// <summary>名字对应的界面: 最后打开的同名场景里的全部界面, 或最后打开的这个窗口资源的界面</summary>
	private List<Entry> entriesOf(string name)
	{
		List<Entry> result = new List<Entry>();
		GameObject root = null;
		Entry own = null;
		// The backward scan takes the most recently added match for both the scene root and the
		// resource name.
		for (int i = mEntries.Count - 1; i >= 0; i--)
		{
			Entry entry = mEntries[i];
			if (root == null && entry.sceneRoot != null && entry.sceneRoot.name == name)
			{
				root = entry.sceneRoot;
			}
			if (own == null && entry.name == name)
			{
				own = entry;
			}
		}
		// The forward pass keeps load order; e.g. with windows A and B under the second scene root
		// named S, entriesOf("S") returns A then B and skips windows under an earlier S.
		foreach (Entry entry in mEntries)
		{
			if ((root != null && entry.sceneRoot == root) || entry == own)
			{
				result.Add(entry);
			}
		}
		return result;
	}

	private static Type findViewType(string goName)
	{
		if (mViewTypes == null)
		{
			mViewTypes = new Dictionary<string, Type>();
			foreach (Type t in typeof(ViewManager).Assembly.GetTypes())
			{
				if (typeof(IView).IsAssignableFrom(t) && typeof(IRootObject).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && t.GetConstructor(Type.EmptyTypes) != null)
				{
					mViewTypes[t.Name] = t;
				}
			}
		}
		Type type;
		mViewTypes.TryGetValue(goName, out type);
		return type;
	}
}
