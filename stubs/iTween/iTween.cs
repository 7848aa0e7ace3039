// Stand-in for iTween (tween script for Unity): each call adds an iTween component to the target that moves it in game time
// (Time.deltaTime, linear) and removes itself at the end. Only RotateBy, MoveTo (keys position, islocal, time) and Hash.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    float time, elapsed;
    Action start;
    Action<float> step;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    // Rotates by `amount` full turns about each local axis (0.5 = 180 degrees) over `time` seconds.
    public static void RotateBy(GameObject target, Vector3 amount, float time)
    {
        Vector3 by = amount * 360f, done = Vector3.zero;
        Launch(target, time, null, p => { var v = by * p; target.transform.Rotate(v - done); done = v; });
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var t = target.transform;
        var to = (Vector3)args["position"];
        bool local = args["islocal"] is bool b && b;
        float time = args["time"] is IConvertible c ? Convert.ToSingle(c) : 1f;
        Vector3 from = Vector3.zero;
        Launch(target, time, () => from = local ? t.localPosition : t.position,
            p => { var v = Vector3.Lerp(from, to, p); if (local) t.localPosition = v; else t.position = v; });
    }

    static void Launch(GameObject target, float time, Action start, Action<float> step)
    {
        var it = target.AddComponent<iTween>();
        it.time = time; it.start = start; it.step = step;
    }

    void Update()
    {
        if (step == null) return;
        start?.Invoke(); start = null;
        elapsed += Time.deltaTime;
        float p = time <= 0 ? 1f : Mathf.Clamp01(elapsed / time);
        step(p);
        if (p >= 1f) { step = null; Destroy(this); }
    }
}
