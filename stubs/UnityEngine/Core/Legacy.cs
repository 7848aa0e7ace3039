// Stand-in for legacy/platform Unity engine classes (GUIText, GUILayer, AudioListener, AnimatorOverrideController, AndroidJavaClass, StaticBatchingUtility) as plain state.
using System;
namespace UnityEngine
{
    /// Legacy screen text: holds its text and style, nothing is drawn.
    public partial class GUIText : Behaviour
    {
        Material m_material;
        public string text { get; set; } = "";
        public FontStyle fontStyle { get; set; }
        public TextAnchor anchor { get; set; }
        public Material material { get => m_material ??= new Material(); set => m_material = value; }
    }
    public partial class GUILayer : Behaviour { }
    public partial class AudioListener : Behaviour { }
    public partial class AnimatorOverrideController : RuntimeAnimatorController
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }
    /// Android Java bridge: this is not an Android platform, so calls do nothing and answer default.
    public partial class AndroidJavaClass : IDisposable
    {
        public AndroidJavaClass(string className) { }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public void Dispose() { }
    }
    /// Nothing is drawn, so combining meshes for batching does nothing.
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
    }
    public partial class MeshFilter { public Mesh sharedMesh { get => mesh; set => mesh = value; } }
}
