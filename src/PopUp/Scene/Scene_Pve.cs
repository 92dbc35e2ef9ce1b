/*
 * Loads the lost-island selection scene, plays the main theme, and hides the loading screen once
 * UIManager allows it. One frame later it shows the top UI dialog with its right side visible,
 * brings in the lost-island home panel and calls Set on it. IsLostIsLand and IsGuild check a
 * level's MapTypeSub against 4 and 5, and each stores its result in a flag.
 */
using UnityEngine;
using System.Collections;

public class Scene_Pve : MonoBehaviour
{
    private bool m_IsLostIsLand = false;
    private bool m_IsGuild = false;

    void Start() { }

    public void OnUISceneLoad()
    {
        string m_MapName = "QLevelLostIsland_Select";
        StartCoroutine(loadSceneCoroutine(m_MapName));
    }

    IEnumerator loadSceneCoroutine(string _name)
    {
        yield return StartCoroutine(ResourceManager.LoadLevel(_name, true));
        SoundManager.Instance.PlayMusic("MainTheme-Loop", true, 5.0f);
        yield return new WaitForSeconds(0.1f);
        while (!UIManager.CanHideLoad())
            yield return null;
        UIManager.HideLoad();
        yield return null;
        PanelManagerCtrl.ShowDialog("TopUI_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_Top>("TopUI_Dlg").HideRight(false);
        PanelManagerCtrl.BringIn("HomeLostIsLand_Panel", SwitchType.None);
        Panel_HomeLostisland lostIsland = PanelManagerCtrl.GetPanelComponent<Panel_HomeLostisland>("HomeLostIsLand_Panel");
        lostIsland.Set();
    }

    private bool IsLostIsLand(int pMapID)
    {
        // The flag is cleared first, so a non-matching map resets any earlier true result.
        m_IsLostIsLand = false;
        if (DataManager.Instance.LevelData[pMapID].MapTypeSub == 4)
        {
            m_IsLostIsLand = true;
            return true;
        }
        return false;
    }

    private bool IsGuild(int pMapID)
    {
        m_IsGuild = false;
        if (DataManager.Instance.LevelData[pMapID].MapTypeSub == 5)
        {
            m_IsGuild = true;
            return true;
        }
        return false;
    }
}
