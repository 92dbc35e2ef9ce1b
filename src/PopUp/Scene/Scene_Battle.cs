/*
 * Shows the in-game panel and picks a level scene and music track from PlayerInfomation.MapID. A
 * coroutine then loads the level, waits for battle readiness, starts the music, and starts the
 * game paused while effects warm up before resuming it. The loading screen is hidden only once
 * UIManager allows it. bgmName is set in OnUISceneLoad and read later by the coroutine.
 */
using UnityEngine;
using System.Collections;

public class Scene_Battle : MonoBehaviour
{
    private string bgmName = string.Empty;
    void Start() { }

    public void OnUISceneLoad()
    {
        PanelManagerCtrl.BringIn("Ingame_Panel", SwitchType.None);

        string m_MapName = "QLevel1";
        // IDs 0 to -3 map to fixed scenes. A positive ID takes LevelData's map name, and any other
        // negative ID keeps "QLevel1". The music is the map name plus "_bgm", so "QLevel5" gives
        // "QLevel5_bgm", except that "QLevel0" uses "QLevel1_bgm".
        switch (PlayerInfomation.Instance.MapID)
        {
            case 0: m_MapName = "QLevel7"; bgmName = "QLevel7_bgm"; break;
            case -1: m_MapName = "QLevelArena"; bgmName = "QLevel7_bgm"; break;
            case -2: m_MapName = "QLevelLostIsland"; bgmName = "QLevel12_bgm"; break;
            case -3: m_MapName = "QLevelMine"; bgmName = "QLevel12_bgm"; break;
            default:
                if (PlayerInfomation.Instance.MapID > 0)
                {
                    m_MapName = DataManager.Instance.LevelData[PlayerInfomation.Instance.MapID].LevelMapName;
                }
                if (m_MapName == "QLevel0")
                {
                    bgmName = "QLevel1_bgm";
                }
                else
                {
                    bgmName = m_MapName + "_bgm";
                }
                break;
        }

        StartCoroutine(loadSceneCoroutine(m_MapName));
    }

    IEnumerator loadSceneCoroutine(string _name)
    {
        yield return StartCoroutine(ResourceManager.LoadLevel(_name, true));
        // This waits frame by frame until battleReady is set, or until no MainGameUnity instance
        // exists.
        while (MainGameUnity.instance != null && !MainGameUnity.instance.battleReady)
        {
            yield return null;
        }
        LogManager.Log_Debug("Game ready!");
        SoundManager.Instance.PlayMusic(bgmName, true, 2.0f);
        yield return new WaitForSeconds(0.5f);
        MainGameUnity.instance.StartGame();
        // The game stays paused while WarmUpFX runs and resumes once it completes.
        MainGameUnity.instance.Pause(true);
        yield return StartCoroutine(ResourceManager.WarmUpFX());
        MainGameUnity.instance.Resume();

        yield return new WaitForSeconds(1.0f);

        while (!UIManager.CanHideLoad())
            yield return null;
        UIManager.HideLoad();
    }

    /// <summary>
    /// Builds a level 1 agent for a card, with one entry per skill ID in the card's Skill list and
    /// an empty equipment map.
    /// </summary>
    private SAgentInfo createAgInfo(int cardID)
    {
        SAgentInfo info = new SAgentInfo();
        info.cardID = cardID;
        info.level = 1;
        info.skillInfoMap = new ItemSkillInfoMap();

        foreach (int skillID in DataManager.Instance.CardData[cardID].Skill)
        {
            // A skill ID of 0 ends the list, and any IDs after it are ignored.
            if (skillID == 0)
                break;
            SItemSkillInfo ski = new SItemSkillInfo();
            ski.skillID = skillID;
            info.skillInfoMap.Add(skillID, ski);
        }

        info.equipmentMap = new CardEquipMap();

        return info;
    }


}
