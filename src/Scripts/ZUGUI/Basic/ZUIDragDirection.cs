/*
 * Decides for each press whether a drag goes to the sibling ZUIDrag or to a ScrollRect when
 * ZUIDrag allows only one axis. Update records where and when a press starts, then checks the
 * pointer's direction after detectDeltaTime seconds. A move along an allowed axis enables ZUIDrag
 * and starts its drag with the last stored event data. Scroll always receives the begin event, and
 * it receives the later drag and end events only while ZUIDrag is disabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(ZUIDrag))]
public class ZUIDragDirection : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{
    public bool Vertical = true;
    public bool Horizontal = true;
    private Vector3 orgPos = Vector2.zero;
    public ScrollRect Scroll;
    private PointerEventData mouseData;
    public float detectDeltaTime = 0.15f;
    private long orgTime;
    private bool isDown = false;
    private ZUIDrag drag;
    void Awake()
    {
        drag = GetComponent<ZUIDrag>();
    }
    void Start()
    {
    }
    void Update()
    {
        if (drag == null)
            return;
        // With both axes allowed, this component never changes ZUIDrag's enabled state.
        if (Vertical && Horizontal)
            return;
        if (!Input.GetMouseButton(0) && Input.touchCount <= 0)//窗口失去焦点
        {
            drag.enabled=false;
            isDown=false;
        }

        // detectDeltaTime is in seconds and compared in milliseconds, so 0.15 waits 150 ms.
        if (isDown && TimeUtils.currentMilliseconds(false) -orgTime >= detectDeltaTime*1000)
        {
            Vector3 tmpPos=Vector3.zero;
            if (Input.GetMouseButton(0))
            {
                tmpPos=Input.mousePosition;
            }
            else if (Input.touchCount > 0)
            {
                Touch tmp = Input.GetTouch(0);
                tmpPos = tmp.position;
            }
            // A component under 0.5 in the unit vector means the move lies within 60 degrees of
            // the other axis. For example, (100,100) to (110,160) gives about (0.16, 0.99), a
            // vertical move. A pointer that has not moved gives a zero vector, which passes both
            // tests.
            Vector3 angle = (tmpPos - orgPos).normalized;
            if (Mathf.Abs(angle.x) < 0.5 && Vertical)
            {
                doDrag();
            }
            if (Mathf.Abs(angle.y) < 0.5 && Horizontal)
            {
                doDrag();
            }
            isDown = false;
        }
        if (isDown)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            orgTime = TimeUtils.currentMilliseconds(false);
            orgPos = Input.mousePosition;
            isDown = true;
        }
        else if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase==TouchPhase.Began)
            {
                orgTime = TimeUtils.currentMilliseconds(false);
                orgPos = Input.GetTouch(0).position;
                isDown = true;
            }
        }
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        mouseData = eventData;
         Scroll.OnBeginDrag(eventData);
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (!drag.enabled)
         Scroll.OnDrag(eventData);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!drag.enabled)
        Scroll.OnEndDrag(eventData);
    }
    private void doDrag()
    {
        bool canDrag = false;
        // ZUIDrag is started only if this object is the EventSystem's selected object.
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject == gameObject)
        {
            canDrag = true;
        }
        if (!canDrag)
        {
            return;
        }
        if (drag != null)
        {
            drag.enabled = true;
            if (mouseData != null)
            {
                drag.OnBeginDrag(mouseData);
            }
        }
    }
}
