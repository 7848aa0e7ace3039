/*
 * Decides once, at drag begin, which handler owns the gesture, then forwards every later drag and
 * end event only to it. The two flags hold that choice and are reset at the end.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 列表里可拖动的项: 拖动开始时按方向分派, 横向交给所在列表滚动 (pScroll), 纵向交给拖动组件 (pDrag)
/// </summary>
public class ZUIGesture : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public ScrollRect pScroll;
	public ZUIDrag pDrag;

	private bool mToDrag;
	private bool mToScroll;

	public void OnBeginDrag(PointerEventData eventData)
	{
		mToDrag = false;
		mToScroll = false;
		if (!enabled)
		{
			return;
		}
		Vector2 delta = eventData.delta;
		// Dragging wins when there is no scroll or vertical movement dominates: delta (3, 8) goes
		// to pDrag, and (8, 3) goes to pScroll.
		if (pDrag != null && (pScroll == null || Mathf.Abs(delta.y) > Mathf.Abs(delta.x)))
		{
			mToDrag = true;
			pDrag.OnBeginDrag(eventData);
		}
		else if (pScroll != null)
		{
			mToScroll = true;
			pScroll.OnBeginDrag(eventData);
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (mToDrag)
		{
			pDrag.OnDrag(eventData);
		}
		else if (mToScroll)
		{
			pScroll.OnDrag(eventData);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (mToDrag)
		{
			pDrag.OnEndDrag(eventData);
		}
		else if (mToScroll)
		{
			pScroll.OnEndDrag(eventData);
		}
		mToDrag = false;
		mToScroll = false;
	}
}
