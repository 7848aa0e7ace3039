// Stand-in for UnityEngine.RectTransformUtility (Unity engine): screen <-> rect maths using the stand-in Camera's orthographic mapping.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// Casts the screen point along the camera's forward (screen pixels as world units and +z without a camera, as an overlay canvas) onto the rect's plane.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            if (rect == null) return false;
            Vector3 origin = cam != null ? cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0)) : new Vector3(screenPoint.x, screenPoint.y, 0);
            Vector3 dir = cam != null ? cam.transform.forward : Vector3.forward;
            Vector3 normal = rect.rotation * Vector3.back;
            float den = Vector3.Dot(dir, normal);
            if (Mathf.Abs(den) < 1e-6f) return false;
            float t = Vector3.Dot(rect.position - origin, normal) / den;
            worldPoint = origin + dir * t;
            return true;
        }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var w)) return false;
            localPoint = rect.InverseTransformPoint(w);
            return true;
        }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
            => ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var p) && rect.rect.Contains(p);
    }
}
