// Stand-in for DOTween (DG.Tweening): DOTween, Tween/Tweener, eases, loops and the settings extensions, run in game time.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, InCubic, OutCubic, InBack, OutBack }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }

    // One tween: after its delay it captures its start value, then brings its target to the end value over `duration`
    // (eased), repeated `loops` times (-1 = forever), then calls OnComplete and is killed.
    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool active = true, started;
        internal Action startup;
        internal Action<float> apply;

        void Start() { if (!started) { started = true; startup?.Invoke(); } }
        float EndProgress => loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f;

        // Advances by dt; false once the tween is over.
        internal bool Step(float dt)
        {
            if (!active) return false;
            if (target is UnityEngine.Object o && !o) { active = false; return false; }
            elapsed += dt;
            if (elapsed < delay) return true;
            Start();
            float t = elapsed - delay;
            int cycle = duration > 0 ? (int)(t / duration) : int.MaxValue;
            if (loops >= 0 && cycle >= loops) { Finish(); return false; }
            float local = (t - cycle * duration) / duration;
            apply(EaseManager.Evaluate(ease, loopType == LoopType.Yoyo && cycle % 2 == 1 ? 1f - local : local));
            return true;
        }

        internal void Finish()
        {
            Start();
            apply(EndProgress);
            active = false;
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;
        static int lastFrame = -1;

        // Holds the hidden driver object whose Update advances every tween once a frame.
        internal sealed class DOTweenComponent : MonoBehaviour
        {
            void Update() => Tick(Time.deltaTime);
        }

        public static void Init() => EnsureDriver();

        static void EnsureDriver()
        {
            if (driver) return;   // gone only when the engine was reset (Engine.Init destroys every object) ...
            tweens.Clear();     // ... and the tweens of the old scene go with it
            lastFrame = -1;
            var go = new GameObject("[DOTween]");
            go.hideFlags = HideFlags.HideInHierarchy;
            UnityEngine.Object.DontDestroyOnLoad(go);
            driver = go.AddComponent<DOTweenComponent>();
        }

        internal static void Tick(float dt)
        {
            if (Time.frameCount == lastFrame) return;
            lastFrame = Time.frameCount;
            foreach (var t in tweens.ToArray())
                if (!t.Step(dt)) tweens.Remove(t);
        }

        internal static T Add<T>(T t) where T : Tween { EnsureDriver(); tweens.Add(t); return t; }

        internal static T Make<T, TV>(object target, Func<TV> get, Action<TV> set, TV end, float duration, Func<TV, TV, float, TV> lerp)
            where T : Tween, new()
        {
            var t = new T { target = target, duration = duration };
            TV from = default;
            t.startup = () => from = get();
            t.apply = p => set(lerp(from, end, p));
            return Add(t);
        }

        // Kills (or completes) the live tweens whose target is `target`; returns how many.
        internal static int ForTarget(object target, Action<Tween> act)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && ReferenceEquals(t.target, target)) { act(t); n++; }
            tweens.RemoveAll(t => !t.active);
            return n;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => Make<TweenerCore<float, float, FloatOptions>, float>(null, () => getter(), v => setter(v), endValue, duration, (a, b, p) => a + (b - a) * p);
    }

    public static class TweenExtensions
    {
        public static bool IsActive(this Tween t) => t != null && t.active;

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete && t.loops >= 0) t.Finish();
            t.active = false;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            t.loopType = loopType;
            return t;
        }

        // Takes the timing settings (ease, delay, loops) of another tween.
        public static T SetAs<T>(this T t, Tween asTween) where T : Tween
        {
            t.ease = asTween.ease; t.delay = asTween.delay; t.loops = asTween.loops; t.loopType = asTween.loopType;
            return t;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct { }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
}

namespace DG.Tweening.Core.Easing
{
    public static class EaseManager
    {
        // Eased progress for plain progress p in 0..1 (the end value is reached exactly at p = 1).
        public static float Evaluate(Ease ease, float p)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InCubic: return p * p * p;
                case Ease.OutCubic: { float q = p - 1; return q * q * q + 1; }
                case Ease.InBack: return p * p * ((s + 1) * p - s);
                case Ease.OutBack: { float q = p - 1; return q * q * ((s + 1) * q + s) + 1; }
                default: return -p * (p - 2);   // OutQuad, DOTween's default
            }
        }
    }
}
