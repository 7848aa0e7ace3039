/*
 * Base for UI windows driven by WindowManager. onOpen stores the parent transform, parameter and
 * layout, then onShow loads the prefab from Resources, attaches it, lets subclasses bind fields
 * and listeners, and starts every BaseWindowBehavior found under it. onUpdate then gives those
 * behaviours a one-time late-open call followed by per-frame updates. onClose reverses the work:
 * it closes any child, stops tracked coroutines, removes listeners, notifies behaviours and
 * destroys the prefab, briefly blocking raycasts on the main city window and the parent until a
 * delayed call restores them. Coroutines, delayed calls and UI event bindings started through this
 * class are recorded so close can cancel or reset them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 所有UI窗口基类
/// 1.生成/删除窗口
/// 2.生命周期管理
/// 3.窗口逻辑代码管理
/// </summary>
public class BaseWindow
{	
	protected GameObject gameObject
	{
		get
		{
			return mWinPrefab;
		}
	}

    /// <summary>
    /// 窗口名字
    /// </summary>
	public string Name;

    /// <summary>
    /// Set true at the start of onOpen and false before any teardown in onClose, so a repeated or
    /// re-entrant open or close does no setup or teardown a second time.
    /// </summary>
    public bool IsOpen { get; private set; }

    /// <summary>
    /// When null, onShow loads the prefab from Resources by Name instead.
    /// </summary>
    public string PrefabPath;

    protected GameObject mWinPrefab;
    protected BaseWindow mParent;
    protected BaseWindow mChild;
    protected Transform mParentTrans;
    protected UILayout mLayout;
    protected object mWinParam;
    protected BaseWindowBehavior[] mWinBehaviorArr;
    /// <summary>
    /// Reset to false on each show so the next onUpdate runs onLateWinOpen once before any
    /// onWinUpdate.
    /// </summary>
    protected bool mLateOpened;
    /// <summary>
    /// Ids of coroutines and delayed calls started through this window; stopAllCoroutine cancels
    /// them all on close.
    /// </summary>
    protected List<long> mCoroutines = new List<long>();

    /// <summary>
    /// Multicast callback invoked once during onClose and then dropped.
    /// </summary>
    protected Action mWinCellCallback;
    protected bool mAudioFlag = true;

    /// <summary>
    /// Records which event types were bound on each object by addUIEventListeners, so
    /// removeUIListeners can null exactly those handlers.
    /// </summary>
    private Map<GameObject, List<UIEventType>> mEvtObjs = new Map<GameObject, List<UIEventType>>();

    public BaseWindow(string name ,string path)
    {
        Name = name;
        PrefabPath = path;
    }
    public BaseWindow(string name)
    {
        Name = name;
    }
	public void setParentWin(BaseWindow window)
	{
		mParent = window;
	}

    /// <summary>
    /// Null until onShow has instantiated the prefab and again after onClose, so callers such as
    /// getChild(string) need the window to be shown.
    /// </summary>
    public Transform TransformExt
    {
        get
        {
            if (mWinPrefab != null)
            {
                return mWinPrefab.transform;
            }
            return null;
        }

    }

	public BaseWindow getParent()
	{
		return mParent;
	}
	
	public BaseWindow getChild()
	{
		return mChild;
	}

    /// <summary>
    /// 打开子窗口
    /// </summary>
    /// <param name="name">Name.</param>
    /// <param name="winParam">Window parameter.</param>
    /// <param name="layout">Layout.</param>
    public virtual void openChildWindow(string name, object winParam = null, UILayout layout = UILayout.Center)
	{
		// An already open child is closed first, so through this method the window keeps only one
		// open child.
		if (null != mChild && true == mChild.IsOpen)
		{
			mChild.onClose();
		}
		BaseWindow win = SingletonTemplate<WindowManager>.Singleton.getWindowMap().get(name);

		// The child is opened under this window's own parent transform, not inside this window,
		// and nothing happens if the name is unknown or that window is already open.
		if (null != win && false == win.IsOpen)
		{
			win.mParent = this;
			mChild = win;
			win.onOpen(this.mParentTrans, winParam, layout);
		}
	}
	
    /// <summary>
    /// 打开当前窗口
    /// </summary>
    /// <param name="parent">Parent.</param>
    /// <param name="winParam">Window parameter.</param>
    /// <param name="layout">Layout.</param>
    public virtual void onOpen(Transform parent, object winParam = null, UILayout layout = UILayout.Center)
	{
		// Setup runs only on the first call; a repeated call while open still triggers the guide
		// check and the event below.
		if (false == IsOpen)
		{
			IsOpen = true;
			mParentTrans = parent;
			mWinParam = winParam;
			mLayout = layout;
			onShow();
		}

		 if (!(this is GuideWindow))//引导窗口需要特殊处理
        {
            SingletonTemplate<GuideMgr>.Singleton.tryToGuideNext();
        }

        // Broadcasts this window's Name on the global dispatcher on every call.
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000014, Name);
    }

	
	/// <summary>
	/// Binds public fields through reflection. Every field whose name contains "ui_" is filled with
	/// the component of that field's type found under the prefab, using the field name with all
	/// "ui_" removed; for example, a Transform field ui_MainCountry is looked up as MainCountry. A
	/// missing match logs an error and leaves the field unchanged. Needs mWinPrefab, so call it
	/// from onShow.
	/// </summary>
	protected void AutoSetUIProperty<T>(T view)
	{
		Type type = view.GetType();
		System.Reflection.FieldInfo[] fieldInfoArr = type.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		Component tempComponent;
		for (int i = 0; i < fieldInfoArr.Length; ++i)
		{
			if( !fieldInfoArr[i].Name.Contains("ui_")) continue;

			tempComponent = mWinPrefab.FindScriptInChild(fieldInfoArr[i].FieldType, fieldInfoArr[i].Name.Replace("ui_", string.Empty));
			if(null == tempComponent)
			{
				Debug.LogError(fieldInfoArr[i].Name + ". is not find in " + type.Name);
				continue;
			}
			fieldInfoArr[i].SetValue(view, tempComponent);			
		}
	}
	
	protected virtual void onShow()
	{
		// The prefab is reused if it still exists; otherwise it is loaded from PrefabPath or, when
		// that is null, from Name.
		if (mWinPrefab == null) mWinPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(PrefabPath ?? Name));
		// SetParent with false keeps the prefab's local layout rather than its world position;
		// moving it to the last sibling index draws it above the parent's other children.
		mWinPrefab.transform.SetParent(mParentTrans, false);
		mWinPrefab.transform.SetSiblingIndex(mParentTrans.childCount - 1);
        PlayOpenMusic();
        // Order matters: fields are bound and components cached before behaviours run onWinOpen,
        // and listeners are added last.
        OnAutoSetUIProperty();
		cacheComponents();
		// Each behaviour receives its owner and the window parameter before onWinOpen, so it can
		// read both there.
		mWinBehaviorArr = mWinPrefab.GetComponentsInChildren<BaseWindowBehavior>();
		if (null != mWinBehaviorArr)
		{
			for (int i = 0; i < mWinBehaviorArr.Length; ++i)
			{
				mWinBehaviorArr[i].setOwner(this);
				mWinBehaviorArr[i].setParameter(mWinParam);
				mWinBehaviorArr[i].onWinOpen();
			}
		}
		
		mLateOpened = false;
        addListeners();
	}

    /// <summary>
    /// 播放界面音效
    /// </summary>
    protected virtual void PlayOpenMusic() { }

    /// <summary>
    /// 窗口关闭时，音效，注意：这个函数如果用到window进行播音操作，可能window已经为null，因为窗口用了动画渐变效果
    /// 由于Unity加载音效机制问题，加载中可能会报空异常
    /// </summary>
    protected virtual void PlayCloseMusic() { }

    /// <summary>
    /// 播放UI界面音乐
    /// </summary>
    /// <param name="id"></param>
    public void playUIAudio(int id = 1)
    {
        if (mAudioFlag)
        {
            SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(id);
        }
    }

    /// <summary>
    /// 不播放界面背景的声音
    /// </summary>
    /// <returns></returns>
    protected virtual bool IgnoreWndMusic()
    {
        // Returns false for the listed window names and true for any other name.
        string winName = this.Name;
        switch (winName)
        {
            case "MainCityMain":
			    return false;
            case "MainCityMain_IOS":
                return false;
            case "LoginMain":
                return false;
            case "LoginServerList":
                return false;
            case "AnnounceMent":
                return false;
            case "LoginRoleSelectMain":
                return false;
            case "LoadingScreen":
                return false;
            case "RollNotifier":
                return false;
            case "NotifyTip":
                return false;                        
            case "UIPanelChatBiaoqing":
                return false;
            case "AssignmentMain":
                return false;
            case "GameStore":
                return false;
        }
        return true;
    }

    /// <summary>
    /// 同时需要组件先获取的，需要自己重写进行缓存.
    /// </summary>
    protected virtual void cacheComponents()
	{
		
	}
	
    /// <summary>
    /// 同时需要组件先清理的，需要自己重写进行缓存.
    /// </summary>
	protected virtual void clearComponents()
	{
		// Runs each behaviour's clearCommponts; onClose calls this before the behaviours'
		// onWinClose.
		if (mWinPrefab != null)
		{
			mWinBehaviorArr = mWinPrefab.GetComponentsInChildren<BaseWindowBehavior>();
			if (null != mWinBehaviorArr)
			{
				for (int i = 0; i < mWinBehaviorArr.Length; ++i)
				{
					mWinBehaviorArr[i].clearCommponts();
				}
			}
		}
	}
	
	public Transform getChild(string path)
	{
		return TransformExt.Find(path);
	}
	
    /// <summary>
    /// 自动获取属性值
    /// 注意：在onshow周期里调用该方法保证所有子类获取到了相应的引用对象
    /// </summary>
    protected virtual void OnAutoSetUIProperty() { }

    /// <summary>
    /// 添加事件监听器
    /// </summary>
    protected virtual void addListeners() { }
	
    /// <summary>
    /// 移除已有的监听器
    /// </summary>
	protected virtual void removeListeners() { }

    /// <summary>
    /// 将回调动画表现添加到窗口内
    /// </summary>
    /// <param name="callback"></param>
    public virtual void addCellEvent(Action callback)
    {
        mWinCellCallback += callback;
    }

    /// <summary>
    /// 从窗口内移除回调
    /// </summary>
    /// <param name="callback"></param>
    public virtual void removeCellEvent(Action callback)
    {
        mWinCellCallback -= callback;
    }

    /// <summary>
    /// 关闭窗口，包括已经开启的子窗口
    /// </summary>
    public virtual void onClose()
    {
		// A window whose prefab is already gone counts as closed, so the method returns at once.
		if(mWinPrefab == null)
        {
			IsOpen = false;
		}
		if(!IsOpen)
		{
			return;
		}
        // Cleared before teardown so that a close reached again during this one, for example from
        // a child or a behaviour, returns early.
        IsOpen = false;

		if (null != mChild)
		{
			if( mChild.IsOpen )
			{
				mChild.onClose();
			}			
		}

        // Coroutines are stopped before listeners and behaviours are torn down, so none of them
        // keeps running against a half-closed window.
        stopAllCoroutine();

        //移除监听器
		removeListeners();
        removeUIListeners();

        //需要组件先清理的方法
        clearComponents();

        if (null != mWinCellCallback)
        {
            mWinCellCallback();
            mWinCellCallback = null;
        }

        // Behaviours are fetched fresh from the prefab and get onWinClose after clearCommponts and
        // the cell callbacks.
        if (mWinPrefab != null)
        {
            mWinBehaviorArr = mWinPrefab.GetComponentsInChildren<BaseWindowBehavior>();
            if (null != mWinBehaviorArr)
            {
                for (int i = 0; i < mWinBehaviorArr.Length; ++i)
                {
                    mWinBehaviorArr[i].onWinClose();
                }
            }
        }

        // 窗口关闭事件
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000015, Name);

        // Raycasts on the main city window and on the parent are turned off through a CanvasGroup
        // here, and the delayed call below turns them back on about 0.1 seconds later.
        BaseWindow mainWindow = SingletonTemplate<WindowManager>.Singleton.getWindow(WinNames.MainCityMain);
        if (null != mainWindow && null != mainWindow.TransformExt)
		{
			mainWindow.TransformExt.gameObject.getOrAddComponent<CanvasGroup>().blocksRaycasts = false;
		}
		
		if (null != mParent && null != mParent.TransformExt)
		{
			mParent.TransformExt.gameObject.getOrAddComponent<CanvasGroup>().blocksRaycasts = false;
		}


        mChild = null;
		mWinBehaviorArr = null;
		mWinParam = null;
		// Unity defers Destroy to the end of the frame; the field is nulled afterwards so the next
		// onShow instantiates a fresh prefab.
		UnityEngine.Object.Destroy(mWinPrefab);

        //播结束音效
        this.unloadRes();
        PlayCloseMusic();
        mWinPrefab = null;

        //延迟清理
		if (true == CoroutineManager.Singleton.isActiveAndEnabled)
		{
            // This call is not recorded in mCoroutines, so a later stopAllCoroutine on this window
            // does not cancel it.
            CoroutineManager.Singleton.delayedCall( 0.1f, () => {

                BaseWindow mainWindow2 = SingletonTemplate<WindowManager>.Singleton.getWindow(WinNames.MainCityMain);
                if (null != mainWindow2 && null != mainWindow2.TransformExt)
                {
                    mainWindow2.TransformExt.gameObject.getOrAddComponent<CanvasGroup>().blocksRaycasts = true;
                }

                if (null != mParent && null != mParent.TransformExt)
                {
                    mParent.TransformExt.gameObject.getOrAddComponent<CanvasGroup>().blocksRaycasts = true;
                    mParent = null;
                }
                
                if (!(this is GuideWindow))
                {
                    SingletonTemplate<GuideMgr>.Singleton.tryToGuideNext();
                }

                this.joyStickerCheck();
                return;
            });
        }
        DeviceProfiler.TryCollectMemory();
    }

    //关闭窗口时,joyStick的状态
    private void joyStickerCheck()
    { 
    }

    /// <summary>
    /// 卸载资源用于特殊特殊窗口进行手动的资源卸载
    /// </summary>
    protected virtual void unloadRes() { }

	/// <summary>
	/// 刷新窗口，当不重新生成窗口的时候，可以使用该方法.
	/// </summary>
	public virtual void refresh(object obj = null)
    {
        // Needs an existing prefab. Fetches the behaviours again and passes obj to each
        // refreshView without rerunning the open hooks.
        mWinBehaviorArr = mWinPrefab.GetComponentsInChildren<BaseWindowBehavior>();
        if (null != mWinBehaviorArr)
        {
            for (int i = 0; i < mWinBehaviorArr.Length; ++i)
            {
                mWinBehaviorArr[i].setOwner(this);
                mWinBehaviorArr[i].refreshView(obj);
            }
        }
    }
    public virtual void onUpdate(float deltaTime)
    {
        if (!IsOpen)
            return;

        if (mWinBehaviorArr == null)
            return;

        // The first update after a show calls onLateWinOpen on every behaviour and skips
        // onWinUpdate; later updates call onWinUpdate with deltaTime.
        if (!mLateOpened)
        {
            for (int i = 0; i < mWinBehaviorArr.Length; ++i)
            {
                mWinBehaviorArr[i].onLateWinOpen();
            }
            mLateOpened = true;
        }
        else
        {
            for (int i = 0; i < mWinBehaviorArr.Length; ++i)
            {
                mWinBehaviorArr[i].onWinUpdate(deltaTime);
            }
        }
    }

    /// <summary>
    /// 快速添加按钮监听
    /// </summary>
    /// <param name="btnObj"></param>
    /// <param name="handler"></param>
    protected void addButtonListeners(GameObject btnObj, UnityAction handler)
    {
        // Adds to the button's existing onClick listeners instead of replacing them; an object
        // without a Button only logs an error.
        if (btnObj == null || handler == null) return;
        Button btnCmp = btnObj.GetComponent<Button>();
        if(btnCmp != null)
        {
            btnCmp.onClick.AddListener(handler);
        }
        else
        {
            Logger.err("you passed a invalid gameobjct");
        }

    }

    /// <summary>
    /// 快速添加按钮监听
    /// </summary>
    /// <param name="btn"></param>
    /// <param name="handler"></param>
    protected void addButtonListeners(Button btnCmp, UnityAction handler)
    {
        if (btnCmp == null || handler == null) return;
        btnCmp.onClick.AddListener(handler);
    }
	
    /// <summary>
    /// 使用UI对象的监听器添加方法
    /// </summary>
    /// <param name="go"></param>
    /// <param name="handler"></param>
    /// <param name="type"></param>
    protected virtual void addUIEventListeners(GameObject go, EventTriggerListener.VoidDelegate handler, UIEventType type = UIEventType.OnClick)
    {
        // resetHandler replaces the object's single handler for this type; the object and type
        // pair is recorded only once, however often it is bound, for removal on close.
        if (resetHandler(go, handler, type))
        {
            List<UIEventType> typeLst;
            if (mEvtObjs.ContainsKey(go))
            {
                typeLst = mEvtObjs.get(go);
                if (typeLst.IndexOf(type) < 0)
                {
                    typeLst.Add(type);
                }
            }
            else
            {
                typeLst = new List<UIEventType> ();
                if (typeLst.IndexOf(type) < 0)
                {
                    typeLst.Add(type);
                }
                mEvtObjs.add(go, typeLst);
            }
        }
    }

    /// <summary>
    /// 清除已绑定的UI对象事件
    /// </summary>
    protected virtual void removeUIListeners()
    {
        // Resets each recorded handler to null instead of removing the listener component, then
        // forgets all records.
        foreach (var item in mEvtObjs.Container)
        {
            foreach (var evtType in item.Value)
            {
                this.resetHandler(item.Key, null, evtType);
            }
        }
        mEvtObjs.clear();
    }

    /// <summary>
    /// 重置监听器
    /// </summary>
    /// <param name="go"></param>
    /// <param name="handler"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    protected bool resetHandler(GameObject go, EventTriggerListener.VoidDelegate handler, UIEventType type)
    {
        // Returns false and changes nothing for a null object, an object without a listener, or an
        // unhandled event type; true means the handler slot was assigned.
        if (go == null) return false;
        EventTriggerListener evtListener = EventTriggerListener.Get(go);
        if (evtListener == null)
        {
            Logger.err("EventTriggerListener is null " + go.name);
            return false;
        }
        switch (type)
        {
            case UIEventType.OnClick:
                evtListener.onClick = handler;
                break;
            case UIEventType.OnDown:
                evtListener.onDown = handler;
                break;
            case UIEventType.OnEnter:
                evtListener.onEnter = handler;
                break;
            case UIEventType.OnExit:
                evtListener.onExit = handler;
                break;
            case UIEventType.OnSelect:
                evtListener.onSelect = handler;
                break;
            case UIEventType.OnUp:
                evtListener.onUp = handler;
                break;
            case UIEventType.OnUpdateSelect:
                evtListener.onUpdateSelect = handler;
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// 停止掉窗口相关的所有延时调用
    /// </summary>
    protected void stopAllCoroutine()
    {
        foreach (var id in mCoroutines)
        {
            CoroutineManager.Singleton.stopCoroutine(id);
        }
        mCoroutines.Clear();
    }

    public virtual void OnLevelWasLoaded(int level) 
    {
    }

    /// <summary>
    /// 延时执行某个函数
    /// </summary>
    /// <param name="delayedTime"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public long delayCall(float delayedTime, Action callback)
    {
        // The id is tracked so the call is cancelled if the window closes first.
        long id = CoroutineManager.Singleton.delayedCall(delayedTime, callback);
        mCoroutines.Add(id);
        return id;
    }

    /// <summary>
    /// 延时执行某个函数，带有参数传递
    /// </summary>
    /// <param name="delayedTime"></param>
    /// <param name="callback"></param>
    /// <param name="param"></param>
    /// <returns></returns>
    public long delayCall(float delayedTime, Action<object> callback, object param)
    {
        long id = CoroutineManager.Singleton.delayedCall(delayedTime, callback, param);
        mCoroutines.Add(id);
        return id;
    }

    /// <summary>
    /// 取消已经执行的延时调用
    /// </summary>
    /// <param name="id"></param>
    public void cancelDelayCall(long id)
    {
        // Same as stopCoroutine, which also removes the id from tracking.
        this.stopCoroutine(id);
    }

    /// <summary>
    /// 开启一个只与窗口相关联的协程
    /// </summary>
    /// <param name="co"></param>
    /// <returns></returns>
    public long startCoroutine(IEnumerator co)
    {
        long id = CoroutineManager.Singleton.startCoroutine(co);
        mCoroutines.Add(id);
        return id;
    }

    /// <summary>
    /// 停止一个只与窗口相关联的协程
    /// </summary>
    /// <param name="id"></param>
    public void stopCoroutine(long id)
    {
        CoroutineManager.Singleton.stopCoroutine(id);
        // Only the first matching id is removed; an id that is not tracked is still passed to the
        // manager.
        int index = mCoroutines.IndexOf(id);
        if (index >= 0)
        {
            mCoroutines.RemoveAt(index);
        }
    }
}
