// Stand-in for NGUI's helpers (NGUITools, Localization, ByteReader): activation, adding prefab children, and `key = value` text tables.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    // Instantiates the prefab under the parent, at its origin, with the parent's layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    // Takes a GameObject out of its parent at once (so a grid no longer places it), then destroys it.
    public static void Destroy(UnityEngine.Object obj)
    {
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        if (obj != null) UnityEngine.Object.Destroy(obj);
    }

    public static Camera FindCameraForLayer(int layer)
    {
        foreach (NGUICamera ui in NGUICamera.list)
        {
            Camera cam = ui.GetComponent<Camera>();
            if (cam != null && (cam.cullingMask & (1 << layer)) != 0) return cam;
        }
        return null;
    }

    // Both ends included.
    public static int RandomRange(int min, int max)
    {
        return min >= max ? min : Random.Range(min, max + 1);
    }
}

public class ByteReader
{
    readonly string mText;

    public ByteReader(byte[] bytes) { mText = bytes != null ? Encoding.UTF8.GetString(bytes) : string.Empty; }
    public ByteReader(TextAsset asset) { mText = asset != null ? asset.text : string.Empty; }

    // `key = value` lines; blank lines and // comments are skipped, \n in a value is a line break.
    public Dictionary<string, string> ReadDictionary()
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        foreach (string raw in mText.TrimStart('\uFEFF').Split('\n'))
        {
            string line = raw.Trim();
            int eq = line.IndexOf('=');
            if (line.Length == 0 || line.StartsWith("//") || eq < 0) continue;
            dict[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
        }
        return dict;
    }
}

// Reads Resources/Localization.txt once; an unknown key stands for itself.
public class Localization
{
    static Localization mInstance;
    readonly Dictionary<string, string> mDict;

    Localization()
    {
        mDict = new ByteReader(Resources.Load("Localization", typeof(TextAsset)) as TextAsset).ReadDictionary();
    }

    public static Localization instance
    {
        get { if (mInstance == null) mInstance = new Localization(); return mInstance; }
    }

    public string Get(string key)
    {
        string value;
        return key != null && mDict.TryGetValue(key, out value) ? value : key;
    }
}
