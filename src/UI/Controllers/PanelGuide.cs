/*
 * Guide overlay that blocks input except around a target. A click inside Target's rectangle sets
 * isNotChuanTou to false, so IsRaycastLocationValid rejects this panel and raycasts reach what
 * lies under it. Three seconds later the invoked test method turns blocking back on.
 * ScreenPosToViewPos separately moves the arrow to a screen point.
 */
using Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelGuide : MonoBehaviour, IPointerClickHandler,ICanvasRaycastFilter
{
    public Camera UICamera;
    public GameObject arrow;
    public GameObject Target;
    Rect TouchRegion;
    bool isNotChuanTou = true;

    void Start()
    {

    }

    void Update()
    {
    }



    public void OnPointerClick(PointerEventData eventData)
    {
		if(isInTouchRegion(eventData.position))
		{
			
		}
		
    }

    public Vector3 ScreenPosToViewPos(Vector2 screenPos)
    {
        Logger.err("screen pos:" + screenPos);
        Vector2 viewPos = new Vector2(-1, -1f);
        // On success the arrow is placed at the point in this panel's local space; the returned
        // Vector2 becomes a Vector3 with z = 0.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(this.transform as RectTransform, screenPos, UICamera, out viewPos))
        {
            arrow.getComponent<RectTransform>().anchoredPosition = viewPos;
            Debug.Log("1!!!!!!!!!!!!!!!:" + Camera.main.name);
        }
        Logger.err("screen pos:" + screenPos + "viewPos:" + viewPos);
        return viewPos;
    }

    public bool isInTouchRegion(Vector2 screenPos)
    {
		bool isIn = RectTransformUtility.RectangleContainsScreenPoint(Target.transform as RectTransform, screenPos, UICamera);
        isNotChuanTou = !isIn;
        if (isIn)
        {
            // Invoke finds test by name after 3 seconds, so renaming test breaks the restore
            // silently.
            Invoke("test",3f);
            Logger.err("bool isIn:" + isIn);
        }
        else
        {
            Logger.err("bool isNotIn:" + isIn);
        }
        return isIn;
    }

	public bool IsRaycastLocationValid(Vector2 sp,UnityEngine.Camera eventCamera)
	{
        return isNotChuanTou;
	}

    public void test()
    {
        isNotChuanTou = true;
    }

    


}
