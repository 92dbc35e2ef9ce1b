/*
 * In-battle HUD for a running match. It reads the live game through MainGameUnity.instance every
 * frame to draw the countdown, and Init fills the command slots from team 0's commands. Other code
 * calls its Create/Show methods, which spawn prefab effects (health bars, damage text, drops, wave
 * banners, energy and chest flights). Buttons wired in Start pause the game, toggle double speed,
 * switch the local team between AI and player control, and dismiss the chest prompt. The match-end
 * subscription made in Start is removed in OnDestroy; match end either opens a result dialog or,
 * for replays, returns to the menu scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using LogicModule;

public class GameUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so callers see null once this HUD has been destroyed.
    /// </summary>
    public static GameUI instance = null;

    [SerializeField]
    Transform m_UIGroup;
    [SerializeField]
    NGUILabel m_EnemyTurnHint;
    [SerializeField]
    NGUILabel m_SkillNotReadyHint;

    [SerializeField]
    Transform m_HealthBarPrefab;
    [SerializeField]
    IngameHealthBar m_BossHealthBar;

    [SerializeField]
    List<IngameCardItem> m_PlayerItems;
    [SerializeField]
    List<IngameLinkItem> m_LinkItem;
    [SerializeField]
    List<IngameSkillItem> m_SkillItem;
    [SerializeField]
    Transform[] m_PlayerActiveVFXPrefab;
    /// <summary>
    /// ShowActiveVFX does nothing while this is null.
    /// </summary>
    Transform m_PlayerActiveVFX;

    [SerializeField]
    Transform m_DamageTextPrefab;

    [SerializeField]
    TweenAlpha m_Blood;
    [SerializeField]
    List<NGUITexture> m_BloodImage;

    [SerializeField]
    XUIButton m_PauseBtn;
    [SerializeField]
    XUIButton m_ForwardBtn;
    [SerializeField]
    XUIButton m_AutoBtn;
    [SerializeField]
    NGUILabel m_WaveText;
    [SerializeField]
    NGUILabel m_TimeText;
    [SerializeField]
    NGUISlider m_SpeedSlider;

    [SerializeField]
    DropNum m_DropNum;
    [SerializeField]
    List<Transform> m_DropItem;

    [SerializeField]
    Transform m_BossWaveVFX;
    [SerializeField]
    Transform m_NewWaveVFX;
    [SerializeField]
    Transform m_SkillUseVFX;
    [SerializeField]
    Transform m_EnergyGetVFX;
    [SerializeField]
    XUIButton m_ChestBtn;

    /// <summary>
    /// Written by the NGUI OnPress/OnHover (controller) and OnSelect (3D) callbacks further down.
    /// </summary>
    bool m_isControllerOn;
    bool m_is3DSelected;

    /// <summary>
    /// m_WaveNum only changes through UpdateWave. m_WaveTotal is set in Init only when mapID &gt; 0
    /// and otherwise stays 0; both feed the wave banner text.
    /// </summary>
    int m_WaveNum;
    int m_WaveTotal;

    /// <summary>
    /// True only while both flags are false; for example, pressed=false and selected=false gives
    /// true, and any pending press, hover or select makes it false.
    /// </summary>
    public bool IsClickOnUI
    {
        get { return (!m_isControllerOn && !m_is3DSelected); }
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
        // Matches the subscription in Start; without it the menu object would keep calling
        // on_MatchEnd on a destroyed component.
        MenuObject.Instance.onMatchEnd -= on_MatchEnd;
    }

    void Start()
    {
        m_PauseBtn.AddClickDelegate(pauseDelegate);
        m_ChestBtn.AddClickDelegate(chestClickDelegate);

        m_AutoBtn.GetComponent<NGUICheckbox>().onStateChange += autoDelegate;
        m_ForwardBtn.GetComponent<NGUICheckbox>().onStateChange += forwardDelegate;

        MenuObject.Instance.onMatchEnd += on_MatchEnd;
    }

    void Update()
    {
        if (MainGameUnity.instance != null)
        {
            // Remaining frames divided by 30 gives whole seconds. For example, timeLimit 5400 and
            // frameId 1800 give 3600/30 = 120 seconds, shown as "2:00"; the text turns red at 30
            // seconds or fewer.
            int time = (MainGameUnity.instance.game.timeLimit - (int)MainGameUnity.instance.game.frameId) / 30;
            m_TimeText.text = string.Format("{0}:{1:00}", time / 60, time % 60);
            if (time <= 30)
            {
                m_TimeText.color = Color.red;
            }
            else
            {
                m_TimeText.color = Color.green;
            }
        }
    }

    /// <summary>
    /// Call only once MainGameUnity.instance.game exists. It fills slots in command order, one
    /// counter per kind, so each slot list must hold at least as many entries as there are commands
    /// of its kind. Slots left over are then hidden; for example, 3 summons with 5 card slots hides
    /// slots 3 and 4.
    /// </summary>
    public void Init()
    {
        int nplayer = 0, nlink = 0, nskill = 0;
        foreach (CommandBase c in MainGameUnity.instance.game.teams[0].commands)
        {
            if (c is CommandSummon)
            {
                m_PlayerItems[nplayer++].Set((CommandSummon)c);
            }
            else if (c is CommandLink)
            {
                m_LinkItem[nlink++].Set((CommandLink)c);
            }
            else if (c is CommandTeamSkill)
            {
                m_SkillItem[nskill++].Set((CommandTeamSkill)c);
            }
        }

        for (; nplayer < m_PlayerItems.Count; nplayer++)
        {
            m_PlayerItems[nplayer].gameObject.SetActive(false);
        }
        for (; nlink < m_LinkItem.Count; nlink++)
        {
            m_LinkItem[nlink].gameObject.SetActive(false);
        }
        for (; nskill < m_SkillItem.Count; nskill++)
        {
            m_SkillItem[nskill].gameObject.SetActive(false);
        }

        Vector3 tmppos = m_PlayerItems[0].transform.parent.localPosition;
        m_PlayerItems[0].transform.parent.localPosition = tmppos;

        // Tutorial maps hide both the auto and pause buttons; every other case shows the auto
        // button and leaves pause as it is.
        if (MainGameUnity.instance.game.mapID > 0)
        {
            m_WaveTotal = DataManager.Instance.BattleData[MainGameUnity.instance.game.mapID].Waves.Count;

            if (MainGameUnity.instance.IsTutorial)
            {
                m_AutoBtn.gameObject.SetActive(false);
                m_PauseBtn.gameObject.SetActive(false);
            }
            else
            {
                m_AutoBtn.gameObject.SetActive(true);
            }
        }
        else
        {
            m_AutoBtn.gameObject.SetActive(true);
        }
    }

    public void UpdateAgentInfo()
    {
    }

    /// <summary>
    /// Linear search by command id that skips slots with no command; returns null when no slot
    /// matches.
    /// </summary>
    public IngameCardItem GetCardItem(int id)
    {
        for (int i = 0; i < m_PlayerItems.Count; i++)
        {
            if (m_PlayerItems[i].Command == null)
                continue;
            if (m_PlayerItems[i].Command.id == id)
            {
                return m_PlayerItems[i];
            }
        }
        return null;
    }

    public void CreateHealthBar(AgentUnity _ag)
    {
        // Setting transform.parent keeps the world scale and rotation, so the lines after it reset
        // local scale and rotation to fit the HUD. The other spawn methods repeat this pattern.
        Transform obj = Instantiate(m_HealthBarPrefab) as Transform;
        obj.parent = transform;
        obj.localScale = Vector3.one;
        obj.localRotation = Quaternion.identity;
        obj.GetComponent<IngameHealthBar>().Set(_ag);
    }

    public void PrintHpText(HpDeltaInfo info)
    {
        Transform obj = Instantiate(m_DamageTextPrefab) as Transform;
        obj.parent = transform;
        obj.localScale = Vector3.one;
        obj.localRotation = Quaternion.identity;
        obj.GetComponent<DamageText>().Set(info);
    }

    public void ShowBlood()
    {
        // The int Random.Range excludes its maximum, so exactly one image at index 0..Count-1 is
        // shown. With an empty list nothing is shown, but the tween still plays.
        int random = UnityEngine.Random.Range(0, m_BloodImage.Count);
        for (int i = 0; i < m_BloodImage.Count; i++)
        {
            m_BloodImage[i].gameObject.SetActive(random == i ? true : false);
        }
        m_Blood.Reset();
        m_Blood.Play(true);
    }

    public void ShowActiveVFX(bool _val)
    {
        if (m_PlayerActiveVFX != null)
        {
            m_PlayerActiveVFX.gameObject.SetActive(_val);
        }
    }

    public void Drop(AgentUnity agent, int _itemId, int count)
    {
        // Scatters the drop up to 2 units either way on x and z around the agent; the drop stays
        // in world space and is not parented under the HUD.
        Vector3 pos = agent.transform.position + Vector3.right * UnityEngine.Random.Range(-2f, 2f) + Vector3.forward * UnityEngine.Random.Range(-2f, 2f);
        int itemType = -1;
        // Ids strictly between the currency bounds use prefab 0. Other ids are looked up in
        // ItemData: ItemType 1 or 16 uses prefab 1 and everything else prefab 2, so m_DropItem
        // needs three entries.
        if (_itemId > ECurrencyItemID.eMin && _itemId < ECurrencyItemID.eMax)
        {
            itemType = 0;
        }
        else
        {
            UseItemData data = DataManager.Instance.ItemData[_itemId];
            if (data.ItemType == 1 || data.ItemType == 16)
            {
                itemType = 1;
            }
            else
            {
                itemType = 2;
            }
        }
        Transform obj = Instantiate(m_DropItem[itemType], pos, Quaternion.identity) as Transform;
        obj.GetComponent<DropItem>().Set(_itemId, count, m_DropNum);
    }

    /// <summary>
    /// Only counts waves; call it before ShowNewWave so the banner shows the new number.
    /// </summary>
    public void UpdateWave()
    {
        m_WaveNum++;
    }

    public void ShowBossWave()
    {
        Transform obj = Instantiate(m_BossWaveVFX) as Transform;
        obj.parent = transform;
        obj.localScale = Vector3.one;
        obj.localRotation = Quaternion.identity;

        UISoundManager.instance.Play("Stinger-Boss");
        // Switches the music to the looping boss track, passing 3f as the third argument.
        SoundManager.Instance.PlayMusic("BossFight-Loop", true, 3f);
    }

    public void ShowNewWave()
    {
        Transform obj = Instantiate(m_NewWaveVFX) as Transform;
        obj.parent = transform;
        obj.localScale = Vector3.one;
        obj.localRotation = Quaternion.identity;

        obj.GetComponentInChildren<NGUILabel>().text = string.Format(StringLoc.Loc("fWave"), m_WaveNum, m_WaveTotal);
    }

    public void ShowSkillHint()
    {
        // Resetting before Play restarts the fade from the beginning even if a previous hint is
        // still showing.
        m_SkillNotReadyHint.GetComponent<NGUITweener>().Reset();
        m_SkillNotReadyHint.enabled = true;
        m_SkillNotReadyHint.GetComponent<NGUITweener>().Play(true);
    }

    public void ShowSkillUse(int skillID)
    {
        Transform obj = Instantiate(m_SkillUseVFX) as Transform;
        obj.parent = transform;
        obj.localScale = Vector3.one;
        obj.localRotation = Quaternion.identity;

        obj.GetComponentInChildren<NGUILabel>().text = DataManager.Instance.SkillData[skillID].Name;
    }

    public void ShowAuto()
    {
        m_AutoBtn.gameObject.SetActive(true);
    }

    public void ShowEnergyGet(AgentUnity ag)
    {
        // Projects the unit's model centre to the screen with the main camera, then back into
        // world space with the UI camera, so the effect starts where the unit appears. Its z is
        // placed one unit in front of the HUD.
        Vector3 position = MainGameUnity.instance.MainCamera.camera.WorldToScreenPoint(ag.ModelCenter);
        position = CameraTool.uiCamera.cachedCamera.ScreenToWorldPoint(position);
        position.z = transform.position.z - 1;

        Transform endtrans = gameObject.GetComponentInChildren<IngameEnergyBar>().transform.FindChild("_thumb");
        Vector3 endpos = endtrans.position;

        Transform obj = Instantiate(m_EnergyGetVFX) as Transform;
        obj.parent = transform;
        obj.localScale = Vector3.one;
        obj.localRotation = Quaternion.identity;

        BezierVFX bezier = obj.GetComponent<BezierVFX>();
        bezier.startPosition = position;
        bezier.endPosition = endpos;
        bezier.endTrans = endtrans;

        // The curve anchor is pushed outward from the start. For example, a start at x = -10 gives
        // an anchor x between -50 and -10, and a start at x = 20 gives one between 20 and 50. The
        // anchor y falls between the start y and 30.
        float randx = 0f, randy = 0f;
        if (position.x < 0)
        {
            randx = UnityEngine.Random.Range(-50, position.x);
        }
        else
        {
            randx = UnityEngine.Random.Range(position.x, 50);
        }
        randy = UnityEngine.Random.Range(position.y, 30);

        Vector3 anchor = new Vector3(randx, randy, endpos.z - 1);
        bezier.anchorPoint = anchor;

        UISoundManager.instance.Play("UI_Soul");
    }

    public void ShowChest(Vector3 position)
    {
        // The button is placed at the projected screen point but keeps its own z.
        m_ChestBtn.gameObject.SetActive(true);

        position = MainGameUnity.instance.MainCamera.camera.WorldToScreenPoint(position);
        position = CameraTool.uiCamera.cachedCamera.ScreenToWorldPoint(position);
        m_ChestBtn.transform.position = new Vector3(position.x, position.y, m_ChestBtn.transform.position.z);
    }

    void chestClickDelegate(GameObject obj)
    {
        m_ChestBtn.gameObject.SetActive(false);
        // Hides the prompt and clears WaitEnd on the game.
        MainGameUnity.instance.WaitEnd = false;
    }

    public void ShowChestGet(Vector3 position)
    {
        StartCoroutine(showChestGetCoroutine(position));
    }

    /// <summary>
    /// Same flight as ShowEnergyGet, but it ends at the drop counter with no end transform. The
    /// counter gains 1 one second after spawning; WaitForSeconds follows Time.timeScale, so at
    /// double speed this takes half a real second.
    /// </summary>
    IEnumerator showChestGetCoroutine(Vector3 position)
    {
        Vector3 pos = MainGameUnity.instance.MainCamera.camera.WorldToScreenPoint(position);
        pos = CameraTool.uiCamera.cachedCamera.ScreenToWorldPoint(pos);
        pos.z = transform.position.z - 1;

        Vector3 endpos = m_DropNum.transform.position;

        Transform obj = Instantiate(m_EnergyGetVFX) as Transform;
        obj.parent = transform;
        obj.localScale = Vector3.one;
        obj.localRotation = Quaternion.identity;

        BezierVFX bezier = obj.GetComponent<BezierVFX>();
        bezier.startPosition = pos;
        bezier.endPosition = endpos;

        float randx = 0f, randy = 0f;
        if (pos.x < 0)
        {
            randx = UnityEngine.Random.Range(-50, pos.x);
        }
        else
        {
            randx = UnityEngine.Random.Range(pos.x, 50);
        }
        randy = UnityEngine.Random.Range(pos.y, 30);

        Vector3 anchor = new Vector3(randx, randy, endpos.z - 1);
        bezier.anchorPoint = anchor;

        UISoundManager.instance.Play("UI_Soul");

        yield return new WaitForSeconds(1f);
        m_DropNum.Add(1);
    }

    public void SetSlider(float speed)
    {
        // Maps speed onto 0..1 against 4400; for example, 2200 gives 0.5, 4400 or more gives 1,
        // and negatives give 0.
        m_SpeedSlider.sliderValue = Mathf.Clamp01(speed / 4400);
    }

    /// <summary>
    /// Press and hover both write m_isControllerOn, so whichever NGUI event arrived last decides
    /// its value.
    /// </summary>
    private void OnPress(bool isOn)
    {
        m_isControllerOn = isOn;
    }

    private void OnSelect(bool isOn)
    {
        m_is3DSelected = isOn;
    }

    private void OnHover(bool isOn)
    {
        m_isControllerOn = isOn;
    }

    void pauseDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("GamePause_Dlg");
        MainGameUnity.instance.Pause(true);
    }

    void forwardDelegate(bool val)
    {
        if (val)
        {
            // Fast-forward only scales Unity time; on_MatchEnd puts it back to 1.
            Time.timeScale = 2f;
        }
        else
        {
            Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// Clears WaveIniting, records the toggle for the local team in the game's replay, and then
    /// switches that team's control type and the isAuto flag to match.
    /// </summary>
    void autoDelegate(bool val)
    {
        if (MainGameUnity.instance == null)
        {
            return;
        }
        if (MainGameUnity.instance.WaveIniting)
        {
            MainGameUnity.instance.WaveIniting = false;
        }
        MainGameUnity.instance.game.replay.recordTurnAI(MainGameUnity.instance.game.myTeamID, val);
        if (val)
        {
            MainGameUnity.instance.game.teams[MainGameUnity.instance.game.myTeamID].ChangeControlType(ControlType.AI);
            MainGameUnity.instance.isAuto = true;
        }
        else
        {
            MainGameUnity.instance.game.teams[MainGameUnity.instance.game.myTeamID].ChangeControlType(ControlType.Player);
            MainGameUnity.instance.isAuto = false;
        }
    }

    /// <summary>
    /// Only applies when mapID &gt; 0: the auto button is allowed if the map has a recorded star
    /// value of at least 1. Otherwise a popup is shown and PreClickValid is set false; other maps
    /// pass through untouched.
    /// </summary>
    void autoPreDelegate(GameObject obj)
    {
        if (MainGameUnity.instance.game.mapID > 0)
        {
            if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(MainGameUnity.instance.game.mapID) &&
                PlayerInfomation.Instance.MapStarInfo[MainGameUnity.instance.game.mapID] >= 1)
            {
                return;
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tAutoCannotUse"), null);
                m_AutoBtn.PreClickValid = false;
            }
        }
    }

    void on_MatchEnd(byte WinTeamID, sbyte Flag, int exp, int mapStar, vectorRewardItems RewardItemIDList)
    {
        // Time scale is reset first so a fast-forwarded match doesn't leave the result screens
        // running at double speed.
        Time.timeScale = 1f;

        //  录像不显示结算面板 直接返回列表
        if (!MainGameUnity.instance.isReplay)
        {
            PanelManagerCtrl.HideWait();
            // Boss games get their own dialog. Other games fill MatchEnd_Dlg with the winner,
            // stars, experience and rewards, and after either dialog the in-battle UI group is
            // hidden.
            if (MainGameUnity.instance.game.gameType == MainGame.EGameStyle.eGameStyle_Boss)
            {
                PanelManagerCtrl.ShowDialog("BossEnd_Dlg");
            }
            else
            {
                PanelManagerCtrl.ShowDialog("MatchEnd_Dlg");
				PanelManagerCtrl.GetDialogComponent<Panel_MatchEnd>("MatchEnd_Dlg").Set(WinTeamID, mapStar, exp, RewardItemIDList);
            }
            m_UIGroup.gameObject.SetActive(false);
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tReplayEnd"), onReplayEndPopup);
        }
    }

    /// <summary>
    /// Ignores the popup result. It loads the main menu, picks the starting panel from the
    /// MineVideo flag, and then clears that flag.
    /// </summary>
    void onReplayEndPopup(PopupEndResult res)
    {
        UIManager.LoadScene("Menu_Main");

        if (!PlayerInfoDataTool.MineVideo)
            Scene_Main.StartPanelName = "PVPHome_Panel";
        else
        {
            Scene_Main.StartPanelName = "Mine_Panel";
        }

        PlayerInfoDataTool.MineVideo = false;
    }

    /// <summary>
    /// Activates or deactivates the whole HUD object through NGUITools.SetActive.
    /// </summary>
    public void ShowPanel(bool IsShow)
    {
        if (!IsShow)
        {
            NGUITools.SetActive(this.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(this.gameObject, true);
        }
    }
}
