// Stand-in for DOTween's shortcut extensions (DG.Tweening.ShortcutExtensions / ShortcutExtensions46): DOMove, DOScale, DOFade ...
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static float F(float a, float b, float p) => a + (b - a) * p;
        static Vector3 V(Vector3 a, Vector3 b, float p) => new Vector3(F(a.x, b.x, p), F(a.y, b.y, p), F(a.z, b.z, p));
        static float Snap(float v, bool snapping) => snapping ? Mathf.Round(v) : v;
        static Vector3 Snap(Vector3 v, bool snapping) => snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
            => DOTween.Make<Tweener, Vector3>(t, () => t.position, v => t.position = Snap(v, snapping), endValue, duration, V);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
            => DOTween.Make<Tweener, Vector3>(t, () => t.localPosition, v => t.localPosition = Snap(v, snapping), endValue, duration, V);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
            => DOTween.Make<Tweener, float>(t, () => t.localPosition.x,
                v => { var p = t.localPosition; t.localPosition = new Vector3(Snap(v, snapping), p.y, p.z); }, endValue, duration, F);

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
            => DOTween.Make<Tweener, float>(t, () => t.localPosition.y,
                v => { var p = t.localPosition; t.localPosition = new Vector3(p.x, Snap(v, snapping), p.z); }, endValue, duration, F);

        // Moves by `byValue` relative to wherever the transform is, so that several such tweens add up.
        public static Tweener DOBlendableLocalMoveBy(this Transform t, Vector3 byValue, float duration, bool snapping = false)
        {
            Vector3 done = Vector3.zero;
            return DOTween.Make<Tweener, Vector3>(t, () => Vector3.zero, v =>
            {
                var step = v - done; done = v;
                t.localPosition = Snap(t.localPosition + step, snapping);
            }, byValue, duration, V);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
            => DOTween.Make<Tweener, Vector3>(t, () => t.localScale, v => t.localScale = v, endValue, duration, V);

        public static Tweener DOScale(this Transform t, float endValue, float duration)
            => t.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleX(this Transform t, float endValue, float duration)
            => DOTween.Make<Tweener, float>(t, () => t.localScale.x,
                v => { var s = t.localScale; t.localScale = new Vector3(v, s.y, s.z); }, endValue, duration, F);

        // Euler angles move from the start to the end value: the short way round for Fast, as written for FastBeyond360.
        static Tweener Rotate(Transform t, bool local, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 from = Vector3.zero, to = endValue;
            var tw = DOTween.Make<Tweener, float>(t, () => 0f,
                p => { var e = V(from, to, p); if (local) t.localEulerAngles = e; else t.eulerAngles = e; }, 1f, duration, F);
            tw.startup = () =>
            {
                from = local ? t.localEulerAngles : t.eulerAngles;
                if (mode == RotateMode.Fast)
                    to = from + new Vector3(Mathf.DeltaAngle(from.x, endValue.x), Mathf.DeltaAngle(from.y, endValue.y), Mathf.DeltaAngle(from.z, endValue.z));
            };
            return tw;
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => Rotate(t, false, endValue, duration, mode);

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => Rotate(t, true, endValue, duration, mode);

        /// <summary>
        /// This stub makes the tween without checking that the material has the property, unlike
        /// DOTween, which logs the missing property and returns null.
        /// </summary>
        public static Tweener DOFloat(this Material m, float endValue, string property, float duration)
            => DOTween.Make<Tweener, float>(m, () => m.GetFloat(property), v => m.SetFloat(property, v), endValue, duration, F);

        // Kills the tweens whose target is this component (completing them first when asked).
        public static int DOKill(this Component target, bool complete = false)
            => DOTween.ForTarget(target, t => t.Kill(complete));

        // Sends the tweens of this component to their end value and calls their OnComplete (endless loops are left alone).
        public static int DOComplete(this Component target, bool withCallbacks = false)
            => DOTween.ForTarget(target, t => { if (t.loops >= 0) t.Finish(); });
    }

    public static class ShortcutExtensions46
    {
        static Color C(Color a, Color b, float p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => DOTween.Make<Tweener, float>(target, () => target.alpha, v => target.alpha = v, endValue, duration, (a, b, p) => a + (b - a) * p);

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
            => DOTween.Make<Tweener, float>(target, () => target.color.a,
                v => { var c = target.color; c.a = v; target.color = c; }, endValue, duration, (a, b, p) => a + (b - a) * p);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
            => DOTween.Make<Tweener, Color>(target, () => target.color, v => target.color = v, endValue, duration, C);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => DOTween.Make<Tweener, Vector2>(target, () => target.sizeDelta,
                v => target.sizeDelta = snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v, endValue, duration,
                (a, b, p) => new Vector2(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p));
    }
}
