/*
 * Cancels the global canvas's scale on Start. A canvas x scale of 0.5 gives this object 2 on every
 * axis.
 */
using UnityEngine;

#pragma warning disable 0162
public class AutoSetCanvasScale : MonoBehaviour
{
    void Start()
    {
        Canvas canvas = SingletonTemplate<WindowManager>.Singleton.GloabCanvas;
        if (canvas!=null)
            transform.localScale = 1/canvas.transform.localScale.x * Vector3.one;
    }
}
