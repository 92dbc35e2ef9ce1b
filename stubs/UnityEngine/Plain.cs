// Stand-in for Unity's rendering, camera, light, physics, audio, animation, particle, GUI, input, screen, Android Java and Social APIs: plain types that keep what they are given and draw nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Texture : Object { }

    public class RenderTexture : Texture
    {
        bool m_Created;
        /// <summary>
        /// The depth, format and readWrite arguments are not kept, unlike Unity's RenderTexture,
        /// which has depth and format properties; Create only sets a flag and allocates nothing.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) { this.width = width; this.height = height; }
        public int width { get; set; }
        public int height { get; set; }
        public bool generateMips { get; set; }
        public bool Create() { m_Created = true; return true; }
        public bool IsCreated() { return m_Created; }
        public void Release() { m_Created = false; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here; Unity's Shader.Find gives null when no shader has that
        /// name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        internal Material Copy() { Material m = (Material)CloneAsset(); m.m_Floats = new Dictionary<string, float>(m_Floats); return m; }
        public float GetFloat(string propertyName) { float v; m_Floats.TryGetValue(propertyName, out v); return v; }
        public void SetFloat(string propertyName, float value) { m_Floats[propertyName] = value; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; }
        public Vector3[] normals { get; set; }
        public Vector2[] uv { get; set; }
        public Vector2[] uv1 { get; set; }
        public int[] triangles { get; set; }
        public void Clear() { vertices = null; normals = null; uv = null; uv1 = null; triangles = null; }
    }

    public class ScriptableObject : Object { }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
        /// <summary>
        /// sharedMesh is the very object in mesh here, whereas Unity's mesh getter gives the filter
        /// its own copy of a shared mesh on first access.
        /// </summary>
        public Mesh sharedMesh { get { return mesh; } }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_OwnMaterials;
        public Material[] sharedMaterials { get { return m_Materials; } set { m_Materials = value; m_OwnMaterials = false; } }
        // this renderer's own copies, made on first use
        public Material[] materials
        {
            get
            {
                if (!m_OwnMaterials) { m_Materials = Array.ConvertAll(m_Materials, m => m == null ? null : m.Copy()); m_OwnMaterials = true; }
                return m_Materials;
            }
        }
        /// <summary>
        /// A zero-size box at the object's world position; Unity's bounds enclose the rendered
        /// geometry.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { }
    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[0];
        public void SetVertexCount(int count) { Array.Resize(ref m_Positions, count); }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
    }

    public class Collider : Component
    {
        bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }
    public class BoxCollider : Collider { }

    public class ParticleEmitter : Component { public bool emit { get; set; } }
    public class ParticleSystem : Component { public bool enableEmission { get; set; } }
    public class AudioSource : Behaviour { public float volume { get; set; } = 1f; }

    public class Light : Behaviour
    {
        int m_Mask = -1;
        public int cullingMask { get { return m_Mask; } set { m_Mask = value; } }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2 }

    // Maps between the camera's view and a Screen-sized picture (nothing is drawn).
    public class Camera : Behaviour
    {
        float m_Fov = 60f, m_Size = 5f, m_Far = 1000f;
        int m_Mask = -1;
        CameraClearFlags m_Clear = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }
        public CameraClearFlags clearFlags { get { return m_Clear; } set { m_Clear = value; } }
        public int cullingMask { get { return m_Mask; } set { m_Mask = value; } }
        public Color backgroundColor { get; set; }
        public float depth { get; set; }
        public float farClipPlane { get { return m_Far; } set { m_Far = value; } }
        public float fieldOfView { get { return m_Fov; } set { m_Fov = value; } }
        public bool orthographic { get; set; }
        public float orthographicSize { get { return m_Size; } set { m_Size = value; } }
        public bool useOcclusionCulling { get; set; }
        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }

        float HalfHeight(float z) { return orthographic ? m_Size : (float)Math.Tan(m_Fov * 0.5f * Mathf.Deg2Rad) * z; }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = transform.InverseTransformPoint(position);
            float h = HalfHeight(l.z), aspect = (float)Screen.width / Screen.height;
            if (Math.Abs(h) < 1e-6f) h = 1e-6f;
            return new Vector3((l.x / (h * aspect) + 1f) * 0.5f * Screen.width, (l.y / h + 1f) * 0.5f * Screen.height, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z), aspect = (float)Screen.width / Screen.height;
            return transform.TransformPoint(new Vector3((position.x / Screen.width * 2f - 1f) * h * aspect, (position.y / Screen.height * 2f - 1f) * h, position.z));
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = orthographic ? ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)) : transform.position;
            return new Ray(origin, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - origin);
        }
    }

    // No geometry: a ray hits the object that the host says is under the touch (Engine.Touch) when it has a collider on a
    // layer of the mask, and nothing else.
    public static class Physics
    {
        public static bool Raycast(Ray ray, float distance, int layerMask) { return RaycastAll(ray, distance, layerMask).Length > 0; }
        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
        {
            GameObject go = Engine.s_Touched;
            // Neither the ray nor the distance is used: only the touched object, its activity, its
            // collider and its layer decide the hit.
            if (go == null || !go.activeInHierarchy || go.GetComponent<Collider>() == null || (layerMask & 1 << go.layer) == 0) return new RaycastHit[0];
            return new[] { new RaycastHit { transform = go.transform } };
        }
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
        public static float flareStrength { get; set; }
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static float fogEndDistance { get; set; }
        public static FogMode fogMode { get; set; }
        public static float fogStartDistance { get; set; }
        public static float haloStrength { get; set; }
        public static Material skybox { get; set; }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

    // Model art is a blank placeholder, so every clip a script names exists as a blank one-second clip.
    public class AnimationClip : Object
    {
        float m_Length = 1f;
        public float length { get { return m_Length; } }
    }

    public class AnimationState
    {
        internal AnimationClip m_Clip;
        public static implicit operator bool(AnimationState state) { return state != null; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float time { get; set; }
        public float length { get { return m_Clip.length; } }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        string m_Playing;
        float m_Started;

        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!m_States.TryGetValue(name, out s)) AddClip(new AnimationClip { name = name }, name);
                return m_States[name];
            }
        }
        public void AddClip(AnimationClip clip, string newName) { m_States[newName] = new AnimationState { m_Clip = clip }; }
        public AnimationClip GetClip(string name) { return this[name].m_Clip; }
        public bool Play(string animation) { this[animation].time = 0f; m_Playing = animation; m_Started = Time.time; return true; }
        public bool isPlaying
        {
            get
            {
                if (m_Playing == null) return false;
                AnimationState s = this[m_Playing];
                WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                return mode == WrapMode.Loop || mode == WrapMode.ClampForever || Time.time - m_Started < s.length;
            }
        }
        public bool IsPlaying(string name) { return m_Playing == name && isPlaying; }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }
    }

    public sealed class GUILayoutOption { }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        static Color s_Color = Color.white;
        public static Color color { get { return s_Color; } set { s_Color = value; } }
        public static Matrix4x4 matrix { get; set; }
        public static void Label(Rect position, string text) { }
        /// <summary>
        /// Never reports a click, since nothing is drawn; Unity's GUI.Button returns true in the
        /// frame it is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
        public static bool RepeatButton(Rect position, string text) { return false; }
    }

    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption(); }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        /// <summary>
        /// The window function is never called, so code meant to run inside a window does not run
        /// here; Unity calls it to lay out the window's contents.
        /// </summary>
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text) { return screenRect; }
    }

    public enum KeyCode { Escape = 27 }

    // No pointer; keys come from the host through Engine.PressKey, the touched object through Engine.Touch.
    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static bool simulateMouseWithTouches { get; set; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return Engine.s_Keys.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720 whatever the host, where Unity reports the actual screen or window
        /// size; the camera mappings and pixelRect above use these values.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The device and graphics values here are fixed text or zeros, where Unity reports the
        /// real hardware; only the machine name, operating system, processor count and architecture
        /// come from .NET.
        /// </summary>
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceType { get { return "Desktop"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
        /// <summary>
        /// Megabytes of memory the .NET garbage collector reports as available to it, which can
        /// differ from the installed memory Unity reports.
        /// </summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
        public static int graphicsDeviceID { get { return 0; } }
        public static string graphicsDeviceName { get { return "none"; } }
        public static string graphicsDeviceVendor { get { return "none"; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static string graphicsDeviceVersion { get { return "none"; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static int graphicsPixelFillrate { get { return 0; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static bool supportsShadows { get { return false; } }
        public static bool supportsRenderTextures { get { return false; } }
        public static bool supportsImageEffects { get { return false; } }
        public static int supportedRenderTargetCount { get { return 0; } }
    }

    // There is no Java VM here: calls are logged, fields and results are the type's default.
    public class AndroidJavaObject
    {
        readonly string m_Class;
        internal AndroidJavaObject(string className) { m_Class = className; }
        public void Call(string methodName, params object[] args) { Debug.Log("AndroidJavaObject " + m_Class + "." + methodName + ": no Java VM"); }
        public T CallStatic<T>(string methodName, params object[] args) { Call(methodName, args); return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // No social platform signs in here.
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
        }
        static readonly ILocalUser s_User = new LocalUser();

        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return s_User; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { if (callback != null) callback(false); }
        public static void LoadAchievements(Action<object[]> callback) { if (callback != null) callback(new object[0]); }
        public static void ShowAchievementsUI() { }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

public enum AnimationCullingType { AlwaysAnimate = 0 }
public enum RenderTextureFormat { ARGB32 = 0 }
public enum RenderTextureReadWrite { Default = 0 }

public static class StaticBatchingUtility
{
    // Static batching only speeds up drawing, and nothing is drawn here.
    public static void Combine(UnityEngine.GameObject[] gos, UnityEngine.GameObject staticBatchRoot) { }
}
