// Stand-in for Unity's scenes and assets: Application, Resources (scene and prefab tables, text assets, art placeholders), PlayerPrefs, WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    // src/Resources/scenes.txt and prefabs.txt. Lines: "# comment"; "[SceneName]" starts a scene in scenes.txt;
    // "<object name or prefab path>: <Class> <Class> ... [field=N | field=@prefab/path,@...]" one scene root object or one prefab;
    // "layer=Name" sets the object's layer.
    // A class that does not exist (yet) is skipped with a log line. Building, each null serialized field of a GameObject or
    // Component type gets a child named after the field carrying that component (once per type on a path); an array or list field
    // gets N such children ("field=N", named field0, field1 ...) or the listed prefabs, else none. "child<holder" then moves
    // the child object of that path under the holder (a field's object, or a new plain object of that path), as a scene nests them;
    // "child+Class" adds that component to the child object; "<holder" makes a plain object;
    // "-child" leaves the child object inactive. The entry "*" is the
    // placeholder for any other model (a GameObject asset not in the table).
    internal static class Tables
    {
        internal sealed class Entry
        {
            public string Name;
            public readonly List<string> Classes = new List<string>();
            public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();
            public readonly List<string[]> Nested = new List<string[]>();
        }

        static Dictionary<string, List<Entry>> s_Scenes;
        static Dictionary<string, Entry> s_Prefabs;
        static Dictionary<string, Type> s_Types;

        static List<string> Lines(string file)
        {
            List<string> lines = new List<string>();
            string path = Path.Combine(Resources.Dir, file);
            if (!File.Exists(path)) Debug.LogError(path + " not found");
            else
                foreach (string l in File.ReadAllLines(path))
                    if (l.Trim().Length > 0 && !l.Trim().StartsWith("#")) lines.Add(l.Trim());
            return lines;
        }

        static Entry Parse(string line)
        {
            int i = line.IndexOf(':');
            if (i < 0) return null;
            Entry e = new Entry { Name = line.Substring(0, i).Trim() };
            foreach (string w in line.Substring(i + 1).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                int k = w.IndexOf('='), n = w.IndexOfAny(new[] { '<', '+' });
                if (w.StartsWith("-")) e.Nested.Add(new[] { w.Substring(1), null, "-" });
                else if (k > 0) e.Fields[w.Substring(0, k)] = w.Substring(k + 1);
                else if (n >= 0) e.Nested.Add(new[] { w.Substring(0, n), w.Substring(n + 1), w.Substring(n, 1) });
                else e.Classes.Add(w);
            }
            return e;
        }

        internal static List<Entry> Scene(string name)
        {
            if (s_Scenes == null)
            {
                s_Scenes = new Dictionary<string, List<Entry>>();
                List<Entry> scene = null;
                foreach (string l in Lines("scenes.txt"))
                {
                    if (l.StartsWith("[") && l.EndsWith("]")) s_Scenes[l.Substring(1, l.Length - 2)] = scene = new List<Entry>();
                    else if (scene != null && Parse(l) != null) scene.Add(Parse(l));
                }
            }
            List<Entry> s;
            return s_Scenes.TryGetValue(name, out s) ? s : null;
        }

        internal static Entry Prefab(string path)
        {
            if (s_Prefabs == null)
            {
                s_Prefabs = new Dictionary<string, Entry>();
                foreach (string l in Lines("prefabs.txt"))
                {
                    Entry e = Parse(l);
                    if (e != null) s_Prefabs[e.Name] = e;
                }
            }
            Entry r;
            return s_Prefabs.TryGetValue(path, out r) ? r : null;
        }

        internal static Type FindType(string name)
        {
            if (s_Types == null)
            {
                s_Types = new Dictionary<string, Type>();
                foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if (a == typeof(Object).Assembly || Array.Exists(a.GetReferencedAssemblies(), r => r.Name == typeof(Object).Assembly.GetName().Name))
                        foreach (Type t in a.GetTypes())
                            if (typeof(Object).IsAssignableFrom(t)) { s_Types[t.FullName] = t; s_Types[t.Name] = t; }
            }
            Type r;
            return s_Types.TryGetValue(name, out r) ? r : null;
        }

        internal static GameObject Build(Entry e, bool asset)
        {
            GameObject go = new GameObject(e.Name.Substring(e.Name.LastIndexOf('/') + 1), asset);
            List<Component> comps = new List<Component>();
            foreach (string cls in e.Classes)
            {
                Type t = FindType(cls);
                if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract) Debug.Log("[engine] " + e.Name + ": no component class " + cls + ", skipped");
                else comps.Add(Engine.AddComponent(go, t, false));
            }
            string layer;
            if (e.Fields.TryGetValue("layer", out layer)) go.layer = LayerMask.NameToLayer(layer);
            foreach (Component c in comps) Wire(c, new HashSet<Type> { c.GetType() }, e.Fields);
            foreach (string[] n in e.Nested)
            {
                if (n[2] == "-")
                {
                    Transform hidden = go.transform.Find(n[0]);
                    if (hidden != null) hidden.gameObject.SetActive(false);
                    continue;
                }
                if (n[2] == "+")
                {
                    Transform holder = go.transform.Find(n[0]);
                    Type t = FindType(n[1]);
                    if (holder != null && t != null) Wire(Engine.AddComponent(holder.gameObject, t, false), new HashSet<Type> { t }, Inner(e.Fields, n[0]));
                    continue;
                }
                Transform child = go.transform.Find(n[0]), parent = go.transform.Find(n[1]);
                if (parent == null)
                {
                    int slash = n[1].LastIndexOf('/');
                    parent = new GameObject(n[1].Substring(slash + 1), asset).transform;
                    parent.parent = slash < 0 ? go.transform : go.transform.Find(n[1].Substring(0, slash));
                }
                if (child != null) child.parent = parent;
            }
            return go;
        }

        static bool Wirable(Type t) { return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract); }

        static void Wire(Component c, HashSet<Type> path, Dictionary<string, string> spec)
        {
            for (Type t = c.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
                foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (!Engine.Serialized(f)) continue;
                    Type ft = f.FieldType;
                    bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
                    Type et = ft.IsArray ? ft.GetElementType() : list ? ft.GetGenericArguments()[0] : ft;
                    string value = null;
                    if (spec != null) spec.TryGetValue(f.Name, out value);
                    int n;
                    if (value != null && typeof(Object).IsAssignableFrom(et))
                    {
                        string[] refs = value.Split(',');
                        bool count = int.TryParse(value, out n);
                        if (!ft.IsArray && !list) { f.SetValue(c, count ? Child(c, f.Name, ft, path) : value.StartsWith("^") ? c.transform.Root().Find(value.Substring(1)) : Ref(value, ft)); continue; }
                        Array a = Array.CreateInstance(et, count ? n : refs.Length);
                        for (int i = 0; i < a.Length; i++)
                            a.SetValue(count ? Child(c, f.Name + i, et, path, Inner(spec, f.Name + i)) : refs[i].StartsWith("@") ? Ref(refs[i], et)
                                : Child(c, f.Name + i, FindType(refs[i]) ?? et, path, Inner(spec, f.Name + i)), i);   // "Class,Class": children of those classes
                        f.SetValue(c, list ? Activator.CreateInstance(ft, a) : a);
                    }
                    else if (list && f.GetValue(c) == null)
                        f.SetValue(c, Activator.CreateInstance(ft));   // a serialized list is never null
                    else if (ft.IsArray && !Wirable(et) && typeof(Object).IsAssignableFrom(et) && f.GetValue(c) == null)
                        f.SetValue(c, Array.CreateInstance(et, 0));   // nor an array of assets (clips, textures ...)
                    else if (Wirable(et) && f.GetValue(c) == null)
                        f.SetValue(c, ft.IsArray ? Array.CreateInstance(et, 0) : Child(c, f.Name, ft, path, Inner(spec, f.Name)));
                }
        }

        // The entries "field/inner=..." of a spec, as the spec of that field's own object.
        static Dictionary<string, string> Inner(Dictionary<string, string> spec, string field)
        {
            Dictionary<string, string> inner = new Dictionary<string, string>();
            if (spec != null)
                foreach (KeyValuePair<string, string> kv in spec)
                    if (kv.Key.StartsWith(field + "/")) inner[kv.Key.Substring(field.Length + 1)] = kv.Value;
            return inner;
        }

        static object Child(Component owner, string name, Type type, HashSet<Type> path, Dictionary<string, string> spec = null)
        {
            if (type != typeof(GameObject) && path.Contains(type)) return null;
            GameObject go = new GameObject(name, owner.m_GameObject.m_Asset);
            go.m_Transform.m_Parent = owner.transform;
            owner.transform.m_Children.Add(go.m_Transform);
            if (type == typeof(GameObject)) return go;
            Component c = Engine.AddComponent(go, type, false);
            Wire(c, new HashSet<Type>(path) { type }, spec);
            return c;
        }

        static object Ref(string value, Type type)
        {
            Object o = Resources.Load(value.TrimStart('@'));
            if (o is GameObject && typeof(Component).IsAssignableFrom(type)) return ((GameObject)o).GetComponent(type);
            return type.IsInstanceOfType(o) ? o : null;
        }
    }

    public static class Resources
    {
        static string s_Dir;
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        // Resources/ beside the build output, else src/Resources found walking up from it.
        internal static string Dir
        {
            get
            {
                if (s_Dir != null) return s_Dir;
                s_Dir = Path.Combine(AppContext.BaseDirectory, "Resources");
                for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); !Directory.Exists(s_Dir) && d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "src", "Resources"))) s_Dir = Path.Combine(d.FullName, "src", "Resources");
                return s_Dir;
            }
        }

        public static Object Load(string path) { return Load(path, null); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o;
            if (!s_Cache.TryGetValue(path, out o) || !o)
            {
                o = Make(path, systemTypeInstance);
                if (o != null) s_Cache[path] = o;
            }
            if (o is GameObject && systemTypeInstance != null && typeof(Component).IsAssignableFrom(systemTypeInstance))
                return ((GameObject)o).GetComponent(systemTypeInstance);
            return systemTypeInstance == null || systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }

        static Object Make(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Tables.Entry e = Tables.Prefab(path);
            if (e != null)
            {
                Type t = e.Classes.Count == 1 ? Tables.FindType(e.Classes[0]) : null;
                if (t != null && !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject)) return Placeholder(t, name);
                GameObject go = Tables.Build(e, true);
                if (e.Classes.Count > 0 && go.m_Components.Count == 1) { Debug.Log("[engine] prefab " + path + " has none of its components, not loaded"); return null; }
                return go;
            }
            string file = Path.Combine(Dir, path + ".txt");
            if ((type == null || type.IsAssignableFrom(typeof(TextAsset))) && File.Exists(file))
                return new TextAsset { name = name, text = File.ReadAllText(file) };
            if (type == null || type == typeof(TextAsset) || typeof(Component).IsAssignableFrom(type)) return null;
            return Placeholder(type, name);
        }

        // Art (textures, materials, models, clips ...) loads as a blank object of the asked type.
        static Object Placeholder(Type type, string name)
        {
            Tables.Entry model = Tables.Prefab("*");
            // Unity's Resources.Load gives null for a path with no asset. Here such art becomes a
            // new blank object of the asked type, or a build of the "*" model for a GameObject. A
            // type that is abstract or has no parameterless constructor gives null.
            Object o = type == typeof(GameObject) ? (model != null ? Tables.Build(model, true) : new GameObject(name, true)) : type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null ? null : (Object)Activator.CreateInstance(type);
            if (o != null) o.name = name;
            return o;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            // Unloading here only drops the object from the load cache, so a later Load makes a
            // new object; a GameObject stays cached.
            foreach (KeyValuePair<string, Object> kv in s_Cache)
                if (kv.Value == (object)assetToUnload && !(assetToUnload is GameObject)) { s_Cache.Remove(kv.Key); break; }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public enum RuntimePlatform { WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        internal static string s_Level = string.Empty;

        // Setting: UNITY_PLATFORM (a RuntimePlatform name); a desktop player unless set.
        public static RuntimePlatform platform
        {
            get { RuntimePlatform p; return Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out p) ? p : RuntimePlatform.WindowsPlayer; }
        }
        public static string loadedLevelName { get { return s_Level; } }
        public static void LoadLevel(string name) { Engine.LoadLevel(name, false); }
        public static void LoadLevelAdditive(string name) { Engine.LoadLevel(name, true); }
        /// <summary>
        /// Only logs, unlike Unity, which in a web player calls that function in the page's script.
        /// </summary>
        public static void ExternalCall(string functionName, params object[] args) { Debug.Log("Application.ExternalCall(" + functionName + "): no web page around the player"); }
        // the addresses handed to the system browser, in order (the host shows none)
        public static readonly List<string> OpenedURLs = new List<string>();
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL(" + url + ")"); OpenedURLs.Add(url); }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    // Setting: UNITY_PLAYERPREFS (file path); default PlayerPrefs.json beside the build output.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Data;
        static string s_Path;

        static string FilePath { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"); } }
        static Dictionary<string, string> Data
        {
            get
            {
                if (s_Data == null || s_Path != FilePath)   // the store follows its setting
                    s_Data = File.Exists(s_Path = FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                return s_Data;
            }
        }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static void SetString(string key, string value) { Data[key] = "s:" + value; }
        public static void DeleteKey(string key) { Data.Remove(key); }
        public static string GetString(string key)
        {
            string v;
            return Data.TryGetValue(key, out v) && v.StartsWith("s:") ? v.Substring(2) : string.Empty;
        }
        public static void SetInt(string key, int value) { Data[key] = "i:" + value; }
        public static int GetInt(string key)
        {
            string v;
            return Data.TryGetValue(key, out v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : 0;
        }
        /// <summary>
        /// Changes stay in memory until Save is called. Unity also writes preferences to disk when
        /// the application quits; this stub does not.
        /// </summary>
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    // A real HTTP POST. Setting: UNITY_HOST_MAP="host=127.0.0.1:port,other.host=127.0.0.1:port,*=127.0.0.1:port"
    // sends the requests for those web hosts (or for all, '*') to the given address over plain http.
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();
        readonly Task m_Task;
        string m_Text = string.Empty, m_Error;
        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            m_Task = Post(MapHost(url), form);
        }

        internal static string MapHost(string url)
        {
            Uri uri = new Uri(url);
            foreach (string pair in (Environment.GetEnvironmentVariable("UNITY_HOST_MAP") ?? string.Empty).Split(','))
            {
                string[] kv = pair.Split(new char[] { '=' }, 2);
                if (kv.Length == 2 && (kv[0].Trim() == uri.Host || kv[0].Trim() == "*"))
                    return "http://" + kv[1].Trim() + uri.PathAndQuery;
            }
            return url;
        }

        async Task Post(string url, WWWForm form)
        {
            try
            {
                using (HttpResponseMessage r = await s_Http.PostAsync(url, new FormUrlEncodedContent(form.m_Fields)).ConfigureAwait(false))
                {
                    m_Text = await r.Content.ReadAsStringAsync().ConfigureAwait(false);
                    foreach (KeyValuePair<string, IEnumerable<string>> h in r.Headers) m_Headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    foreach (KeyValuePair<string, IEnumerable<string>> h in r.Content.Headers) m_Headers[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e) { m_Error = e.Message; }
        }

        public string url { get; private set; }
        public bool isDone { get { return m_Task.IsCompleted; } }
        public string text { get { m_Task.Wait(); return m_Text; } }
        public string error { get { m_Task.Wait(); return m_Error; } }
        public Dictionary<string, string> responseHeaders { get { m_Task.Wait(); return m_Headers; } }
        /// <summary>
        /// Does nothing, so a running request goes on, unlike Unity, whose Dispose ends the
        /// download.
        /// </summary>
        public void Dispose() { }
    }
}
