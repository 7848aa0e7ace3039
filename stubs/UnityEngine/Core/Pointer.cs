// Stand-in for the Unity player's pointer (mouse) input (Unity engine): a press that the host makes on a GameObject, seen by Input and EventSystem raycasts.
namespace UnityEngine
{
    public static partial class Engine
    {
        internal static GameObject pointerTarget;
        internal static int pressFrame = -10;

        /// The host clicks on go: the next frame sees mouse button 0 go down over it, the frame after that go up (Input.GetMouseButtonDown/
        /// GetMouseButton/GetMouseButtonUp; EventSystem.RaycastAll hits go while it is active).
        public static void Press(GameObject go) { pointerTarget = go; pressFrame = Time.frameCount + 1; }

        internal static bool PointerDown => Time.frameCount == pressFrame;
        internal static bool PointerUp => Time.frameCount == pressFrame + 1;
    }
}
