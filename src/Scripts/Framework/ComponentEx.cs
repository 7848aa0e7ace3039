using System;
using System.Reflection;
using CLRSharp;
using UnityEngine;

/// <summary>
/// 界面子组件的基类 (不是 MonoBehaviour): DoStart(go) 里调用 AutoSetGoProperty(this, go) 绑定根物体与 ui_ 字段, 然后 origin_Start
/// </summary>
public class ComponentEx
{
	public GameObject gameObject;

	/// <summary>
	/// 热更脚本 (类名_L) 的实例, 没有热更脚本时为 null
	/// </summary>
	public CLRSharp_Instance lsInstance;

	public Transform transform
	{
		get { return gameObject != null ? gameObject.transform : null; }
	}

	/// <summary>
	/// 当前场景 (资源加载用)
	/// </summary>
	protected SceneEx _SceneCurrent
	{
		get { return SceneEx.Current; }
	}

	protected static T Instantiate<T>(T original) where T : UnityEngine.Object
	{
		return UnityEngine.Object.Instantiate(original);
	}

	protected static void DestroyImmediate(UnityEngine.Object obj)
	{
		UnityEngine.Object.DestroyImmediate(obj);
	}

	/// <summary>
	/// 记下根物体, 绑定 ui_ 字段, 再调用 HandleStart(参数) → origin_Start(参数)
	/// </summary>
	protected void AutoSetGoProperty<T>(T target, GameObject go, params object[] param)
	{
		gameObject = go;
		UIBinder.Bind(target, go);
		HandleStart(param);
	}

	/// <summary>
	/// 有热更类型 (类名_L) 时创建其实例, 否则走 origin_Start
	/// </summary>
	protected virtual void HandleStart(params object[] param)
	{
		ICLRType wantType = LSHelp.env != null ? LSHelp.env.GetType(GetType().FullName + "_L") : null;
		if (wantType != null)
		{
			lsInstance = LSHelp.Instantiate(wantType);
			LSHelp.CallOnLoadCompleted(wantType, lsInstance, MethodParamList.constEmpty());
		}
		else
		{
			origin_Start(param);
		}
	}

	protected object ViewSelf()
	{
		return this;
	}

	/// <summary>
	/// 把 view 中的 ui_ 字段绑定到本组件根物体下的节点
	/// </summary>
	protected void bind(object view, object[] param)
	{
		UIBinder.Bind(view, gameObject);
	}

	public virtual void origin_Start(params object[] param)
	{
	}
}

/// <summary>
/// 界面字段绑定 (UIView / ComponentEx / BaseBehaviour 共用): 名字含 ui_ 的字段或带 BindPathAttribute 的字段,
/// 有路径时按路径查找, 否则在根物体下(含自身, 含隐藏的)查找名为 "字段名去掉 ui_" 的节点, 取其 GameObject 或同类型组件
/// </summary>
public static class UIBinder
{
	public static void Bind(object target, GameObject root)
	{
		if (target == null || root == null)
		{
			return;
		}
		for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				BindPathAttribute attr = field.GetCustomAttribute<BindPathAttribute>();
				if (attr == null && !field.Name.Contains("ui_"))
				{
					continue;
				}
				bool isGo = field.FieldType == typeof(GameObject);
				if (!isGo && !typeof(Component).IsAssignableFrom(field.FieldType))
				{
					continue;
				}
				GameObject node = null;
				if (attr != null && !string.IsNullOrEmpty(attr.Path))
				{
					string path = attr.Path.StartsWith("./") ? attr.Path.Substring(2) : attr.Path;
					Transform t = root.transform.Find(path);
					node = t != null ? t.gameObject : null;
				}
				else
				{
					Transform t = GameObjectExtension.FindChildDeep(root.transform, field.Name.Replace("ui_", string.Empty));
					node = t != null ? t.gameObject : null;
				}
				if (node == null)
				{
					Debug.LogWarning(field.Name + " is not found in " + root.name + " for " + target.GetType().Name);
					continue;
				}
				object value = isGo ? (object)node : node.GetComponent(field.FieldType);
				if (value != null)
				{
					field.SetValue(target, value);
				}
			}
		}
	}
}
