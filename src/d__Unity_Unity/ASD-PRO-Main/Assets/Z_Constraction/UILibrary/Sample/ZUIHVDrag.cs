/*
 * Arbitrates a drag between the ScrollRect on this object and a second ScrollRect in
 * mVerticalScroll. On each press, Update records the time and position, and after a short delay it
 * compares the movement. A mostly vertical move disables this object's ScrollRect and routes later
 * OnDrag events to the vertical one. Releasing all input re-enables this object's ScrollRect and
 * clears the state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ZUIHVDrag : MonoBehaviour,IDragHandler,IBeginDragHandler,IEndDragHandler
{
    ScrollRect mScroll;
    public ScrollRect mVerticalScroll;
    public float detectDeltaTime = 0.15f;
    private long orgTime = 0;
    private Vector3 orgPos = Vector2.zero;
    
    private bool isDown = false;

    private bool isVertical = false;
    PointerEventData mouseData;
    void Awake()
    {
        mScroll = gameObject.getOrAddComponent<ScrollRect>();
    }

    void Start()
    {

    }

    void Update()
    {
        
        // Checked before the timing test, so a release in the same frame cancels a pending
        // decision.
        if (!Input.GetMouseButton(0) && Input.touchCount <= 0)
        {
            isVertical = false;
            isDown = false;
            mScroll.enabled = true;
        }

        // The delay is detectDeltaTime - 0.1 seconds, in milliseconds; the default 0.15 waits 50
        // ms.
        if (isDown && TimeUtils.currentMilliseconds() - orgTime >= (detectDeltaTime - 0.1) * 1000)
        {
            Vector3 mousePos = Vector3.zero;
            if (Input.GetMouseButton(0))
            {
                mousePos = Input.mousePosition;
            }
            else if (Input.touchCount>0)
            {
                Touch touch = Input.GetTouch(0);
                mousePos = touch.position;
            }
            // Only direction matters; a horizontal or unmoved press leaves this ScrollRect in
            // control, and the decision is made once per press.
            var delta = (mousePos - orgPos).normalized;
            if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x))
            {
                doVerticalDrag();
            }

            isDown = false;
        }

        if (isDown)
        {
            return;
        }


        if (Input.GetMouseButtonDown(0))
        {
            orgTime = TimeUtils.currentMilliseconds();
            orgPos = Input.mousePosition;
            isDown = true;
        }
        else if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                orgTime = TimeUtils.currentMilliseconds();
                orgPos = Input.GetTouch(0).position;
                isDown = true;
            }
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        mouseData = eventData;
        mVerticalScroll.OnBeginDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isVertical)
        {
            mVerticalScroll.OnDrag(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        mVerticalScroll.OnEndDrag(eventData);
    }

    private void doVerticalDrag()
    {
        bool needVDrag = false;
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null)
        {
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == gameObject ||
                UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == mVerticalScroll.gameObject)
            {
                needVDrag = true;
            }
        }
        isVertical = true;
        mScroll.enabled = false;
        mVerticalScroll.enabled = true;
    }
}
