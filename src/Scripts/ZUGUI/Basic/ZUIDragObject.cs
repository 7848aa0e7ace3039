/*
 * Moves Target with the pointer while it is held down. OnPointerDown stores the start position,
 * and each Update passes the change since the previous frame to Target.translateLocal. The drag
 * ends on pointer up, when no mouse button or touch remains, or when Target is gone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ZUIDragObject : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{

	private bool isFingerDown=false;
	private Vector3 lastPos = Vector3.zero;
	public RectTransform Target;
    public enum DragType { Free,OnlyX,OnlyY}
    public DragType dragType = DragType.Free;
	void Start ()
	{
		isFingerDown = false;
		lastPos = Vector3.zero;

		if (Target == null)
			Target = GetComponent<RectTransform> () as RectTransform;
	}

	void Update ()
	{
        if (isFingerDown)
        {
            if (Target == null || (!Input.GetMouseButton(0) && Input.touchCount == 0))
            {
                OnPointerUp(null);
                return;
            }
           
            DragObj();
        }
	}

	public  void OnPointerDown (PointerEventData data)
	{
		isFingerDown = true;
		if (Input.GetMouseButton (0)) {
			lastPos.x = Input.mousePosition.x;
			lastPos.y = Input.mousePosition.y;
		} else {
			lastPos.x = Input.GetTouch (0).position.x;
			lastPos.y = Input.GetTouch (0).position.y;
		}
        // Axis locking zeroes the locked coordinate in both samples, so its delta is always 0. For
        // example, with OnlyX, (100,200) then (130,180) gives (30,0,0).
        if (dragType == DragType.OnlyX)
            lastPos.y = 0f;
        if (dragType == DragType.OnlyY)
            lastPos.x = 0f;
        lastPos.z=0f;
	}

	public void OnPointerUp (PointerEventData data)
	{
		isFingerDown = false;
	}

	void DragObj ()
	{
		Vector3 thisTimePos = Vector3.zero;
		// Mouse position takes precedence over the first touch.
		if (Input.GetMouseButton (0)) {
			thisTimePos.x = Input.mousePosition.x;
			thisTimePos.y = Input.mousePosition.y;
		} else {
			thisTimePos.x = Input.GetTouch (0).position.x;
			thisTimePos.y = Input.GetTouch (0).position.y;
		}

        if (dragType == DragType.OnlyX)
            thisTimePos.y = 0f;
        if (dragType == DragType.OnlyY)
            thisTimePos.x = 0f;

		Vector3 v3Dalta = thisTimePos - lastPos;
		lastPos = thisTimePos;
		lastPos.z = 0;
		Target.translateLocal (v3Dalta);
	}
}
