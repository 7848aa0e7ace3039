/*
 * Forwards EventSystem pointer and drag events from a UI object as Unity messages: each subclass
 * handles one event interface and passes the PointerEventData to sendEvent. PrepareBubbleEvent
 * finds or adds the subclass for a ZUIEventType and sets the method name to call and an optional
 * direct target; KillBubleEvent destroys or disables it. Without a target the message goes to this
 * object and its ancestors, so a parent can handle a child's clicks by defining, for example,
 * on_Click.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

[DisallowMultipleComponent]
public class ZUIEventBubbler : MonoBehaviour {

	protected GameObject target = null; // 废弃，可能会构成连续冒泡
	protected string receieFuncName = string.Empty;


	/// <summary>
	/// to 废弃
	/// funcName 函数名, 默认为on_加事件类型
	/// event type
	/// </summary>
	// go -> self
	public static void PrepareBubbleEvent(ZUIEventType type, GameObject from, GameObject to = null, string funcName = "") {
		if (from == null) {
			return;
		}

		// The enum name picks the subclass, so Click resolves to ZUIClickBubbler; each enum value
		// used here needs a subclass named this way.
		string evtType = "ZUI" + type.ToString() + "Bubbler";
		Type _type = Type.GetType(evtType);
		Component evt = from.GetComponent(_type);

		if (null == evt) {
			evt = from.AddComponent(_type);
		}

		ZUIEventBubbler evtBubble = evt as ZUIEventBubbler;
		if (evtBubble != null) {
			// Re-enables a bubbler that KillBubleEvent disabled, since a disabled one receives no
			// EventSystem calls.
			evtBubble.enabled = true;
			evtBubble.target = to;
			if (string.IsNullOrEmpty(funcName)) {
				funcName = "on_" + type.ToString();
			}
			evtBubble.receieFuncName = funcName;
		}
	}



	public static void KillBubleEvent(ZUIEventType type, GameObject from, bool destory = true) {
		string evtType = "ZUI" + type.ToString() + "Bubbler";
		Type _type = Type.GetType(evtType);
		Component evt = from.GetComponent(_type);

		ZUIEventBubbler evtListener = evt as ZUIEventBubbler;
		if (evtListener != null) {
			if (destory) {
				Destroy(evt);
			} else {
				// Disabling keeps the component and its settings, so PrepareBubbleEvent can turn
				// it back on.
				evtListener.enabled = false;
			}
		}
	}





	void Start() {
	}

	protected void sendEvent(PointerEventData eventData) {
		// SendMessageUpwards calls the method on every script of this object and each ancestor;
		// DontRequireReceiver keeps a missing method from logging an error.
		if (target == null && gameObject.transform != null) { // channel
			gameObject.transform.SendMessageUpwards(receieFuncName, eventData, SendMessageOptions.DontRequireReceiver);
		} else if (target != null){ // to direct
			target.SendMessage(receieFuncName, eventData, SendMessageOptions.DontRequireReceiver);
		}
	}
}

// add more event
public class ZUIClickBubbler : ZUIEventBubbler, IPointerClickHandler {
	public void OnPointerClick(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIDownBubbler : ZUIEventBubbler, IPointerDownHandler {
	public void OnPointerDown(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIUpBubbler : ZUIEventBubbler, IPointerUpHandler {
	public void OnPointerUp(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIEnterBubbler : ZUIEventBubbler, IPointerEnterHandler {
	public void OnPointerEnter(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIExitBubbler : ZUIEventBubbler, IPointerExitHandler {
	public void OnPointerExit(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIBeginDragBubbler : ZUIEventBubbler, IBeginDragHandler {
	public void OnBeginDrag(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIEndDragBubbler : ZUIEventBubbler, IEndDragHandler {
	public void OnEndDrag(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIDragBubbler : ZUIEventBubbler, IDragHandler {
	public void OnDrag(PointerEventData eventData) {
		sendEvent(eventData);
	}
}

public class ZUIDropBubbler : ZUIEventBubbler, IDropHandler {
	public void OnDrop(PointerEventData eventData) {
		sendEvent(eventData);
	}
}
