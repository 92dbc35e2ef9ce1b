// Stand-in for Unity's player loop: the host's frame hook (Engine.Step), script life cycle, coroutines, Destroy, Instantiate, Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // The host's hook (the player and the tests): Step(seconds) runs one frame:
    // Start for new scripts, Update, coroutines, LateUpdate, then due destroys and a pending LoadLevel.
    public static class Engine
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_Destroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        static bool s_InFrame;
        static string s_PendingLevel;
        static bool s_PendingAdditive;

        public static bool QuitRequested { get; set; }
        public static List<GameObject> Roots { get { return s_Objects.FindAll(g => !g.m_Destroyed && g.m_Transform.m_Parent == null); } }
        public static void PressKey(KeyCode key) { s_Keys.Add(key); }
        // The object under the touch until the end of the next frame: what a ray from the touch hits (Physics).
        public static void Touch(GameObject go) { s_Touched = go; }
        internal static GameObject s_Touched;

        /// <summary>
        /// FixedUpdate is never sent by this stub, unlike Unity, which calls it on scripts at fixed
        /// time steps alongside the frame.
        /// </summary>
        public static void Step(float deltaSeconds)
        {
            Time.Advance(deltaSeconds);
            s_InFrame = true;
            try
            {
                StartNew();
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                    if (mb.m_Started && Live(mb)) Call(mb, "Update", null);
                foreach (Coroutine c in s_Coroutines.ToArray())
                {
                    if (c.m_Done || c.m_Frame == Time.frameCount) continue;
                    if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.activeInHierarchy) c.m_Done = true;
                    else if (Ready(c)) Advance(c);
                }
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                    if (mb.m_Started && Live(mb)) Call(mb, "LateUpdate", null);
            }
            finally { s_InFrame = false; }
            foreach (KeyValuePair<Object, float> d in s_Destroy.ToArray())
                if (d.Value <= Time.time) { s_Destroy.Remove(d); DestroyNow(d.Key); }
            s_Keys.Clear();
            s_Touched = null;
            if (s_PendingLevel != null)
            {
                string level = s_PendingLevel;
                s_PendingLevel = null;
                LoadLevel(level, s_PendingAdditive);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Objects.RemoveAll(g => g.m_Destroyed);
            // what this frame made or loaded has started before the frame is shown, as in Unity
            s_InFrame = true;
            try { StartNew(); }
            finally { s_InFrame = false; }
        }

        static void StartNew()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!Live(mb) || mb.m_Started) continue;
                mb.m_Started = true;
                IEnumerator r = Call(mb, "Start", null) as IEnumerator;
                if (r != null) StartCoroutine(mb, r, null);
            }
        }

        static bool Live(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Enabled && mb.m_Awoken && mb.m_GameObject.activeInHierarchy; }

        // ---- script messages, found by name among the script's own and inherited methods
        internal static MethodInfo Method(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            MethodInfo m;
            if (s_Methods.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
            s_Methods[key] = m;
            return m;
        }

        static object Call(MonoBehaviour mb, string name, object[] args)
        {
            MethodInfo m = Method(mb.GetType(), name, args == null ? 0 : args.Length);
            return m == null ? null : Invoke(mb, m, args);
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
        }

        // A message with a value goes to the methods of that name taking one argument, else to those taking none.
        static bool SendTo(GameObject go, string name, object[] args)
        {
            bool found = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                MethodInfo m = Method(mb.GetType(), name, args.Length);
                object[] a = args;
                if (m == null && args.Length == 1) { m = Method(mb.GetType(), name, 0); a = null; }
                if (m != null) { found = true; Invoke(mb, m, a); }
            }
            return found;
        }

        internal static void Send(GameObject go, string name, SendMessageOptions options, params object[] args)
        {
            if (!SendTo(go, name, args) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void Broadcast(GameObject go, string name, SendMessageOptions options)
        {
            if (!BroadcastTo(go, name) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + name + " has no receiver!");
        }

        static bool BroadcastTo(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return false;
            bool found = SendTo(go, name, new object[0]);
            foreach (Transform t in go.m_Transform.m_Children.ToArray()) found |= BroadcastTo(t.m_GameObject, name);
            return found;
        }

        // ---- life cycle
        internal static Component AddComponent(GameObject go, Type type, bool wake)
        {
            if (type == typeof(Transform)) return go.m_Transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(r.m_Type) == null) AddComponent(go, r.m_Type, wake);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !go.m_Asset)
            {
                s_Behaviours.Add(mb);
                if (wake && go.activeInHierarchy) Wake(mb);
            }
            return c;
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake", null); }
            if (mb.m_Enabled && !mb.m_OnEnabled && !mb.m_Destroyed) { mb.m_OnEnabled = true; Call(mb, "OnEnable", null); }
        }

        static void Disable(MonoBehaviour mb)
        {
            if (mb.m_OnEnabled) { mb.m_OnEnabled = false; Call(mb, "OnDisable", null); }
        }

        internal static void Activate(GameObject go)
        {
            if (go.m_Asset || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour && !c.m_Destroyed) Wake((MonoBehaviour)c);
            foreach (Transform t in go.m_Transform.m_Children.ToArray())
                if (t.m_GameObject.m_Active) Activate(t.m_GameObject);
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                Disable(mb);
                StopCoroutines(mb, null);
            }
            foreach (Transform t in go.m_Transform.m_Children.ToArray())
                if (t.m_GameObject.m_Active) Deactivate(t.m_GameObject);
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (go.m_Asset) return;
            bool now = go.activeInHierarchy;
            if (was && !now) Deactivate(go);
            else if (!was && now) Activate(go);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.m_Active == value) return;
            bool was = go.activeInHierarchy;
            go.m_Active = value;
            ActiveChanged(go, was);
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.m_Enabled == value) return;
            b.m_Enabled = value;
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.m_Destroyed || mb.m_GameObject.m_Asset || !mb.m_GameObject.activeInHierarchy) return;
            if (value) Wake(mb); else Disable(mb);
        }

        // ---- Destroy: at the end of the frame (or after t seconds)
        internal static void Destroy(Object obj, float t)
        {
            if (obj) s_Destroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go != null && go.m_Asset) { Debug.LogError("Destroying assets is not permitted: " + go.name); return; }
            Component comp = obj as Component;
            if (go != null)
            {
                if (!go.m_Asset && go.activeInHierarchy) Deactivate(go);
                Kill(go);
                if (go.m_Transform.m_Parent != null) go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
            }
            else if (comp is Transform) Debug.LogError("Can't destroy Transform component of " + comp.name);
            else if (comp != null)
            {
                KillComponent(comp);
                comp.m_GameObject.m_Components.Remove(comp);
            }
            else obj.m_Destroyed = true;
        }

        static void Kill(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray()) KillComponent(c);
            foreach (Transform t in go.m_Transform.m_Children.ToArray()) Kill(t.m_GameObject);
            go.m_Destroyed = true;
        }

        static void KillComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Disable(mb);
                StopCoroutines(mb, null);
                if (mb.m_Awoken) Call(mb, "OnDestroy", null);
            }
            c.m_Destroyed = true;
        }

        // ---- scenes
        internal static void LoadLevel(string name, bool additive)
        {
            if (s_InFrame) { s_PendingLevel = name; s_PendingAdditive = additive; return; }
            List<Tables.Entry> scene = Tables.Scene(name);
            if (scene == null) { Debug.LogError("Level '" + name + "' is not in scenes.txt"); return; }
            if (!additive)
                foreach (GameObject root in Roots)
                    if (!root.m_Keep) DestroyNow(root);
            List<GameObject> built = new List<GameObject>();
            foreach (Tables.Entry e in scene) built.Add(Tables.Build(e, false));
            if (!additive) Application.s_Level = name;
            foreach (GameObject go in built) Activate(go);
        }

        // ---- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour mb, string name, object[] args)
        {
            MethodInfo m = Method(mb.GetType(), name, args.Length);
            if (m == null) { Debug.LogError("Coroutine '" + name + "' couldn't be started!"); return null; }
            return StartCoroutine(mb, Invoke(mb, m, args) as IEnumerator, name);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (mb.m_GameObject.m_Asset || !mb.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_Owner = mb, m_Routine = routine, m_Name = name };
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.m_Routine.MoveNext()) { c.m_Done = true; return; }
            }
            catch (Exception e) { Debug.LogError(e); c.m_Done = true; return; }
            c.m_Wait = c.m_Routine.Current;
            c.m_Frame = Time.frameCount;
            WaitForSeconds w = c.m_Wait as WaitForSeconds;
            if (w != null) c.m_Until = Time.time + w.m_Seconds;
        }

        static bool Ready(Coroutine c)
        {
            if (c.m_Wait is WaitForSeconds) return Time.time >= c.m_Until;
            if (c.m_Wait is Coroutine) return ((Coroutine)c.m_Wait).m_Done;
            if (c.m_Wait is WWW) return ((WWW)c.m_Wait).isDone;
            return true;
        }

        internal static void StopCoroutines(MonoBehaviour mb, string name)
        {
            foreach (Coroutine c in s_Coroutines)
                if (c.m_Owner == (object)mb && (name == null || c.m_Name == name)) c.m_Done = true;
        }

        // ---- Instantiate: copies the tree, its components and their serialized fields; references inside the tree point at the copies
        internal static Object Instantiate(Object original, Vector3? position, Quaternion rotation)
        {
            if (!original) throw new ArgumentException("The thing you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original is Component ? ((Component)original).m_GameObject : null);
            if (src == null) return original.CloneAsset();
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(src, map);
            clone.name = src.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> kv in map)
                if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, kv.Key.GetType(), map);
            if (position.HasValue) { clone.m_Transform.position = position.Value; clone.m_Transform.rotation = rotation; }
            Activate(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false) { m_Active = src.m_Active, layer = src.layer };
            Transform s = src.m_Transform, t = go.m_Transform;
            t.m_Position = s.m_Position; t.m_Rotation = s.m_Rotation; t.m_Scale = s.m_Scale;
            map[src] = go;
            map[s] = t;
            foreach (Component c in src.m_Components.ToArray())
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = go;
                go.m_Components.Add(n);
                if (n is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)n);
                if (c is Behaviour) ((Behaviour)n).m_Enabled = ((Behaviour)c).m_Enabled;
                map[c] = n;
            }
            foreach (Transform child in s.m_Children.ToArray())
            {
                if (child.m_Destroyed) continue;
                Transform ct = CloneTree(child.m_GameObject, map).m_Transform;
                ct.m_Parent = t;
                t.m_Children.Add(ct);
            }
            return go;
        }

        // Serialized fields: public or [SerializeField] ones of scripts; every field of the engine's own plain types.
        internal static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral) return false;
            if (f.DeclaringType.Namespace == "UnityEngine") return true;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v;
                    if (Serialized(f) && TryCopy(f.GetValue(src), map, 0, out v)) f.SetValue(dst, v);
                }
        }

        static bool TryCopy(object v, Dictionary<Object, Object> map, int depth, out object r)
        {
            r = v;
            if (v == null || v is string || v.GetType().IsValueType) return true;
            Object o = v as Object;
            if (o != null) { Object m; if (map.TryGetValue(o, out m)) r = m; return true; }
            Type vt = v.GetType();
            if (depth > 7) return false;
            if (vt.IsArray)
            {
                Array a = (Array)v, n = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e;
                    if (!TryCopy(a.GetValue(i), map, depth + 1, out e)) return false;
                    n.SetValue(e, i);
                }
                r = n;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(vt);
                foreach (object x in (IList)v)
                {
                    object e;
                    if (!TryCopy(x, map, depth + 1, out e)) return false;
                    n.Add(e);
                }
                r = n;
                return true;
            }
            if (vt.Assembly == typeof(Object).Assembly && vt.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(vt))
            {
                r = RuntimeHelpers.GetUninitializedObject(vt);
                CopyFields(v, r, vt, map);
                return true;
            }
            return false;
        }
    }

    public static class Time
    {
        static float s_TimeScale = 1f;
        internal static int frameCount;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value; } }

        internal static void Advance(float seconds)
        {
            frameCount++;
            deltaTime = seconds * s_TimeScale;
            time += deltaTime;
            // realtimeSinceStartup grows only by the seconds handed to Engine.Step, unlike Unity,
            // where it follows the wall clock whatever the frames report.
            realtimeSinceStartup += seconds;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_Name;
        internal bool m_Done;
        internal object m_Wait;
        internal float m_Until;
        internal int m_Frame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
}
