/*
 * Loads the lobby level and plays the main theme, then hides the loading screen once UIManager
 * allows it. It then brings in StartPanelName if one was set, or Home_Panel otherwise, and shows
 * the top UI dialog.
 */
using UnityEngine;
using System.Collections;

public class Scene_Main : MonoBehaviour
{
    public static string StartPanelName = string.Empty;
    public static string StartDlgName = string.Empty;

    private string DefaultPanelname = "Home_Panel";

    void Start() { }

    public void OnUISceneLoad()
    {//Home Panel
        StartCoroutine(loadSceneCoroutine());
    }

    IEnumerator loadSceneCoroutine()
    {
        yield return StartCoroutine(ResourceManager.LoadLevel("QLevelLobby", true));
        SoundManager.Instance.PlayMusic("MainTheme-Loop", true, 5.0f);
        
        while (!UIManager.CanHideLoad())
            yield return null;
        UIManager.HideLoad();
        
        string tname = DefaultPanelname;
        // StartPanelName is cleared after it is used, so it affects only the next lobby entry.
        if (StartPanelName.Length > 0)
        {
            tname = StartPanelName;
            StartPanelName = string.Empty;
        }
        PanelManagerCtrl.BringIn(tname, SwitchType.None);
        PanelManagerCtrl.ShowDialog("TopUI_Dlg");
    }
}
