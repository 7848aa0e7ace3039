// Stand-in for UnityEngine.Input and Touch: no keyboard or touch; mouse button 0 is pressed only by the host's clicks (Engine.Press).
using System;
namespace UnityEngine
{
    public partial struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public partial class Input
    {
        /// <summary>
        /// Always zero in this stub, where Unity reports the current mouse position in pixels.
        /// </summary>
        public static Vector3 mousePosition => Vector3.zero;
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
        public static bool anyKey => false;
        public static bool anyKeyDown => false;
        public static bool GetKey(KeyCode key) => false;
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetMouseButton(int button) => button == 0 && Engine.PointerDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.PointerDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && Engine.PointerUp;
    }
}
