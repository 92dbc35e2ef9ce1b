/*
 * Transform extension helpers: a depth-first search for a descendant by name, a slash-separated
 * path walk through children, and building a transform's full path from the root down.
 */
using UnityEngine;
using System;

public static class FindTransform
{
    /// <summary>
    /// Tries `Find` on this transform first, then recurses into each child in order, so the first
    /// match in depth-first order wins. Returns null if there is none.
    /// </summary>
    public static Transform FindTransformByName(this Transform transform, string name)
    {
        Transform child = transform.Find(name);

        if (child)
        {
            return child;
        }

        foreach (Transform _t in transform)
        {
            child = FindTransformByName(_t, name);

            if (child)
            {
                return child;
            }
        }
        return null;
    }

    /// <summary>
    /// Empty path segments are dropped, so "a//b" walks a then b. An empty or all-slash path leaves
    /// the start transform, which is turned into null, as is any missing segment.
    /// </summary>
    static public Transform FindInChild(this Transform transform, string name)
    {
        string[] split = name.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        Transform trans = transform;

        for (int i = 0; i < split.Length; ++i)
        {
            trans = trans.FindChild(split[i]);
            if (trans == null)
            {
                break;
            }
        }

        if (object.ReferenceEquals(trans, transform))
        {
            trans = null;
        }
        return trans;
    }

    /// <summary>
    /// Builds the path from the root down. For example, child "Hand" under root "Body" gives
    /// "/Body/Hand", and null gives an empty string.
    /// </summary>
    static public string GetFullName(this Transform t)
    {
        if (t == null)
        {
            return string.Empty;
        }

        string path = "/" + t.name;

        if (t.parent == null)
        {
            return path;
        }

        return GetFullName(t.parent) + path;
    }
}
