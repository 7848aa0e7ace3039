// Stand-in for UnityEngine.Rect (Unity engine value type): Overlaps with allowInverse.
namespace UnityEngine
{
    public partial struct Rect
    {
        static Rect Normalized(Rect r) => new Rect(Mathf.Min(r.xMin, r.xMax), Mathf.Min(r.yMin, r.yMax), Mathf.Abs(r.width), Mathf.Abs(r.height));
        /// With allowInverse, rects of negative width/height are treated as their normalized equivalents.
        public bool Overlaps(Rect o, bool allowInverse) => allowInverse ? Normalized(this).Overlaps(Normalized(o)) : Overlaps(o);
    }
}
