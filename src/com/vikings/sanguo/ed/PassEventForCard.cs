/*
 * Takes every Unity EventSystem callback on its GameObject and forwards each to a handler, picked
 * from a per-event dictionary by the integer key condition. getShoushiCondition classifies pointer
 * movement as -3 (delta length at most 1), -1 (mostly horizontal) or -2 (otherwise). OnBeginDrag
 * sets the key only when it is 0 and OnEndDrag resets it, so one key holds through a whole drag.
 * cacheConponents must run before any event arrives, because the dictionaries start null and every
 * handler reads them directly; OnDestroy nulls them again. Any other key, including 0 or one
 * written to the public field, routes to whatever is registered under it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PassEventForCard : MonoBehaviour ,
                            IPointerUpHandler,
                            IEventSystemHandler,
                            IPointerEnterHandler,
                            IPointerDownHandler,
                            IPointerExitHandler,
                            IDragHandler,
                            IBeginDragHandler,
                            IPointerClickHandler,
                            IInitializePotentialDragHandler,
                            IEndDragHandler,
                            IDropHandler,
                            IScrollHandler,
                            IUpdateSelectedHandler,
                            ISelectHandler,
                            IDeselectHandler,
                            IMoveHandler,
                            ISubmitHandler,
                            ICancelHandler
{
    //特殊处理 如果手势是按下的话  那么整个过程中的  条件都不变
    public int condition;
    public delegate int ConditionHandler();
    /// <summary>
    /// The three handler shapes match the Unity event data types: base, pointer and axis.
    /// </summary>
    public delegate void ControlHandlerBase(BaseEventData eventData);
    public delegate void ControlHandlerPointer(PointerEventData eventData);
    public delegate void ControlHandlerAxis(AxisEventData eventData);
    /// <summary>
    /// Each dictionary holds at most one handler per key. An event whose current key has no entry
    /// is dropped silently.
    /// </summary>
    public Dictionary<int, ControlHandlerBase> onCancel;
    public Dictionary<int, ControlHandlerBase> onDeselect;
    public Dictionary<int, ControlHandlerPointer> onBeginDrag;
    public Dictionary<int, ControlHandlerPointer> onDrag;
    public Dictionary<int, ControlHandlerPointer> onDrop;
    public Dictionary<int, ControlHandlerPointer> onEndDrag;
    public Dictionary<int, ControlHandlerPointer> onInitializePotentialDrag;
    public Dictionary<int, ControlHandlerAxis> onMove;
    public Dictionary<int, ControlHandlerPointer> onPointerClick;
    public Dictionary<int, ControlHandlerPointer> onPointerDown;
    public Dictionary<int, ControlHandlerPointer> onPointerEnter;
    public Dictionary<int, ControlHandlerPointer> onPointerExit;
    public Dictionary<int, ControlHandlerPointer> onPointerUp;
    public Dictionary<int, ControlHandlerPointer> onScroll;
    public Dictionary<int, ControlHandlerBase> onSelect;
    public Dictionary<int, ControlHandlerBase> onSubmit;
    public Dictionary<int, ControlHandlerBase> onUpdateSelected;

    /// <summary>
    /// Creates empty dictionaries for all 17 events; calling it again discards every registered
    /// handler.
    /// </summary>
    public void cacheConponents()
    {
        onBeginDrag = new Dictionary<int, ControlHandlerPointer>();
        onCancel = new Dictionary<int, ControlHandlerBase>();
        onDeselect = new Dictionary<int, ControlHandlerBase>();
        onDrag = new Dictionary<int, ControlHandlerPointer>();
        onDrop = new Dictionary<int, ControlHandlerPointer>();
        onEndDrag = new Dictionary<int, ControlHandlerPointer>();
        onInitializePotentialDrag = new Dictionary<int, ControlHandlerPointer>();
        onMove = new Dictionary<int, ControlHandlerAxis>();
        onPointerClick = new Dictionary<int, ControlHandlerPointer>();
        onPointerDown = new Dictionary<int, ControlHandlerPointer>();
        onPointerEnter = new Dictionary<int, ControlHandlerPointer>();
        onPointerExit = new Dictionary<int, ControlHandlerPointer>();
        onPointerUp = new Dictionary<int, ControlHandlerPointer>();
        onScroll = new Dictionary<int, ControlHandlerPointer>();
        onSelect = new Dictionary<int, ControlHandlerBase>();
        onSubmit = new Dictionary<int, ControlHandlerBase>();
        onUpdateSelected = new Dictionary<int, ControlHandlerBase>();
    }

    void OnDestroy()
    {
        onBeginDrag = null;
        onCancel = null;
        onDeselect = null;
        onDrag = null;
        onDrop = null;
        onEndDrag = null;
        onInitializePotentialDrag = null;
        onMove = null;
        onPointerClick = null;
        onPointerDown = null;
        onPointerEnter = null;
        onPointerExit = null;
        onPointerUp = null;
        onScroll = null;
        onSelect = null;
        onSubmit = null;
        onUpdateSelected = null;
    }

	// Use this for initialization
    void Start()
    {

	}

    /// <summary>
    /// Examples: delta (0.5, 0.5) has length about 0.71, giving -3; (5, 2) gives -1; (2, 5) gives
    /// -2; (3, 3) gives -2 because the horizontal test needs a strictly larger x.
    /// </summary>
    int getShoushiCondition(PointerEventData eventData)
    {
        if (eventData.delta.magnitude <= 1)
            return -3;
        if (Mathf.Abs(eventData.delta.x) > Mathf.Abs(eventData.delta.y))
            return -1;
        else
            return -2;
    }

    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        // Classification uses only the first drag event's delta, and a non-zero key already held
        // is kept.
        if (condition == 0)
        {
            condition = getShoushiCondition(eventData);
        }
        if (onBeginDrag.ContainsKey(condition))
        {
            onBeginDrag[condition](eventData);
        }
    }

    public virtual void OnCancel(BaseEventData eventData)
    {
        if (onCancel.ContainsKey(condition))
        {
            onCancel[condition](eventData);
        }
    }

    public virtual void OnDeselect(BaseEventData eventData)
    {
        if (onDeselect.ContainsKey(condition))
        {
            onDeselect[condition](eventData);
        }
    }
    public virtual void OnDrag(PointerEventData eventData)
    {
        if (onDrag.ContainsKey(condition))
        {
            onDrag[condition](eventData);
        }
    }
    public virtual void OnDrop(PointerEventData eventData)
    {
        if (onDrop.ContainsKey(condition))
        {
            onDrop[condition](eventData);
        }
    }

    /// <summary>
    /// The end-drag handler runs under the drag's key before the reset, so the next gesture is
    /// classified fresh.
    /// </summary>
    public virtual void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag.ContainsKey(condition))
        {
            onEndDrag[condition](eventData);
        }
        condition = 0;
    }
    /// <summary>
    /// Between gestures the key is normally 0, so only handlers under 0 receive this.
    /// </summary>
    public virtual void OnInitializePotentialDrag(PointerEventData eventData)
    {
        if (onInitializePotentialDrag.ContainsKey(condition))
        {
            onInitializePotentialDrag[condition](eventData);
        }
    }

    public virtual void OnMove(AxisEventData eventData)
    {
        if (onMove.ContainsKey(condition))
        {
            onMove[condition](eventData);
        }
    }
    /// <summary>
    /// Reclassifies only when no key is held or the held key is -3. A click while a -1 or -2 key is
    /// held is ignored and leaves the key in place.
    /// </summary>
    public virtual void OnPointerClick(PointerEventData eventData)
    {
        if (condition == 0 || condition == -3)
        {
            // Example: a click with delta (0, 0) gets -3 and goes to the handler under -3, if any.
            condition = getShoushiCondition(eventData);
            if (onPointerClick.ContainsKey(condition))
            {
                onPointerClick[condition](eventData);
            }
            // Resetting here means a tap classified as -3 does not carry over into the next
            // gesture.
            condition = 0;
        }
    }

    /// <summary>
    /// Pointer down, enter, exit and up use the key as it stands, usually 0 outside a drag.
    /// </summary>
    public virtual void OnPointerDown(PointerEventData eventData)
    {
        if (onPointerDown.ContainsKey(condition))
        {
            onPointerDown[condition](eventData);
        }
    }

    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        if (onPointerEnter.ContainsKey(condition))
        {
            onPointerEnter[condition](eventData);
        }
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {
        if (onPointerExit.ContainsKey(condition))
        {
            onPointerExit[condition](eventData);
        }
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp.ContainsKey(condition))
        {
            onPointerUp[condition](eventData);
        }
    }

    /// <summary>
    /// Scroll, select, submit and update-selected also use the current key with no
    /// reclassification.
    /// </summary>
    public virtual void OnScroll(PointerEventData eventData)
    {
        if (onScroll.ContainsKey(condition))
        {
            onScroll[condition](eventData);
        }
    }

    public virtual void OnSelect(BaseEventData eventData)
    {
        if (onSelect.ContainsKey(condition))
        {
            onSelect[condition](eventData);
        }
    }

    public virtual void OnSubmit(BaseEventData eventData)
    {
        if (onSubmit.ContainsKey(condition))
        {
            onSubmit[condition](eventData);
        }
    }

    public virtual void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelected.ContainsKey(condition))
        {
            onUpdateSelected[condition](eventData);
        }
    }
}
