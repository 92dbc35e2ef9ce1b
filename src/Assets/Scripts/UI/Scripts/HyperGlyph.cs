/*
 * Serializable data used by the HyperGlyph recognizer: named point templates, a ScriptableObject
 * that holds them along with recognizer settings, and the result returned by HyperGlyph.Recognize,
 * whose glyphname GestureControl compares.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Gesture
{
    public string Name;
    public List<Vector2> Points;
    [HideInInspector]
    public bool openforedit;

}
public class GestureSet : ScriptableObject
{
    public List<Gesture> Templates;
    public int ResampleSize = 64;
    public float ScaleSize = 512;
    public int RejectionWindow = 45;
    public bool UseDymanicTimeWarp = true;
    public bool rotationInvariant = true;
    public Gesture AddTemplate()
    {
        Gesture t = new Gesture();
        Templates.Add(t);
        return t;
    }
    public Gesture AddTemplate(string name)
    {
        Gesture t = new Gesture();
        t.Name = name;
        Templates.Add(t);
        return t;
    }
    public Gesture RemoveTemplate(Gesture remove)
    {
        // Returns the template before the removed one. If the removed one was first or not in the
        // list, it returns the first remaining template, or null once the list is empty. For
        // example, removing index 2 returns the item now at index 1.
        int i = Templates.IndexOf(remove) - 1;
        Templates.Remove(remove);
        if (i < 0){
            if (Templates.Count > 0)
                return Templates[0];
            else return null;
        }
        return Templates[i];
    }

}
[System.Serializable]
public class HyperGlyphResult
{
    public string glyphname;
    public float score;
    public Rect bounds;
    public float direction;

}
