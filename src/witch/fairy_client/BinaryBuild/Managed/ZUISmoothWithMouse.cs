/*
 * Rotates Target about the vertical axis as the pointer drags across this object, through an
 * EventTrigger added in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ZUISmoothWithMouse : MonoBehaviour
{
    public Transform Target;

    public float Speed = 1;

    void Start()
    {
        EventTrigger trigger = gameObject.AddComponent<EventTrigger>();

        trigger.triggers = new System.Collections.Generic.List<EventTrigger.Entry>();

        EventTrigger.Entry mDelDrag = new EventTrigger.Entry();

        mDelDrag.eventID = EventTriggerType.Drag;

        mDelDrag.callback = new EventTrigger.TriggerEvent();

        mDelDrag.callback.AddListener(OnDrag);

        trigger.triggers.Add(mDelDrag);
    }

    void OnDrag(BaseEventData data)
    {
        PointerEventData newData = (PointerEventData)data;
        if (Target != null)
        {
            // Dragging 10 pixels right at Speed 1 turns by -5 degrees; multiplying on the left
            // applies the turn in the parent's space.
            Target.localRotation = Quaternion.Euler(0, -0.5f * newData.delta.x * Speed, 0) * Target.localRotation;
        }
    }
}
