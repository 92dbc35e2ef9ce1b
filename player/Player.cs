// The player: does Unity's part for the game's scripts. It builds the first scene, runs the frame loop and takes
// typed commands that stand in for touch input (show, click NAME, type NAME TEXT, back, wait SECONDS, quit).
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine;

public class Player
{
    const float FrameSeconds = 1f / 30f;

    // Points the game's web hosts at the server stand-in unless UNITY_HOST_MAP says otherwise, then loads the first scene.
    public void Start()
    {
        if (Environment.GetEnvironmentVariable("UNITY_HOST_MAP") == null)
        {
            string port = Environment.GetEnvironmentVariable("GAMESERVER_HTTP_PORT") ?? "8080";
            Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "*=127.0.0.1:" + port);
        }
        Application.LoadLevel("Start");
        Wait(1f);
    }

    // Runs frames for the given game time, giving the network its real time too.
    public void Wait(float seconds)
    {
        for (float t = 0; t < seconds && !Engine.QuitRequested; t += FrameSeconds)
        {
            Engine.Step(FrameSeconds);
            Thread.Sleep(2);
        }
    }

    // Carries out one typed command and returns what it prints.
    public string Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        switch (words[0])
        {
            case "show":
                return Show();
            case "click":
                GameObject button = FindVisible<XUIButton>(words.Length > 1 ? words[1] : "");
                if (button == null) return "no visible button " + (words.Length > 1 ? words[1] : "");
                button.transform.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                break;
            case "type":
                GameObject input = FindVisible<NGUIInput>(words.Length > 1 ? words[1] : "");
                if (input == null) return "no visible input " + (words.Length > 1 ? words[1] : "");
                input.GetComponent<NGUIInput>().text = words.Length > 2 ? words[2] : "";
                break;
            case "back":
                Engine.PressKey(KeyCode.Escape);
                break;
            case "wait":
                Wait(words.Length > 1 ? float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) : 1f);
                return "";
            case "quit":
                Application.Quit();
                return "";
            default:
                return "commands: show, click NAME, type NAME TEXT, back, wait SECONDS, quit";
        }
        Wait(0.5f);
        return "";
    }

    // The open panels and dialogs, each with its visible labels' text and its buttons' names.
    public string Show()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject root in Engine.Roots)
        {
            if (root.activeInHierarchy) Show(root.transform, text, 0);
        }
        return text.ToString();
    }

    static void Show(Transform node, StringBuilder text, int depth)
    {
        GameObject go = node.gameObject;
        if (!go.activeInHierarchy) return;
        string name = go.name.Replace("(Clone)", "");
        if (name.EndsWith("_Panel") || name.EndsWith("_Dlg"))
        {
            text.AppendLine("== " + name);
        }
        NGUILabel label = go.GetComponent<NGUILabel>();
        if (label != null && label.enabled && label.text.Length > 0) text.AppendLine("  " + label.text.Replace("\n", " "));
        XUIButton button = go.GetComponent<XUIButton>();
        if (button != null) text.AppendLine("  [" + name + "]" + (button.isEnabled ? "" : " (disabled)"));
        NGUIInput input = go.GetComponent<NGUIInput>();
        if (input != null) text.AppendLine("  <" + name + ": " + input.text + ">");
        foreach (Transform child in node) Show(child, text, depth + 1);
    }

    static GameObject FindVisible<T>(string name) where T : Component
    {
        List<Transform> open = new List<Transform>();
        foreach (GameObject root in Engine.Roots) open.Add(root.transform);
        GameObject found = null;
        for (int i = 0; i < open.Count; i++)
        {
            GameObject go = open[i].gameObject;
            if (!go.activeInHierarchy) continue;
            if (go.name.Replace("(Clone)", "") == name && go.GetComponent<T>() != null) found = go;
            foreach (Transform child in open[i]) open.Add(child);
        }
        return found;
    }
}
