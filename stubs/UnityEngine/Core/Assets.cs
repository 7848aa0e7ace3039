// Stand-in for Unity's asset classes (Unity engine): textures, sprites, materials, shaders, audio clips, fonts, meshes, text assets ... as plain data.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public partial class Texture : Object
    {
        public int width { get; protected set; } = 2;
        public int height { get; protected set; } = 2;
    }
    public partial class Texture2D : Texture
    {
        Color32[] pixels;
        internal Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        /// Reads the size from a PNG or JPEG header; the pixels are not decoded (nothing is drawn).
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P') { width = BE(data, 16); height = BE(data, 20); pixels = null; return true; }
            for (int i = 2; i + 9 < data.Length && data[0] == 0xFF && data[1] == 0xD8;)
            {
                if (data[i] != 0xFF) return false;
                int marker = data[i + 1], len = (data[i + 2] << 8) | data[i + 3];
                if (marker >= 0xC0 && marker <= 0xC2) { height = (data[i + 5] << 8) | data[i + 6]; width = (data[i + 7] << 8) | data[i + 8]; pixels = null; return true; }
                i += 2 + len;
            }
            return false;
        }
        static int BE(byte[] d, int o) => (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3];
        public void SetPixels32(Color32[] colors) { pixels = (Color32[])colors.Clone(); }
        public Color GetPixelBilinear(float u, float v)
        {
            // Without pixels (after LoadImage, or with fewer colors than width times height) this
            // stub gives white. Otherwise it takes the single nearest pixel, clamped to the edge,
            // with no blending, unlike Unity, which filters between neighbouring pixels.
            if (pixels == null || pixels.Length < width * height) return Color.white;
            int x = Math.Clamp((int)(u * width), 0, width - 1), y = Math.Clamp((int)(v * height), 0, height - 1);
            return pixels[y * width + x];
        }
        public void Apply() { }
    }
    public enum RenderTextureReadWrite { Default, Linear, sRGB }
    public partial class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite) => new RenderTexture(width, height, depthBuffer);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }
    public partial class Sprite : Object
    {
        Texture2D m_tex; Rect m_rect;
        internal Sprite() { }
        public Texture2D texture => m_tex ??= new Texture2D(2, 2) { name = name };
        public Rect rect => m_rect.width > 0 ? m_rect : new Rect(0, 0, texture.width, texture.height);
        public Rect textureRect => rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { m_tex = texture, m_rect = rect, name = texture != null ? texture.name : "" };
    }
    public partial class Shader : Object
    {
        internal Shader() { }
        /// <summary>
        /// Any name gives a new Shader in this stub, unlike Unity, where a shader that is not found
        /// gives null.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }
    public partial class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        internal Material() { }
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        internal Material(Material source) { shader = source.shader; name = source.name; color = source.color; renderQueue = source.renderQueue; foreach (var kv in source.textures) textures[kv.Key] = kv.Value; foreach (var kv in source.floats) floats[kv.Key] = kv.Value; }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        /// <summary>
        /// Every property name counts as present in this stub, unlike Unity, which answers false
        /// for a property the material's shader lacks.
        /// </summary>
        public bool HasProperty(string n) => true;
        public void SetTexture(string n, Texture t) => textures[n] = t;
        public Texture GetTexture(string n) => textures.TryGetValue(n, out var v) ? v : null;
        public void SetFloat(string n, float f) => floats[n] = f;
        public float GetFloat(string n) => floats.TryGetValue(n, out var v) ? v : 0f;
    }
    public partial class Mesh : Object { }
    public partial class AudioClip : Object
    {
        float[] data = new float[0];
        int channels = 1, frequency = 44100;
        public int samples { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0f;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        public bool GetData(float[] d, int offsetSamples) { int n = Math.Min(d.Length, Math.Max(0, data.Length - offsetSamples)); if (n > 0) Array.Copy(data, offsetSamples, d, 0, n); return true; }
        public bool SetData(float[] d, int offsetSamples)
        {
            if (offsetSamples + d.Length > data.Length) Array.Resize(ref data, offsetSamples + d.Length);
            Array.Copy(d, 0, data, offsetSamples, d.Length); return true;
        }
    }
    /// A font with no glyphs drawn: every character is half the font size wide.
    public partial class Font : Object
    {
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        /// <summary>
        /// Every character is reported as found in this stub, unlike Unity, which returns false for
        /// a character not yet in the font texture.
        /// </summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style) { info = new CharacterInfo { index = ch, width = size / 2f }; return true; }
    }
    public partial struct CharacterInfo { public int index; public float width; }
    public partial class TextAsset : Object
    {
        readonly byte[] m_bytes;
        internal TextAsset(byte[] bytes, string name) { m_bytes = bytes ?? new byte[0]; this.name = name; }
        internal TextAsset() : this(null, "") { }
        public string text => System.Text.Encoding.UTF8.GetString(m_bytes);
        public byte[] bytes => m_bytes;
    }
    public partial class ScriptableObject : Object { }
    public partial class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_events = new List<AnimationEvent>();
        public AnimationEvent[] events { get => m_events.ToArray(); set { m_events.Clear(); m_events.AddRange(value); } }
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public void AddEvent(AnimationEvent e) => m_events.Add(e);
    }
    public partial class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
        public Object objectReferenceParameter { get; set; }
    }
    public partial class RuntimeAnimatorController : Object { }
    public enum PhysicMaterialCombine { Average, Minimum, Multiply, Maximum }
    public partial class PhysicMaterial : Object
    {
        public PhysicMaterialCombine frictionCombine { get; set; }
        public PhysicMaterialCombine bounceCombine { get; set; }
        public float bounciness { get; set; }
        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
    }
}
