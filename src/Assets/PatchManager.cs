using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The data patch: Sync asks the update server whether this client's version (Resources/version) is current.
/// A current client has nothing to patch: the patch finishes and the patch-done delegates (DataManager's reload)
/// run. An outdated client or an unreachable server ends the patch with patchError. Patched data files would live
/// in patchPath, which DataManager reads before the built-in ones (IsPatched).
/// </summary>
public class PatchManager : MonoBehaviour
{
    // state: 1 checking the version, 0 downloading (complete of max files)
    public delegate void UpdateDelegate(int state, int complete, int max, float progress);

    private const string VersionURL = "http://updates.example/version.php";

    public static PatchManager Instance = null;
    public static string patchPath = Path.Combine(AppContext.BaseDirectory, "Patch") + Path.DirectorySeparatorChar;

    private static List<Action> m_PatchDone = new List<Action>();

    public event UpdateDelegate onUpdate;
    public bool syncing { get; private set; }
    public bool patchFinished { get; private set; }
    public bool patchError { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public static void AddPatchDoneDelegate(Action onPatchDone)
    {
        m_PatchDone.Add(onPatchDone);
    }

    public static bool IsPatched(string fileName)
    {
        return File.Exists(patchPath + fileName);
    }

    public void Sync()
    {
        if (syncing)
        {
            return;
        }
        syncing = true;
        patchFinished = false;
        patchError = false;
        StartCoroutine(SyncCoroutine());
    }

    IEnumerator SyncCoroutine()
    {
        RaiseUpdate(1, 0, 0, 0f);
        WWWForm form = new WWWForm();
        form.AddField("Ver", CheckDataResPack.VERSION_CODE);
        WWW www = new WWW(VersionURL, form);
        yield return www;

        if (www.error != null)
        {
            LogManager.Log_Error("Patch: version check failed: " + www.error);
            Finish(true);
        }
        else if (www.text.Trim().Equals("true", StringComparison.OrdinalIgnoreCase))
        {
            RaiseUpdate(0, 0, 0, 1f);
            foreach (Action onPatchDone in m_PatchDone.ToArray())
            {
                onPatchDone();
            }
            Finish(false);
        }
        else
        {
            LogManager.Log_Error("Patch: client version " + CheckDataResPack.VERSION_CODE + " is out of date: " + www.text);
            Finish(true);
        }
    }

    private void RaiseUpdate(int state, int complete, int max, float progress)
    {
        if (onUpdate != null)
        {
            onUpdate(state, complete, max, progress);
        }
    }

    private void Finish(bool error)
    {
        patchError = error;
        patchFinished = true;
        syncing = false;
    }
}
