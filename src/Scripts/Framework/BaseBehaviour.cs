/*
 * Base MonoBehaviour that caches its GameObject and Transform on first access. It records the id
 * of every coroutine or delayed call it starts on CoroutineManager, so OnDestroy can stop them all
 * at once. Unity messages are empty virtual methods that subclasses override; a subclass that
 * overrides OnDestroy must call the base to keep that cleanup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 所有脚本的基类: 缓存 gameObject/transform, Unity 消息都是可重写的虚方法
/// </summary>
public class BaseBehaviour : MonoBehaviour
{
	private GameObject mGameObject;
	private Transform mTransform;
	/// <summary>
	/// Ids handed out by CoroutineManager. Entries for routines that finished on their own stay
	/// here until stopCoroutine or OnDestroy removes them.
	/// </summary>
	private readonly List<long> mCoroutines = new List<long>();

	public GameObject GameObjectExt
	{
		get
		{
			if (mGameObject == null)
			{
				mGameObject = gameObject;
			}
			return mGameObject;
		}
	}

	public Transform TransformExt
	{
		get
		{
			if (mTransform == null)
			{
				mTransform = transform;
			}
			return mTransform;
		}
	}

	/// <summary>
	/// 把 view 中名字含 ui_ 的字段绑定到本物体下同名(去掉 ui_)的节点
	/// </summary>
	protected void AutoSetUIProperty<T>(T view)
	{
		UIBinder.Bind(view, GameObjectExt);
	}

	public T getComponent<T>() where T : Component
	{
		return GameObjectExt.GetComponent<T>();
	}

	public Transform getChild(string path)
	{
		return TransformExt.Find(path);
	}

	/// <summary>
	/// 在 CoroutineManager 上开启与本脚本相关联的协程, 脚本销毁时停止
	/// </summary>
	public long startCoroutine(IEnumerator co)
	{
		long id = CoroutineManager.Singleton.startCoroutine(co);
		mCoroutines.Add(id);
		return id;
	}

	public void stopCoroutine(long id)
	{
		CoroutineManager.Singleton.stopCoroutine(id);
		mCoroutines.Remove(id);
	}

	/// <summary>
	/// 延时 (游戏时间, 秒) 执行, 返回的 id 可交给 cancelDelayCall
	/// </summary>
	public long delayCall(float delayedTime, Action callback)
	{
		long id = CoroutineManager.Singleton.delayedCall(delayedTime, callback);
		mCoroutines.Add(id);
		return id;
	}

	public long delayCall(float delayedTime, Action<object> callback, object param)
	{
		long id = CoroutineManager.Singleton.delayedCall(delayedTime, callback, param);
		mCoroutines.Add(id);
		return id;
	}

	public void cancelDelayCall(long id)
	{
		// Delayed calls are coroutines on the same manager, so cancelling one is the same
		// stop-and-forget as stopCoroutine.
		stopCoroutine(id);
	}

	public virtual void Awake()
	{
	}

	public virtual void OnEnable()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnDisable()
	{
	}

	protected virtual void OnDestroy()
	{
		if (mCoroutines.Count > 0 && CoroutineManager.Singleton != null)
		{
			foreach (long id in mCoroutines)
			{
				CoroutineManager.Singleton.stopCoroutine(id);
			}
		}
		// The list is cleared even when nothing was stopped, so a second call does nothing.
		mCoroutines.Clear();
	}

	public virtual void OnLevelWasLoaded(int level)
	{
	}

	public virtual void OnApplicationPause(bool paused)
	{
	}

	public virtual void OnApplicationQuit()
	{
	}
}
