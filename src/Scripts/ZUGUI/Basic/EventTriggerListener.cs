/*
 * Implements the EventSystem pointer and select interfaces and forwards each event to a matching
 * public delegate, passing this object and the event data. Unassigned delegates are skipped. Get
 * returns the existing component or adds one. So all callers share the same delegates, and
 * assigning with = replaces any earlier handler for that event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 给物体加指针/选择事件回调: EventTriggerListener.Get(go).onClick = handler; 回调参数是物体与事件数据
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IUpdateSelectedHandler
{
	/// <summary>
	/// Pointer events arrive as PointerEventData but are passed on as their BaseEventData base.
	/// </summary>
	public delegate void VoidDelegate(GameObject go, BaseEventData eventData);

	public VoidDelegate onClick;
	public VoidDelegate onDown;
	public VoidDelegate onUp;
	public VoidDelegate onEnter;
	public VoidDelegate onExit;
	public VoidDelegate onSelect;
	public VoidDelegate onUpdateSelect;

	public static EventTriggerListener Get(GameObject go)
	{
		EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
		if (listener == null)
		{
			listener = go.AddComponent<EventTriggerListener>();
		}
		return listener;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (onClick != null) onClick(gameObject, eventData);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (onDown != null) onDown(gameObject, eventData);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (onUp != null) onUp(gameObject, eventData);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if (onEnter != null) onEnter(gameObject, eventData);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if (onExit != null) onExit(gameObject, eventData);
	}

	public void OnSelect(BaseEventData eventData)
	{
		if (onSelect != null) onSelect(gameObject, eventData);
	}

	public void OnUpdateSelected(BaseEventData eventData)
	{
		if (onUpdateSelect != null) onUpdateSelect(gameObject, eventData);
	}
}
