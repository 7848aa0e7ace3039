/*
 * Hit area for the star map. It forwards pointer-down and each drag movement to its delegates, and
 * it can test whether a screen point falls on an opaque pixel of its image sprite. dostart must
 * run before any hit test, because it caches the Image and sprite those tests read. Leaving the
 * object, reported through EventTriggerListener, also clears the drag flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class StarMapLocation : MonoBehaviour, IEventSystemHandler, IPointerDownHandler, IDragHandler, IBeginDragHandler, IEndDragHandler {

	private bool isDraging = false;

	public System.Action<Vector2> clickHandle ;  // 点击事件


	public System.Action<PointerEventData> OnDragHandle;

	public System.Action<PointerEventData> onPointerDownHandle;

	private Vector2 pos = new Vector2 ();
    private Vector2 tempPos = new Vector2();

    private void Awake()
    {

        EventTriggerListener triget = gameObject.getOrAddComponent<EventTriggerListener>();
        // Exit clears the drag flag even if no end-drag event arrives.
        triget.onExit = this.onPointExit;
        triget.onClick = this.OnPointerClick;
    }
	public void dostart(){
		gameObject.transform.localScale = Vector3.one;
		testImage = gameObject.GetComponent<Image>();
        // Raycasts hit only where the sprite's alpha is at least 0.8, and isLocalPosInView
        // compares against the same threshold.
        testImage.alphaHitTestMinimumThreshold = 0.8f;
        // The sprite is cached here, so a later change to the Image's sprite is not seen by the
        // hit test.
        overrideSprite = testImage.sprite;
    }

    public Image testImage;
    public Sprite overrideSprite;

    private float m_EventAlphaThreshold = 0.3f;
    public void onPointExit(GameObject go, BaseEventData eventData)
    {
        isDraging = false;
    }

	public void testOnclick(){
		Debug.LogError ("on click");
	}

    public void OnPointerClick(GameObject go, BaseEventData eventData)
    {
      
    }

    public void OnPointerDown(PointerEventData eventData)  
    {
        if (onPointerDownHandle != null)
        {
            onPointerDownHandle(eventData);
        }
    }

    public void OnBeginDrag (PointerEventData eventData)
	{
		isDraging = true;
        tempPos = eventData.position;
    }

    public void OnDrag (PointerEventData eventData)
	{
        pos = eventData.position;
        // Forwarded on every movement event, unlike XingQiuMapComp, which relays once per frame.
        if (OnDragHandle != null) {
			OnDragHandle (eventData);
		}
	}

    public void OnEndDrag (PointerEventData eventData)
	{
        isDraging = false;

    }
	public void Update () {
		if (isDraging) {

        }
	}
    /// <summary>
    /// 点击位置在不在 范围内，
    /// </summary>
    /// <returns><c>true</c>, if point in view was ined, <c>false</c> otherwise.</returns>
    /// <param name="screenPoint">Screen point.</param>
    public bool isScreenPosInView(Vector2 screenPoint)
    {
        Camera uiCamera = CommonCtr.instance.GetUICamera(UICameraEnum.Camera_MainUI);
        Vector2 localPos;
        // Gives coordinates relative to the image's pivot, as seen through the main UI camera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(testImage.rectTransform, screenPoint, uiCamera, out localPos);
        return isLocalPosInView(localPos);
    }

    public bool isLocalPosInView(Vector2 localPos) {
        // A threshold of 1 or more, or no cached sprite, counts every point as inside.
        if(testImage.alphaHitTestMinimumThreshold >= 1) {
            return true;
        }
        var sprite = overrideSprite;
        if (sprite == null)
        {
            return true;
        }
        Rect pixelAdjustedRect = testImage.GetPixelAdjustedRect();



        // Shifts the point from pivot-relative to a bottom-left origin: with pivot (0.5, 0.5) in a
        // 200 by 100 rect, local (0, 0) becomes (100, 50).
        localPos.x = localPos.x +  testImage.rectTransform.pivot.x * pixelAdjustedRect.width;
        localPos.y = localPos.y + testImage.rectTransform.pivot.y * pixelAdjustedRect.height;

        // Normalizing and interpolating across the sprite's texture rect gives UV coordinates. For
        // example, (100, 50) normalizes to (0.5, 0.5), the centre of the sprite within its
        // texture.
        Rect spriteRect = sprite.textureRect;

        // Normalize local coordinates.
        Vector2 normalized = new Vector2(localPos.x / pixelAdjustedRect.width, localPos.y / pixelAdjustedRect.height);

        // Convert to texture space.
        float x = Mathf.Lerp(spriteRect.x, spriteRect.xMax, normalized.x) / sprite.texture.width;
        float y =  Mathf.Lerp(spriteRect.y, spriteRect.yMax, normalized.y) / sprite.texture.height;
        bool ret;
        try{
            ret = sprite.texture.GetPixelBilinear(x, y).a >= testImage.alphaHitTestMinimumThreshold;
        } catch (UnityException e) {
            Debug.LogError("Using clickAlphaThreshold lower than 1 on Image whose sprite texture cannot be " +
                  "read. " + e.Message + " Also make sure to disable sprite packing for this sprite.", this);
            ret = true;
        }

        return ret;
    }

}
