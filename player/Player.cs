// The player: does Unity's part for the game's scripts. It builds the first scene, runs the frame loop and takes
// typed commands that stand in for touch input (show, click NAME, type NAME TEXT, tap NAME, back, wait SECONDS, quit); where
// visible buttons share a name, show numbers the second and later NAME#2 ..., and click takes that. tap touches a 3D object
// (one with a collider, outside the UI): the engine is told it is under the touch, and the touch goes to the UI's MoveUI.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine;

public class Player
{
    /// <summary>
    /// 30 frames per game second, so each frame is about 33 ms.
    /// </summary>
    const float FrameSeconds = 1f / 30f;

    // Points the game's web hosts at the server stand-in unless UNITY_HOST_MAP says otherwise, then loads the first scene.
    public void Start()
    {
        // An existing UNITY_HOST_MAP is left as it is; otherwise every host ("*") goes to the
        // local port, 8080 unless GAMESERVER_HTTP_PORT is set.
        if (Environment.GetEnvironmentVariable("UNITY_HOST_MAP") == null)
        {
            string port = Environment.GetEnvironmentVariable("GAMESERVER_HTTP_PORT") ?? "8080";
            Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "*=127.0.0.1:" + port);
        }
        // Cleared before the first scene loads, so a quit from an earlier run does not stop the
        // Wait below at once.
        Engine.QuitRequested = false;
        Application.LoadLevel("Start");
        Wait(1f);
    }

    // Runs frames for the given game time, in real time as Unity would, so that the network keeps its pace.
    public void Wait(float seconds)
    {
        // Wait(1) runs about 30 frames and Wait(0.5) about 15. Zero or a negative time runs none,
        // and a quit stops the loop between frames.
        for (float t = 0; t < seconds && !Engine.QuitRequested; t += FrameSeconds)
        {
            Engine.Step(FrameSeconds);
            // (int) truncates 33.33 ms to 33 ms.
            Thread.Sleep((int)(FrameSeconds * 1000));
        }
    }

    // Carries out one typed command and returns what it prints.
    public string Run(string line)
    {
        // The limit of 3 keeps the rest of the line whole as TEXT: "type Name hello world" gives
        // "type", "Name", "hello world".
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        // Unity reads a touch in a frame, after the Start of what the screen shows: one frame first, taking no time
        if (words[0] == "click" || words[0] == "type" || words[0] == "tap") Engine.Step(0f);
        switch (words[0])
        {
            case "show":
                return Show();
            case "click":
                GameObject button = FindVisible<XUIButton>(words.Length > 1 ? words[1] : "");
                if (button == null) return "no visible button " + (words.Length > 1 ? words[1] : "");
                // DontRequireReceiver: a button with no OnClick handler is clicked without an
                // error.
                button.transform.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                break;
            case "type":
                GameObject input = FindVisible<NGUIInput>(words.Length > 1 ? words[1] : "");
                if (input == null) return "no visible input " + (words.Length > 1 ? words[1] : "");
                input.GetComponent<NGUIInput>().text = words.Length > 2 ? words[2] : "";
                break;
            case "tap":
                GameObject target = FindVisible<Collider>(words.Length > 1 ? words[1] : "");
                // The first visible object carrying a MoveUI takes the touch.
                GameObject surface = Visible().Find(go => go.GetComponent<MoveUI>() != null);
                // Objects with an XUIButton are refused here, so buttons are reached only through
                // click.
                if (target == null || target.GetComponent<XUIButton>() != null || surface == null) return "no visible object to tap " + (words.Length > 1 ? words[1] : "");
                // The touched object is set before OnClick so that MoveUI finds it under the
                // touch.
                Engine.Touch(target);
                surface.transform.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                break;
            case "back":
                Engine.PressKey(KeyCode.Escape);
                break;
            case "wait":
                float seconds = 1f;
                // With no argument it waits one second. InvariantCulture makes "0.5" parse the
                // same in every locale, and AllowThousands reads "1,000" as 1000.
                if (words.Length > 1 && !float.TryParse(words[1], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands,
                    System.Globalization.CultureInfo.InvariantCulture, out seconds)) return "usage: wait SECONDS";
                Wait(seconds);
                return "";
            case "quit":
                Application.Quit();
                return "";
            default:
                return "commands: show, click NAME, type NAME TEXT, tap NAME, back, wait SECONDS, quit";
        }
        // After click, type, tap and back, half a second of frames lets the screen react before
        // the next command is read.
        Wait(0.5f);
        return "";
    }

    // The open panels and dialogs, each with its visible labels' text and its buttons' names (with the parent's name
    // where two visible buttons share one; a checkbox's state after it), and the 3D objects that tap takes as {NAME}.
    public string Show()
    {
        List<GameObject> visible = Visible();
        // Buttons are counted by name in a first pass, so the second pass knows which names are
        // shared and need the parent prefix.
        Dictionary<string, int> buttons = new Dictionary<string, int>();
        foreach (GameObject go in visible)
        {
            if (go.GetComponent<XUIButton>() == null) continue;
            int n;
            buttons.TryGetValue(Name(go), out n);
            buttons[Name(go)] = n + 1;
        }
        StringBuilder text = new StringBuilder();
        Dictionary<string, int> seen = new Dictionary<string, int>();
        foreach (GameObject go in visible)
        {
            string name = Name(go);
            if (name.EndsWith("_Panel") || name.EndsWith("_Dlg")) text.AppendLine("== " + name);
            NGUILabel label = go.GetComponent<NGUILabel>();
            // Newlines are flattened so that each label prints on one line.
            if (label != null && label.enabled && label.text.Length > 0) text.AppendLine("  " + label.text.Replace("\n", " "));
            XUIButton button = go.GetComponent<XUIButton>();
            if (button != null)
            {
                // A name used by only one visible button prints bare. A shared name prints as
                // parent/name, the form FindVisible also accepts.
                string path = (buttons[name] > 1 ? Name(go.transform.parent.gameObject) + "/" : "") + name;
                int n;
                seen.TryGetValue(path, out n);
                // Numbering is per printed path, so two buttons with the same parent and name show
                // as [P/OK] and [P/OK#2].
                seen[path] = ++n;
                text.AppendLine("  [" + path + (n > 1 ? "#" + n : "") + "]" + (button.isEnabled ? "" : " (disabled)")
                    + (go.GetComponent<NGUICheckbox>() == null ? "" : go.GetComponent<NGUICheckbox>().isChecked ? " (on)" : " (off)"));
            }
            NGUIInput input = go.GetComponent<NGUIInput>();
            if (input != null) text.AppendLine("  <" + name + ": " + input.text + ">");
            // Objects with a collider but no button are the tap targets, printed in braces.
            if (go.GetComponent<Collider>() != null && button == null) text.AppendLine("  {" + name + "}");
        }
        return text.ToString();
    }

    static string Name(GameObject go)
    {
        // Instantiated prefabs carry a "(Clone)" suffix; it is stripped so commands can use the
        // prefab's name.
        return go.name.Replace("(Clone)", "");
    }

    // The active objects, in the order of the hierarchy.
    static List<GameObject> Visible()
    {
        List<GameObject> visible = new List<GameObject>();
        foreach (GameObject root in Engine.Roots) AddVisible(root.transform, visible);
        return visible;
    }

    static void AddVisible(Transform node, List<GameObject> visible)
    {
        // An inactive object drops its whole subtree, and siblings keep hierarchy order.
        if (!node.gameObject.activeInHierarchy) return;
        visible.Add(node.gameObject);
        foreach (Transform child in node) AddVisible(child, visible);
    }

    // The visible object of that name (or parent/name) carrying a T; NAME#N is the N-th of those that share the name.
    static GameObject FindVisible<T>(string name) where T : Component
    {
        // skip counts the matches to pass over before the one returned.
        int hash = name.LastIndexOf('#'), skip = 0;
        // "OK#2" looks for "OK" and skips one match. A leading '#' (hash 0) or a non-numeric
        // suffix keeps the name whole, and "OK#1" is the same as "OK".
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out skip)) { name = name.Substring(0, hash); skip--; }
        foreach (GameObject go in Visible())
        {
            // Root objects match only by their own name.
            string path = go.transform.parent == null ? Name(go) : Name(go.transform.parent.gameObject) + "/" + Name(go);
            // skip-- runs only after the name and component both match, so only matching objects
            // are counted.
            if ((Name(go) == name || path == name) && go.GetComponent<T>() != null && skip-- <= 0) return go;
        }
        return null;
    }
}
