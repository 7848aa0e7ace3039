// Stand-in for UnityEngine.UI.ScrollRect (Unity engine): content position as state; dragging moves the content, nothing glides.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Normalized position follows a top-left model: horizontal 0 = content x at 0, vertical 1 = content y at 0, the content moving
    // over (content size - view size); when the content does not overflow the view, the value set is kept as plain state.
    public partial class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        [Serializable] public partial class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal = true, vertical = true;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public Vector2 velocity { get; set; }
        Vector2 m_Normalized = new Vector2(0f, 1f);
        [NonSerialized] bool m_Dragging;

        RectTransform viewRect => viewport != null ? viewport : transform as RectTransform;
        float Range(int axis)
        {
            if (content == null || viewRect == null) return 0f;
            return Math.Max(0f, axis == 0 ? content.rect.width - viewRect.rect.width : content.rect.height - viewRect.rect.height);
        }
        float Get(int axis)
        {
            float r = Range(axis);
            if (r <= 0f) return m_Normalized[axis];
            return axis == 0 ? Mathf.Clamp01(-content.anchoredPosition.x / r) : Mathf.Clamp01(1f - content.anchoredPosition.y / r);
        }
        void Set(float value, int axis)
        {
            var old = normalizedPosition;
            var n = m_Normalized; n[axis] = value; m_Normalized = n;
            float r = Range(axis);
            if (r > 0f)
            {
                var p = content.anchoredPosition;
                if (axis == 0) p.x = -value * r; else p.y = (1f - value) * r;
                content.anchoredPosition = p;
            }
            if (normalizedPosition != old) onValueChanged.Invoke(normalizedPosition);
        }
        public float horizontalNormalizedPosition { get => Get(0); set => Set(value, 0); }
        public float verticalNormalizedPosition { get => Get(1); set => Set(value, 1); }
        public Vector2 normalizedPosition { get => new Vector2(Get(0), Get(1)); set { Set(value.x, 0); Set(value.y, 1); } }
        public void StopMovement() { velocity = Vector2.zero; }
        public virtual void OnBeginDrag(PointerEventData eventData) { if (IsActive()) m_Dragging = true; }
        // Moves the content by the drag delta on the enabled axes, kept within its range.
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (m_Dragging && IsActive()) Move(eventData.delta);
        }
        void Move(Vector2 d)
        {
            if (content == null) return;
            if (!horizontal) d.x = 0; if (!vertical) d.y = 0;
            if (d == Vector2.zero) return;
            var p = content.anchoredPosition;
            p.x = Mathf.Clamp(p.x + d.x, -Range(0), 0f);
            p.y = Mathf.Clamp(p.y + d.y, 0f, Range(1));
            content.anchoredPosition = p;
            onValueChanged.Invoke(normalizedPosition);
        }
        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; velocity = Vector2.zero; }
        public virtual void OnScroll(PointerEventData data) { if (IsActive()) Move(new Vector2(data.scrollDelta.x, -data.scrollDelta.y)); }
    }
}
