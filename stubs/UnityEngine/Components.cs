// Stand-in for the UnityEngine engine's renderers, animation, sound, cameras, GUI elements, meshes
// and assets: they keep the values the scripts set and read back; clips play for their length.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class TrackedReference
    {
        public static implicit operator bool(TrackedReference r) { return r != null; }
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public float frameRate = 30f;
        public WrapMode wrapMode;
    }

    public class AnimationState : TrackedReference
    {
        public string name;
        public float time;
        public float speed = 1f;
        public float length;
        public bool enabled;
        public WrapMode wrapMode;
        public AnimationClip clip;
    }

    /// <summary>Plays clips by name: a clip plays for its length at its speed, then stops unless it loops.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_states = new List<AnimationState>();
        readonly List<string> m_queue = new List<string>();
        public AnimationClip clip;
        public WrapMode wrapMode;

        public AnimationState this[string name]
        {
            get { return m_states.Find(s => s.name == name); }
        }

        public IEnumerator GetEnumerator() { return m_states.GetEnumerator(); }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveState(newName);
            m_states.Add(new AnimationState { name = newName, clip = clip, length = clip != null ? clip.length : 0f, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default });
            if (this.clip == null) this.clip = clip;
        }

        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame)
        {
            AddClip(clip, newName);
            float rate = clip != null ? clip.frameRate : 30f;
            this[newName].length = (lastFrame - firstFrame + (addLoopFrame ? 1 : 0)) / rate;
        }

        void RemoveState(string name) { m_states.RemoveAll(s => s.name == name); }

        public bool isPlaying { get { return m_states.Exists(s => s.enabled); } }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

        public bool Play() { return clip != null && Play(clip.name); }

        public bool Play(string name)
        {
            AnimationState st = this[name];
            if (st == null) return false;
            foreach (AnimationState s in m_states) if (s != st) Halt(s);
            Start(st);
            return true;
        }

        void Start(AnimationState st)
        {
            if (!st.enabled && (st.speed >= 0f ? st.time >= st.length : st.time <= 0f)) st.time = st.speed >= 0f ? 0f : st.length;
            if (!st.enabled && st.speed < 0f && st.time <= 0f) st.time = st.length;
            st.enabled = true;
        }

        /// <summary>
        /// There is no fade in this stub: the clip starts at once and the others halt, unlike
        /// Unity, which blends over a fade time.
        /// </summary>
        public void CrossFade(string name) { Play(name); }

        public void Blend(string name)
        {
            AnimationState st = this[name];
            if (st != null) Start(st);
        }

        public void PlayQueued(string name)
        {
            if (isPlaying) m_queue.Add(name);
            else Play(name);
        }

        public void CrossFadeQueued(string name) { PlayQueued(name); }

        public void Stop()
        {
            foreach (AnimationState s in m_states) Halt(s);
            m_queue.Clear();
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null) Halt(s);
        }

        static void Halt(AnimationState s)
        {
            s.enabled = false;
            s.time = 0f;
        }

        internal void Advance(float dt)
        {
            if (!enabled) return;
            foreach (AnimationState s in m_states)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                // PingPong wraps like Loop in this stub, unlike Unity, where it plays back and
                // forth.
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
                {
                    if (s.length > 0f) s.time = Mathf.Repeat(s.time, s.length);
                }
                else if (mode == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0f, s.length);
                else if (s.time > s.length || s.time < 0f) Halt(s);
            }
            if (m_queue.Count > 0 && !isPlaying)
            {
                string next = m_queue[0];
                m_queue.RemoveAt(0);
                Play(next);
            }
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    /// <summary>A sound plays for its clip's length unless it loops; nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        bool m_playing;
        float m_time;

        public bool isPlaying { get { return m_playing; } }

        public void Play() { m_playing = clip != null; m_time = 0f; }
        public void Stop() { m_playing = false; m_time = 0f; }
        public void Pause() { m_playing = false; }
        /// <summary>
        /// Empty body: no sound and no state change in this stub, unlike Unity, which plays the
        /// clip once.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }

        internal void Advance(float dt)
        {
            if (!m_playing) return;
            m_time += dt * Math.Abs(pitch);
            if (clip != null && m_time >= clip.length)
            {
                if (loop) m_time = Mathf.Repeat(m_time, Math.Max(clip.length, 1e-3f));
                else Stop();
            }
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Gives a new shader for any name in this stub, unlike Unity, which returns null when no
        /// shader has that name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
        public int width = 1;
        public int height = 1;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
        public Shader shader;
        public Vector2 mainTextureOffset;

        public Material() { m_colors["_Color"] = Color.white; }
        public Material(Material source) { name = source.name; shader = source.shader; mainTextureOffset = source.mainTextureOffset; m_colors = new Dictionary<string, Color>(source.m_colors); }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        /// <summary>
        /// Knows only the colours set so far, _Color from the constructor included, unlike Unity,
        /// which asks the shader.
        /// </summary>
        public bool HasProperty(string name) { return m_colors.ContainsKey(name); }
        public Color GetColor(string name) { Color c; return m_colors.TryGetValue(name, out c) ? c : new Color(0, 0, 0, 0); }
        public void SetColor(string name, Color c) { m_colors[name] = c; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = { new Material() };
        bool m_owned;

        /// <summary>As in the engine, reading material gives the renderer its own copies to change.</summary>
        public Material[] materials
        {
            get
            {
                if (!m_owned)
                {
                    sharedMaterials = System.Array.ConvertAll(sharedMaterials, m => m == null ? null : new Material(m));
                    m_owned = true;
                }
                return sharedMaterials;
            }
            set { sharedMaterials = value; m_owned = true; }
        }

        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { materials = new[] { value }; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public float time;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public int particleCount;

        /// <summary>
        /// Adds one particle in this stub, unlike the legacy emitter, whose Emit draws a count
        /// between its minimum and maximum emission.
        /// </summary>
        public void Emit() { particleCount++; }
        public void ClearParticles() { particleCount = 0; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];

        public void Clear()
        {
            vertices = new Vector3[0];
            normals = new Vector3[0];
            uv = new Vector2[0];
            triangles = new int[0];
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
        /// <summary>
        /// Both names give the same mesh here, unlike Unity, where reading mesh gives the filter
        /// its own copy of the shared one.
        /// </summary>
        public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
    }

    public class TextAsset : Object
    {
        public byte[] bytes = new byte[0];
    }

    /// <summary>A perspective (or orthographic) camera over the whole screen, for the scripts' screen and world conversions.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                Camera any = null;
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    var c = (Camera)o;
                    if (!c.enabled) continue;
                    if (c.tag == "MainCamera") return c;
                    if (any == null) any = c;
                }
                // With no enabled MainCamera, this stub falls back to the first other enabled
                // camera, unlike Unity, which returns null.
                return any;
            }
        }

        public static Camera mainCamera { get { return main; } }

        float Aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hx, hy;
            if (orthographic) { hy = orthographicSize; hx = hy * Aspect; return ToScreen(l.x / hx, l.y / hy, l.z); }
            float f = 1f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float z = Math.Abs(l.z) < 1e-5f ? 1e-5f : l.z;
            return ToScreen(l.x * f / (Aspect * z), l.y * f / z, l.z);
        }

        static Vector3 ToScreen(float nx, float ny, float z)
        {
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
            if (orthographic)
            {
                Vector3 o = transform.position + transform.rotation * new Vector3(nx * orthographicSize * Aspect, ny * orthographicSize, 0f);
                return new Ray(o, transform.forward);
            }
            float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            // The ray starts at the camera here, unlike Unity, where it starts on the near clip
            // plane.
            return new Ray(transform.position, transform.rotation * new Vector3(nx * t * Aspect, ny * t, 1f));
        }

        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
        public Ray ViewportPointToRay(Vector3 p) { return ScreenPointToRay(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
    }

    public class GUIElement : Behaviour
    {
        /// <summary>True where the screen point lies inside the element's rect.</summary>
        public bool HitTest(Vector3 screenPosition, Camera camera) { return ScreenRect.Contains(screenPosition); }
        internal virtual Rect ScreenRect { get { return new Rect(0, 0, 0, 0); } }
    }

    /// <summary>A flat picture at the object's viewport position, offset and sized by pixelInset.</summary>
    public class GUITexture : GUIElement
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public Texture texture;

        internal override Rect ScreenRect
        {
            get
            {
                Vector3 p = transform.position;
                // The object's scale is ignored here, unlike Unity, where the x and y scale add a
                // size in screen fractions to pixelInset.
                return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            }
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Material material = new Material();
    }

    public class AsyncOperation
    {
        internal string m_scene;
        internal bool m_additive;
        internal float m_readyAt;
        public bool isDone;
    }
}
