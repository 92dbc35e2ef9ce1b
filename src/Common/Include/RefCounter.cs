/*
 * RefCounter ties a resource's reference count in ResourceManager to a GameObject's lifetime.
 * refInit increments the count once, and OnDestroy decrements it only if that increment happened.
 * ObjectRefExt.AddRef attaches a counter to a component's GameObject and initializes it
 * immediately, so the later Start call is skipped by the started flag. In editor builds, a static
 * map of instance IDs per resource key can be printed with log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class RefCounter : MonoBehaviour
{
    public string refName = string.Empty;
    public ResourceManager.ResType refType;
    /// <summary>
    /// Ensures the increase happens at most once per component and that a decrease is only ever
    /// paired with an earlier increase.
    /// </summary>
    private bool started = false;

    void Start()
    {
        refInit();
    }

    /// <summary>
    /// Repeated calls, such as AddRef followed by Start, increment the count only on the first
    /// call.
    /// </summary>
    public void refInit()
    {
        if (!started)
        {
            started = true;
            ResourceManager.RefIncrease(refName, refType);
        }
    }

    void OnDestroy()
    {
        // Without this check, a component destroyed before refInit ran would decrement a count it
        // never raised.
        if (!started)
            return;
        ResourceManager.RefDecrease(refName, refType);
    }

    struct refList
    {
        public List<string> refs;
    }
    /// <summary>
    /// Maps each resource key to the instance ID strings currently holding a reference; it is
    /// created on first use.
    /// </summary>
    static Dictionary<ResourceManager.BundleKey, refList> refBundles = null;

    /// <summary>
    /// Calls to this method are removed at compile time unless UNITY_EDITOR is defined.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    void LogRef(bool increase)
    {
        if (refBundles == null)
            refBundles = new Dictionary<ResourceManager.BundleKey, refList>();
        ResourceManager.BundleKey key = new ResourceManager.BundleKey(refName, refType);
        string objname = XUIActiveBase.logObjName(this) + " " + GetInstanceID();
        string mInstID = GetInstanceID().ToString();

        if (refBundles.ContainsKey(key))
        {
            refList items = refBundles[key];
            int iFind = items.refs.FindIndex(0, x => x.Equals(mInstID, StringComparison.OrdinalIgnoreCase));
            if (iFind >= 0)
            {
                if (increase)
                    Debug.LogError("Dup ref increase found: " + objname);
                else
                    items.refs.RemoveAt(iFind);
            }
            else
            {
                if (increase)
                    items.refs.Add(mInstID);
                else
                    Debug.LogWarning("Null ref decrease found: " + objname);
            }
            refBundles[key] = items;
        }
        else
        {
            if (increase)
            {
                refList rl;
                rl.refs = new List<string>();
                rl.refs.Add(mInstID);
                refBundles.Add(key, rl);
            }
            else
                Debug.LogWarning("Null ref decrease found: " + objname);
        }
    }

    [Conditional("UNITY_EDITOR")]
    public static void log()
    {
        // Only keys with at least one recorded ID are reported, each as one warning listing the
        // name, type and IDs.
        if (refBundles != null && refBundles.Count > 0)
        {
            Debug.LogError("Refs:");
            foreach (var it in refBundles)
            {
                if (it.Value.refs.Count > 0)
                {
                    StringBuilder msg = new StringBuilder();
                    msg.Append(it.Key.name);
                    msg.Append('\t');
                    msg.Append(it.Key.type);
                    msg.Append(":\n");
                    for (int i = 0; i < it.Value.refs.Count; i++)
                        msg.AppendLine(it.Value.refs[i]);
                    Debug.LogWarning(msg.ToString());
                }
            }
        }
        else
        {
            Debug.LogWarning("Refs not found");
        }
    }
}

public static class ObjectRefExt
{
    public static void AddRef(this Component _objTarget, string resName, ResourceManager.ResType resType)
    {
        if (_objTarget != null)
        {
            GameObject _objComponent = _objTarget.gameObject;
            if (_objComponent != null)
            {
                // Every AddRef call adds a separate RefCounter, so two calls on the same object
                // raise the count twice.
                RefCounter rc = _objComponent.AddComponent<RefCounter>();
                rc.refName = resName;
                rc.refType = resType;
                rc.refInit();
                return;
            }
        }
    }
}
