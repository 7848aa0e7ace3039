// Stand-in for Unity's plain component classes (Unity engine): cameras, canvases, renderers, colliders, physics bodies, animation, audio ... as plain state.
using System;
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        internal static Camera s_main;
        /// The first enabled camera tagged MainCamera in the scene.
        public static Camera main
        {
            get
            {
                if (s_main && s_main.isActiveAndEnabled && s_main.tag == "MainCamera") return s_main;
                foreach (var go in Engine.objects) if (go.tag == "MainCamera" && go.activeInHierarchy) { var c = go.GetComponent<Camera>(); if (c != null && c.enabled) return s_main = c; }
                return null;
            }
        }
        public float orthographicSize { get; set; } = 5f;
        public RenderTexture targetTexture { get; set; }
        /// <summary>
        /// Setting pixelRect is ignored in this stub and the getter always gives the full screen,
        /// unlike Unity, where the camera's pixel rect can be set and reflects its viewport.
        /// </summary>
        public Rect pixelRect { get => new Rect(0, 0, Screen.width, Screen.height); set { } }
        // Orthographic-style mapping around the camera: screen centre = camera position, orthographicSize half the screen height.
        float UnitsPerPixel => Screen.height == 0 ? 0f : orthographicSize * 2f / Screen.height;
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position; float u = UnitsPerPixel;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * u, c.y + (p.y - Screen.height / 2f) * u, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position; float u = UnitsPerPixel;
            return u == 0 ? Vector3.zero : new Vector3((p.x - c.x) / u + Screen.width / 2f, (p.y - c.y) / u + Screen.height / 2f, p.z - c.z);
        }
        /// <summary>
        /// The ray starts at the orthographic-style mapped point and follows the camera's forward
        /// whatever the projection, while Unity's perspective cameras give rays that spread out
        /// from the camera position.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);
    }
    public partial class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }
    public partial class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
    public partial class CanvasRenderer : Component { }

    public partial class Renderer : Component
    {
        Material[] mats = new Material[0];
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get => mats.Length > 0 ? mats[0] : null; set => mats = new[] { value }; }
        public Material[] sharedMaterials { get => (Material[])mats.Clone(); set => mats = (Material[])value.Clone(); }
        public Material material { get { if (mats.Length == 0 || mats[0] == null) return null; if (!mats[0].name.EndsWith("(Instance)")) { mats[0] = new Material(mats[0]); mats[0].name += " (Instance)"; } return mats[0]; } set => sharedMaterial = value; }
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SpriteRenderer : Renderer { public Sprite sprite { get; set; } }
    public partial class LineRenderer : Renderer
    {
        internal Vector3[] points = new Vector3[0];
        internal Color startColor = Color.white, endColor = Color.white;
        internal float startWidth = 1f, endWidth = 1f;
        public bool useWorldSpace { get; set; } = true;
        public void SetVertexCount(int count) => Array.Resize(ref points, count);
        public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < points.Length) points[index] = position; }
        public void SetPositions(Vector3[] positions) { points = (Vector3[])positions.Clone(); }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }
    public partial class TrailRenderer : Renderer { }
    public partial class MeshFilter : Component { public Mesh mesh { get; set; } }

    public partial class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial material { get; set; }
    }
    public partial class BoxCollider : Collider { public Vector3 center { get; set; } public Vector3 size { get; set; } = Vector3.one; }
    public partial class CapsuleCollider : Collider { public float radius { get; set; } = 0.5f; }
    public partial class CharacterController : Collider { }
    public partial class Collider2D : Behaviour { public bool isTrigger { get; set; } }
    public partial class PolygonCollider2D : Collider2D { public Vector2[] points { get; set; } = new Vector2[0]; }
    public partial class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public float sleepVelocity { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        /// <summary>
        /// MovePosition moves the transform at once in this stub, unlike Unity, which applies the
        /// move during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 p) => transform.position = p;
        public void Sleep() { velocity = Vector3.zero; }
        /// <summary>
        /// WakeUp does nothing in this stub, unlike Unity, which wakes a sleeping body.
        /// </summary>
        public void WakeUp() { }
    }

    public partial class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length => clip != null ? clip.length : 0f;
    }
    /// Legacy Animation: holds clips by name; Play marks a clip playing, nothing moves.
    public partial class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        AnimationState playing;
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool isPlaying => playing != null;
        public AnimationState this[string name] => states.Find(s => s.name == name);
        public void AddClip(AnimationClip c, string newName) { states.RemoveAll(s => s.name == newName); states.Add(new AnimationState { clip = c, name = newName, wrapMode = c.wrapMode }); }
        public bool IsPlaying(string name) => playing != null && playing.name == name;
        public bool Play() => clip != null ? Play(clip.name) : states.Count > 0 && Play(states[0].name);
        public bool Play(string name) { var s = this[name]; if (s == null) return false; playing = s; s.enabled = true; s.time = 0; return true; }
        public void Stop() { if (playing != null) playing.enabled = false; playing = null; }
        public IEnumerator GetEnumerator() => states.ToArray().GetEnumerator();
    }
    public partial struct AnimatorStateInfo { }
    public partial class Animator : Behaviour
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        internal string playing;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public float speed { get; set; } = 1f;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => playing = stateName;
        /// <summary>
        /// This stub returns a default state info whatever the layer or the state played, unlike
        /// Unity, which reports the current state of that layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
        public void SetInteger(string name, int value) => ints[name] = value;
    }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        /// <summary>
        /// Both PlayClipAtPoint overloads do nothing in this stub, unlike Unity, which creates a
        /// temporary object with an AudioSource that plays the clip at the position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    /// A particle system that never emits.
    public partial class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play(bool withChildren = true) { foreach (var c in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) c.isPlaying = true; }
        public void Pause(bool withChildren = true) { foreach (var c in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) c.isPlaying = false; }
    }
}
