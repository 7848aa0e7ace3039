/*
 * Lets code attach C# callbacks to EventSystem pointer and drag events on a GameObject without
 * writing a script for it. Each subclass implements one event interface and passes the event to
 * sendEvent, which invokes the stored delegate with the object and the PointerEventData. The
 * static helpers map a ZUIEventType to the subclass named from it, such as ZUIClickListener: the
 * add and overwrite calls create that component when missing, while remove, clear, kill and alive
 * act only on an existing one. Kill disables by default, keeping the callbacks so
 * AliveEventListener can restore them.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

public class ZUIEventListener : MonoBehaviour {
	//Action 无参数返回
	//Action<参数类型> 传入参数返回

	// GameObject 返回对象本分,PointerEventData为事件数据
	protected Action<GameObject,PointerEventData> callBack = null;



	void Start() {
	}

	// prepare funcs
	
	internal void overWriteCallBack(Action<GameObject,PointerEventData> cb) {
		// Replaces every callback registered so far with cb; passing null leaves none.
		callBack = cb;
	}

	internal void addCallBack(Action<GameObject,PointerEventData> cb) {
		// Delegate combination: adding the same cb twice makes it run twice per event.
		callBack += cb;
	}

	internal void removeCallBack(Action<GameObject,PointerEventData> cb) {
		// Removes the last added occurrence of cb; a cb that is not present leaves the list
		// unchanged.
		callBack -= cb;
	}

	internal void clearCallBack() {
		callBack = null;
	}

	/// <summary>
	/// 事件监听
	/// </summary>
	static ZUIEventListener getObjListener(GameObject obj, string evtType) {
		if (obj == null) {
			return null;
		}


		// Builds the component type name from the event type, so Down yields ZUIDownListener; a
		// missing component of that type is then added.
		string _typeName = "ZUI" + evtType.ToString() +"Listener";
		Type _type = Type.GetType(_typeName);

		var evt = obj.GetComponent(_type);
		if (null == evt) {
			evt = obj.AddComponent(_type);
		}

		ZUIEventListener cusEvt = evt as ZUIEventListener;
		return cusEvt;
	}
	
	public static void OverWriteCallBack(GameObject obj, System.Action<GameObject,PointerEventData> callback, ZUIEventType eventType) {
		var cusEvt = getObjListener (obj,eventType.ToString());
		if (cusEvt != null) {
			// Enables the listener in case KillEventListener disabled it, since a disabled
			// component receives no EventSystem calls.
			cusEvt.enabled = true;
			cusEvt.overWriteCallBack (callback);
		}
	}



	public static void AddCallback(GameObject obj, System.Action<GameObject,PointerEventData> callback, ZUIEventType eventType) {
		var cusEvt = getObjListener (obj,eventType.ToString());
		if (cusEvt != null) {
			cusEvt.enabled = true;
			cusEvt.addCallBack (callback);
		}
	}
	
	public static void RemoveCallBack(GameObject obj, System.Action<GameObject,PointerEventData> callback, ZUIEventType eventType) {
		// Looks up without adding, so removing from an object that never had this listener creates
		// nothing.
		var cusEvt = findObjListener (obj,eventType);
		if (cusEvt != null) {
			cusEvt.removeCallBack (callback);
		}
	}

	private static ZUIEventListener findObjListener(GameObject obj, ZUIEventType eventType) {
		if (obj == null) {
			return null;
		}
		Type _type = Type.GetType("ZUI" + eventType.ToString() + "Listener");
		return obj.GetComponent(_type) as ZUIEventListener;
	}

	public static void ClearCallBack(GameObject obj, ZUIEventType eventType) {
		var cusEvt = findObjListener (obj,eventType);
		if (cusEvt != null) {
			cusEvt.clearCallBack ();
		}
	}

	/// <summary>
	/// 所有监听清除
	/// </summary>
	public static void ClearAll(GameObject obj) {
		// Runs over every ZUIEventType value, clearing callbacks on each listener the object has
		// while leaving the components in place.
		foreach(ZUIEventType eType in Enum.GetValues(typeof(ZUIEventType))) {
			ClearCallBack(obj, eType);
		}
	}

	/// <summary>
	/// 杀掉某个监听
	/// </summary>
	/// <param name="destroy">ture - 销毁，false - 禁用</param>
	public static void KillEventListener(GameObject obj, ZUIEventType eventType, bool destroy = false) {
		if (obj == null) {
			return;
		}

		string _typeName = "ZUI" + eventType.ToString() + "Listener";
		Type _type = Type.GetType(_typeName);
		var evt = obj.GetComponent(_type);

		var cusEvt = evt as ZUIEventListener;
		if (cusEvt != null) {
			// Destroying drops the callbacks with the component; disabling keeps them for
			// AliveEventListener.
			if (destroy) {
				Destroy(cusEvt);
			} else {
				cusEvt.enabled = false;
			}
		}
	}
	public static void AliveEventListener(GameObject obj, ZUIEventType eventType) {
		if (obj == null) {
			return;
		}
		
		string _typeName = "ZUI" + eventType.ToString() + "Listener";
		Type _type = Type.GetType(_typeName);
		var evt = obj.GetComponent(_type);

		var cusEvt = evt as ZUIEventListener;
		if (cusEvt != null) {
			cusEvt.enabled = true;
		}
	}

	public static void AliveAllEventListeners(GameObject obj) {
		foreach (ZUIEventType eType in Enum.GetValues(typeof(ZUIEventType))) {
			AliveEventListener(obj, eType);
		}
	}

	public static void KillAllEventListeners(GameObject obj, bool destroy = false) {
		foreach (ZUIEventType eType in Enum.GetValues(typeof(ZUIEventType))) {
			KillEventListener(obj, eType, destroy);
		}
	}

	protected void sendEvent(PointerEventData evtData) {
		if (callBack != null) {
			// Callbacks receive the GameObject this listener sits on, so one handler can serve
			// several objects.
			callBack(this.gameObject,evtData);
		}
	}
}

// add more event
public class ZUIClickListener : ZUIEventListener, IPointerClickHandler {
	public void OnPointerClick(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIDownListener : ZUIEventListener, IPointerDownHandler {
	public void OnPointerDown(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIUpListener : ZUIEventListener, IPointerUpHandler {
	public void OnPointerUp(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIEnterListener : ZUIEventListener, IPointerEnterHandler {
	public void OnPointerEnter(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIExitListener : ZUIEventListener, IPointerExitHandler {
	public void OnPointerExit(PointerEventData eventData) {
		sendEvent(eventData);
	}
}


public class ZUIBeginDragListener : ZUIEventListener, IBeginDragHandler {
	public void OnBeginDrag(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIEndDragListener : ZUIEventListener, IEndDragHandler {
	public void OnEndDrag(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIDragListener : ZUIEventListener, IDragHandler {
	public void OnDrag(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIDropListener : ZUIEventListener, IDropHandler {
	public void OnDrop(PointerEventData eventData) {
		sendEvent(eventData);
	}
}
