/*
 * Base for scripts placed on a window prefab. BaseWindow finds them under its prefab and calls the
 * hooks in this order: setOwner and setParameter, then onWinOpen at show; onLateWinOpen on the
 * first update and onWinUpdate on later ones; refreshView on refresh; and clearCommponts followed
 * by onWinClose at close. The default hooks do nothing, so subclasses override only the ones they
 * need and reach the window through mOwner.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 所有窗口内脚本基类
/// [对于窗口自带的脚本] 属性ui_component_name ：解析后为组件<br>
/// 如: 在属性声明里面带有ui_前缀，如ui_MainCountry: Transform，解析后为 MainCountry<br>
/// 相当于统一使用FindChild("路径/路径").GetComponent(组件);<br>
/// 用法
/// public Transform ui_MainCountry;
/// ...FindChild("country/MainCountry").GetComponent(Transform)<br>
/// 注意：对于配置窗口，属性必须声明为public，同时AutoSetUIProperty和cacheComponents不会主动调用
/// </summary>
public class BaseWindowBehavior : BaseBehaviour
{
    /// <summary>
    /// 所属窗口
    /// </summary>
	protected BaseWindow mOwner;

    /// <summary>
    /// 脚本所属窗口的参数
    /// </summary>
	protected object mParam;
    /// <summary>
    /// Gates playUIAudio; starts true.
    /// </summary>
    protected bool mAudioFlag = true;

    public BaseWindowBehavior() { }

    /// <summary>
    /// 设置脚本所属窗口
    /// </summary>
    /// <param name="owner"></param>
    public void setOwner(BaseWindow owner)
    {
        // Called before onWinOpen and again on every refresh.
        mOwner = owner;
    }

    /// <summary>
    /// 获取脚本所属窗口
    /// </summary>
    /// <returns></returns>
	public BaseWindow getOwner()
    {
		return mOwner;
	}

    /// <summary>
    /// 脚本所属窗口关闭
    /// </summary>
	public virtual void onWinClose()
    {

	}

    /// <summary>
    /// 清理组件
    /// </summary>
	public virtual void clearCommponts()
    {
		
	}

    /// <summary>
    /// 脚本所属窗口打开
    /// </summary>
    public virtual void onWinOpen()
    {
		
	}

    /// <summary>
    /// 设置窗口参数
    /// </summary>
    /// <param name="param"></param>
	public virtual void setParameter(object param)
    {
		// Stores the owning window's parameter, which is null when the window was opened without
		// one.
		mParam = param;
	}

    /// <summary>
    /// 窗口打开后更新调用
    /// </summary>
	public virtual void onLateWinOpen()
    {

	}

    /// <summary>
    /// 窗口的常规更新
    /// </summary>
    /// <param name="deltaTime"></param>
    public virtual void onWinUpdate(float deltaTime)
    {

    }
    /// <summary>
    /// Called by BaseWindow.refresh after setOwner, with the object that was passed to refresh.
    /// </summary>
    public virtual void refreshView(object obj)
    {

    }
    public void closeWindow()
    {
        // Closes the owning window only while it is open; an unset owner or a window that is
        // already closed only logs an error.
        if (mOwner != null && mOwner.IsOpen)
        {            
            mOwner.onClose();
        }
        else
        {
            Logger.err("mower is null");
        }
    }
	
    /// <summary>
    /// 重构这个方法为了延时UI对象逻辑响应
    /// 主要用于使UI对象的事件响应后置
    /// </summary>
    /// <param name="go"></param>
    /// <param name="handler"></param>
    /// <param name="type"></param>
	protected virtual void addUIEventListeners(GameObject go, EventTriggerListener.VoidDelegate handler, UIEventType type = UIEventType.OnClick)
    {
        // Assigns the handler directly on the EventTriggerListener, replacing any earlier handler
        // of that type. Unlike BaseWindow's version nothing is recorded, so the binding is not
        // reset when the window closes. Unknown types only log an error.
        if (go == null) return;
        switch (type)
        {
            case UIEventType.OnClick:
                {
                    EventTriggerListener.Get(go).onClick = handler;
                    break;
                }
            case UIEventType.OnDown:
                {
                    EventTriggerListener.Get(go).onDown = handler;
                    break;
                }
            case UIEventType.OnEnter:
                {
                    EventTriggerListener.Get(go).onEnter = handler;
                    break;
                }

            case UIEventType.OnExit:
                {
                    EventTriggerListener.Get(go).onExit = handler;
                    break;
                }

            case UIEventType.OnSelect:
                {
                    EventTriggerListener.Get(go).onSelect = handler;
                    break;
                }
            case UIEventType.OnUp:
                {
                    EventTriggerListener.Get(go).onUp = handler;
                    break;
                }
            case UIEventType.OnUpdateSelect:
                {
                    EventTriggerListener.Get(go).onUpdateSelect = handler;
                    break;
                }
            default:
                {
                    Debug.LogError(" undeal UIEventType  type:" + type);
                    break;
                }
            
        }
	}

    /// <summary>
    /// 播放UI音效
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void playUIAudio(int id = 1)
    {
        // Plays the UI sound by id through AudioManager; the default id is 1.
        if (mAudioFlag)
        {
            SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(id);
        }

    }

}
