/*
 * Minimap panel. Awake places sample markers, and a click moves the region map to the clicked
 * point. Pointer down clears isScroll, and drag or scroll sets it, so a click navigates only when
 * the press involved no drag or scroll. The click's screen position is converted into content
 * coordinates using the panel's current scroll center.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SmallMap : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerDownHandler, IDragHandler, IScrollHandler
{
	bool isScroll = false;
	public RegionMapManager mapManager;
	void Awake()
	{
		mapManager = RegionMapManager.instance;

		ArrayList list = new ArrayList();
		// Produces markers at (0,0), (10,22), (20,44), (30,66), and a fifth at (1380,1380).
		for (int i = 0; i < 5; i++)
		{
			Dictionary<string, DicValue> dic = new Dictionary<string, DicValue>();
			DicValue coord = new DicValue();
			if (i < 4)
			{
				coord.vector2Value = new Vector2(10 * i, 22 * i);
			}
			else
			{
				coord.vector2Value = new Vector2(1380, 1380);
			}
			dic.Add("coord", coord);
			list.Add(dic);
		}
		CreateSmallMapMarks(list);
	}
	public void OnPointerClick(PointerEventData eventData)
	{
		Debug.Log(isScroll);
		// The event order is down, then drag or scroll, then click. A click ending a drag is
		// therefore ignored.
		if (!isScroll)
		{
			Vector2 localPos = pointerLocalPositon(eventData);
			Transform contentView = transform.FindChild("Background");
			Vector2 contentViewSize = contentView.GetComponent<RectTransform>().sizeDelta;
			mapManager.toPositionToPosition(mapManager.ConvertPositionFromView(localPos, contentViewSize));
		}
	}
	public void OnPointerEnter(PointerEventData eventData)
	{
		
	}
	public void OnDrag(PointerEventData eventData)
	{
		isScroll = true;
	}
	public void OnScroll(PointerEventData eventData)
	{
		isScroll = true;
		Debug.Log("scroll");
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		isScroll = false;
		Debug.Log("down");
	}
	public void CreateSmallMapMarks(ArrayList markList)
	{
		Transform contentViewTransform = transform.FindChild("Background").FindChild("SmallMapView");
		// The SmallMapMark child is a template: it is activated, then cloned once per entry into
		// SmallMapView.
		GameObject smallMapMorkPrefab = transform.FindChild("SmallMapMark").gameObject;
		smallMapMorkPrefab.SetActive(true);

		foreach (Dictionary<string, DicValue> dic in markList)
		{
			Vector2 markCoord = dic["coord"].vector2Value;
			GameObject per = CommonToolF.createGameObject(smallMapMorkPrefab, contentViewTransform);
			per.GetComponent<SmallMapMark>().Coord = markCoord;
		}

	}
	public Vector2 pointerLocalPositon(PointerEventData eventData)
	{
		Vector2 localPos;

		Vector2 mousePos = eventData.position;

		float x = mousePos.x;
		float y = mousePos.y;

		Vector2 centerOfWindowPoint = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		Vector2 currentCenterPositon = getCurrentCenterPosition();

		float rx = x - centerOfWindowPoint.x + currentCenterPositon.x;
		// Screen y grows upward, so Screen.height - y flips it to grow downward. On an 800×600
		// screen, a pointer at (400,300) gives rx = cx and ry = cy, which maps the screen center
		// to the current center.
		float ry = Screen.height - y - centerOfWindowPoint.y + currentCenterPositon.y;

		localPos = new Vector2(rx, ry);

		Debug.Log("local pos:" + localPos);

		return localPos;
	}
	public Vector2 getCurrentCenterPosition()
	{
		Transform contentView = transform.FindChild("Background");
		Vector2 contentOffset;
		// x is negated, while y keeps its sign to match the downward y used in
		// pointerLocalPositon.
		contentOffset = new Vector2(-contentView.localPosition.x, contentView.localPosition.y);

		Vector2 currentCenterPositon = scrollCenterFromContentOffset(contentOffset);
		return currentCenterPositon;
	}
	Vector2 scrollCenterFromContentOffset(Vector2 contentOffset)
	{

		Vector2 contentSize = transform.GetComponent<RectTransform>().sizeDelta;
		// Adds half of this object's own RectTransform size. An offset of (0,0) with size
		// (200,100) gives a center of (100,50).
		Vector2 scrollCenterPosition = new Vector2(contentOffset.x + (contentSize.x * .5f), contentOffset.y + (contentSize.y * .5f));
		return scrollCenterPosition;
	}
	public void onDestory()
	{
		Destroy(gameObject);
	}
}
