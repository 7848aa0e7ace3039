using UnityEngine;

/// <summary>
/// 界面基类 (不是 MonoBehaviour): ViewManager 创建它并设置 RootObject (窗口根物体), 然后按顺序调用
/// OnLoadCompleted (子类在这里 AutoSetGoProperty(this) 绑定 ui_ 字段并显示), AddListener,
/// 场景进入时 origin_Start (只一次) 与 OnEnterStackTop, 被压住时 OnExitStackTop, 场景关闭时 OnDestroy.
/// </summary>
public abstract class UIView<T> : IView, IRootObject
{
	public GameObject RootObject { get; set; }

	/// <summary>窗口里名为 RootBg 的背景节点 (没有时为空)</summary>
	public Transform ui_RootBg
	{
		get
		{
			return RootObject != null ? GameObjectExtension.FindChildDeep(RootObject.transform, "RootBg") : null;
		}
	}

	private bool mStarted;

	protected virtual void OnLoadCompleted()
	{
	}

	protected virtual void AddListener()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	public virtual void OnEnterStackTop()
	{
	}

	protected virtual void OnExitStackTop()
	{
	}

	public virtual void origin_Start()
	{
	}

	public void HandleStart()
	{
		if (!mStarted)
		{
			mStarted = true;
			origin_Start();
		}
	}

	public void Show()
	{
		if (RootObject != null)
		{
			RootObject.SetActive(true);
		}
	}

	protected static K Instantiate<K>(K original) where K : Object
	{
		return Object.Instantiate(original);
	}

	protected static void DestroyImmediate(Object obj)
	{
		Object.DestroyImmediate(obj);
	}

	/// <summary>按名字/路径把 ui_ 字段绑定到窗口节点</summary>
	protected void AutoSetGoProperty(T view)
	{
		UIBinder.Bind(view, RootObject);
	}

	public static void AutoSetGoProperty<K>(K view) where K : UIView<T>
	{
		UIBinder.Bind(view, view.RootObject);
	}

	void IView.OnLoadStart()
	{
	}

	void IView.OnLoadCompleted()
	{
		OnLoadCompleted();
		AddListener();
	}

	void IView.OnEnable()
	{
	}

	void IView.OnDisable()
	{
	}

	void IView.OnDestroy()
	{
		OnDestroy();
	}

	void IView.OnExitStackTop()
	{
		OnExitStackTop();
	}
}
