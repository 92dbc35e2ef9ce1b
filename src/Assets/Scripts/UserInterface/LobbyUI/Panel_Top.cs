/*
 * Drives the lobby's top bar: it routes taps on lobby scene items to panels or dialogs, toggles a
 * pop-out right-hand menu with a scale animation, and keeps badge icons in step with player data.
 * Start wires button delegates, MenuObject events and the back-button handler, and OnDestroy
 * removes the same subscriptions, so the two must stay paired. The pop-out state lives in
 * m_IsShowRightPopContent and m_IsShowBlackBg, which the tab handlers, the OnNewPanel methods and
 * AnimateCoroutine all read and write. A TempData entry "IsTopRightPop" carries the pop-out state
 * across a tab visit so OnNewPanelNoShowBgInit can restore it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// lobby top panel.
/// </summary>
public class Panel_Top : MonoBehaviour
{
	/// <summary>
	/// Item IDs received by onLobbyMainCameraClick; each is compared against these, and for most
	/// items the same ID is also passed to PlayerInfoDataTool.CanOpenSystem.
	/// </summary>
	public const int SceneMain_ItemType_Mine = 1;
	public const int SceneMain_ItemType_Summon = 2;
	public const int SceneMain_ItemType_Mail = 3;
	public const int SceneMain_ItemType_Shop = 4;
	public const int SceneMain_ItemType_Arena = 5;
	public const int SceneMain_ItemType_Dungeon = 6;
	public const int SceneMain_ItemType_Guild = 7;
	public const int SceneMain_ItemType_Lostisland = 8;
	public const int SceneMain_ItemType_RaidBoss = 9;

	public const int SceneMain_ItemType_Unknown = 10;
	public const int SceneMain_ItemType_PVE = 11;

	/// <summary>
	/// Badge objects indexed directly by onResetIcon: index 0 is the aggregate badge and 1 to 4 are
	/// per-feature badges, so the list needs at least five entries.
	/// </summary>
	[SerializeField] private List<GameObject> m_Icon;

	[SerializeField] private GameObject m_RightContent;
	[SerializeField] private GameObject m_RightPopContent;
	[SerializeField] private XUIButton m_RightMainBtn;
	[SerializeField] private GameObject m_RightArrowUp;
	[SerializeField] private GameObject m_RightArrowDown;
	[SerializeField] private NGUICheckbox m_HeroCB;
	[SerializeField] private NGUICheckbox m_BackpackCB;
	[SerializeField] private NGUICheckbox m_NullCB;
	[SerializeField] private XUIButton m_AchievementBtn;
	[SerializeField] private XUIButton m_DailyBtn;

	/// <summary>
	/// Scale keyframes for the pop-out: InitSwitchBtnState reads [0] as closed and [2] as open, and
	/// AnimateCoroutine steps through the first three, so at least three entries are needed.
	/// </summary>
	[SerializeField] private Transform[] m_Points;
	[SerializeField] private GameObject m_BgObj;
	[SerializeField] private XUIButton m_BgBtn;

	string m_BackPanelName;

	bool m_IsShowRightPopContent;

	/// <summary>
	/// Set true by OnClickTabInitRight and false by Init and OnNewPanelNoShowBgInit; only while
	/// true does opening the pop-out also show the backdrop m_BgObj, whose button toggles the
	/// pop-out again.
	/// </summary>
	bool m_IsShowBlackBg = false;
	public static Panel_Top Instance = null;

	/// <summary>
	/// Set only while a guild id request sent from onLobbyMainCameraClick is pending, so
	/// OnPostGuild opens a panel only for a reply this panel asked for.
	/// </summary>
	bool m_Control = false;

	/// <summary>
	/// Last panel that was neither the bag nor the role lobby, published to TempData under
	/// "TopUIBackPanel" whenever a tab is opened.
	/// </summary>
	string m_TopRightBackPanelName;

    /// <summary>
    /// True once Hide has moved the bar off-screen, false again after ShowCoroutine moves it back.
    /// </summary>
    public bool m_IsHide=false;
    //Open Guild
    private void OnPostGuild()
    {
        // Clearing the flag before acting makes a second onPostGuild event with no new request do
        // nothing.
        if (m_Control)
        {
            m_Control = false;
            PanelManagerCtrl.HideWait();


            // Same branching as the guild case in onLobbyMainCameraClick; the two must be kept in
            // step.
            if (PlayerInfoDataTool.OpenGuild())
            {
                if (PlayerInfomation.Instance.Clan == null)
                {
                    PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
                }
                else
                {
                    PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
                }
            }
            else
            {
                string str = string.Format(StringLoc.Loc("tTips_GuildIsLock"), GameEnum.OPEN_Guild_LEVEL);
                PanelManagerCtrl.ShowPopup(str, null);
            }
        }
    }
    void Awake()
    {
        // The most recently awakened instance wins; OnDestroy sets it back to null.
        Instance = this;
        m_IsHide = false;
    }
    // Use this for initialization
    void Start()
    {
        MenuObject.Instance.onPostGuild += OnPostGuild;

        m_HeroCB.GetComponent<XUIButton>().AddClickDelegate(tabHeroDelegate);
        m_BackpackCB.GetComponent<XUIButton>().AddClickDelegate(tabBackpackDelegate);
        m_AchievementBtn.AddClickDelegate(AchievementDelegate);
        m_DailyBtn.AddClickDelegate(DailyDelegate);

        m_RightMainBtn.AddClickDelegate(TurnRightStateDelegate);
        m_BgBtn.AddClickDelegate(TurnRightStateDelegate);

        // Default target for On_BackButton until a caller uses SetBackPanel.
        SetBackPanel("Home_Panel");

        InputManager.Instance.Register(On_BackButton);


        // With m_IsShowRightPopContent still false, Init snaps the pop-out to its closed scale,
        // hides the backdrop and preloads the map texture.
        Init();

        AddMenuObject();



        // Runs after AddMenuObject, so onResetIcon is already subscribed when this is called.
        MenuObject.Instance.On_ResetIcon();

        MenuObject.Instance.onHidePanel += onHidePanel;

        StartCoroutine(ResetPosition());
    }

    IEnumerator ResetPosition()
    {
        // Waits four frames, then changes only z to -150 and keeps x and y; Show, Hide and
        // onHidePanel later overwrite z again.
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, -150);
    }
    void OnDestroy()
    {
        Instance = null;
        // Every subscription made in Start is removed here; a leftover one would keep MenuObject
        // or InputManager calling into a destroyed component.
        MenuObject.Instance.onPostGuild -= OnPostGuild;
        InputManager.Instance.UnRegister(On_BackButton);

        RemoveMenuObject();
        MenuObject.Instance.onHidePanel -= onHidePanel;
    }
    /// <summary>
    /// 添加menu delegate
    /// </summary>
    void AddMenuObject()
    {
        MenuObject.Instance.onLobbyMainCameraClick += onLobbyMainCameraClick;
        MenuObject.Instance.onResetIcon += onResetIcon;
    }
    /// <summary>
    /// 移除menu delegate
    /// </summary>
    void RemoveMenuObject()
    {
        MenuObject.Instance.onLobbyMainCameraClick -= onLobbyMainCameraClick;
        MenuObject.Instance.onResetIcon -= onResetIcon;
    }

    void Init()
    {
        m_IsShowBlackBg = false;
        m_BgObj.SetActive(false);
        InitSwitchBtnState();
        InitMapCache();
    }
    void InitSwitchBtnState()
    {
        // Up arrow when open, down arrow when closed; the scale is set straight to the end
        // keyframe without animating.
        m_RightArrowUp.SetActive(m_IsShowRightPopContent);
        m_RightArrowDown.SetActive(!m_IsShowRightPopContent);
        if (m_IsShowRightPopContent == false)
        {
            m_RightPopContent.transform.localScale = m_Points[0].localScale;
        }
        else
        {
            m_RightPopContent.transform.localScale = m_Points[2].localScale;
        }
    }
    private Transform mMapCacheHolder;
    private string mMapCacheName=string.Empty;
    void InitMapCache()
    {
        // Rebuilding starts by destroying the old holder, so at most one cache holder exists.
        if (null != mMapCacheHolder)
        {
            GameObject.Destroy(mMapCacheHolder.gameObject);
        }

        // On an invalid map ID this returns after the old holder is destroyed, leaving
        // mMapCacheName unchanged and no new holder built.
        int mapID = MapTool.CanBattleMapIDMax(1);
        if (!MapTool.IsValidMapID(mapID))
        {
            return;
        }

        mMapCacheName = DataManager.Instance.LevelData[mapID].MapIcon;

        // The holder sits on the panel's layer with zero scale and a disabled texture, so the icon
        // is loaded without being drawn.
        GameObject mapCacheHolderGameObject = new GameObject("MapCache");
        mapCacheHolderGameObject.layer = this.gameObject.layer;
        mMapCacheHolder = mapCacheHolderGameObject.transform;
        mMapCacheHolder.parent = this.transform;
        mMapCacheHolder.localPosition = Vector3.zero;
        mMapCacheHolder.localRotation = Quaternion.identity;
        mMapCacheHolder.localScale = Vector3.zero;

        NGUITexture textMapCache = mapCacheHolderGameObject.AddComponent<NGUITexture>();
        textMapCache.enabled = false;
        ResourceManager.LoadTexture(textMapCache, mMapCacheName);
    }
    void CheckMapCache()
    {
        int mapID = MapTool.CanBattleMapIDMax(1);
        if (!MapTool.IsValidMapID(mapID))
        {
            return;
        }

        // Rebuilds only when the icon for the current map ID differs from the cached name.
        if (!mMapCacheName.Equals(DataManager.Instance.LevelData[mapID].MapIcon))
        {
            InitMapCache();
        }
    }

    void OnGUI()
    {

    }

    void tabHeroDelegate(GameObject _obj)
    {
        // Records the return panel only when leaving a non-tab panel, so switching between hero
        // and backpack keeps the earlier name.
        if (PanelManagerCtrl.CurrentPanel.gameObject.name != "HomeBag_Panel" &&
            PanelManagerCtrl.CurrentPanel.gameObject.name != "HomeRoleLobby_Panel")
        {
            m_TopRightBackPanelName = PanelManagerCtrl.CurrentPanel.gameObject.name;
        }

        OnClickTabInitRight();
        PanelManagerCtrl.BringIn("HomeRoleLobby_Panel", SwitchType.None);

        // Writes the return panel whether or not the key exists yet.
        if (TempData.GlobalDatas.HaveData("TopUIBackPanel"))
        {
            TempData.GlobalDatas.UpdateData("TopUIBackPanel", m_TopRightBackPanelName);
        }
        else
        {
            TempData.GlobalDatas.AddData("TopUIBackPanel", m_TopRightBackPanelName);
        }
    }

    void tabBackpackDelegate(GameObject _obj)
    {
        // Same return-panel bookkeeping as tabHeroDelegate, ending on the bag panel instead.
        if (PanelManagerCtrl.CurrentPanel.gameObject.name != "HomeBag_Panel" &&
            PanelManagerCtrl.CurrentPanel.gameObject.name != "HomeRoleLobby_Panel")
        {
            m_TopRightBackPanelName = PanelManagerCtrl.CurrentPanel.gameObject.name;
        }

        OnClickTabInitRight();
        PanelManagerCtrl.BringIn("HomeBag_Panel", SwitchType.None);

        if (TempData.GlobalDatas.HaveData("TopUIBackPanel"))
        {
            TempData.GlobalDatas.UpdateData("TopUIBackPanel", m_TopRightBackPanelName);
        }
        else
        {
            TempData.GlobalDatas.AddData("TopUIBackPanel", m_TopRightBackPanelName);
        }
    }
    void AchievementDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("Achievement_Dlg");
    }

    void DailyDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("DayMission_Dlg");
    }

    void TurnRightStateDelegate(GameObject tObj)
    {
        // The flag flips before the coroutine starts, so the animation and backdrop read the new
        // target state.
        m_IsShowRightPopContent = !m_IsShowRightPopContent;
        StartCoroutine(AnimateCoroutine());
    }
    IEnumerator AnimateCoroutine()
    {
        yield return null;
        // The main button's collider stays off until the animation ends; m_BgBtn is left enabled.
        m_RightMainBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
        Vector3[] _path = new Vector3[m_Points.Length];

        // The backdrop shows only when m_IsShowBlackBg is set and the pop-out is opening;
        // otherwise it is hidden.
        if (m_IsShowBlackBg)
        {
            if (m_IsShowRightPopContent)
            {
                m_BgObj.SetActive(true);
            }
            else
            {
                m_BgObj.SetActive(false);
            }
        }
        else
        {
            m_BgObj.SetActive(false);
        }


        if (m_IsShowRightPopContent == true)
        {

            // Opening uses the keyframes in order: [0] to [1] over 0.2 s, then [1] to [2] over
            // 0.01 s.
            for (int i = 0; i < m_Points.Length; i++)
            {
                _path[i] = m_Points[i].localScale;
            }

            // Each step snaps the scale to its start keyframe before tweening, so every tween
            // begins from a known scale.
            m_RightPopContent.transform.localScale = _path[0];
            iTween.ScaleTo(m_RightPopContent, iTween.Hash("scale", _path[1], "easetype", iTween.EaseType.easeOutCubic, "time", 0.2f));
            yield return new WaitForSeconds(0.2f);

            m_RightPopContent.transform.localScale = _path[1];
            iTween.ScaleTo(m_RightPopContent, iTween.Hash("scale", _path[2], "easetype", iTween.EaseType.easeOutCubic, "time", 0.01f));
            yield return new WaitForSeconds(0.01f);
        }
        else
        {
            // Closing reverses the keyframes: index i goes to slot Length-1-i, so with three
            // points the path is [2],[1],[0], taking 0.01 s and then 0.2 s.
            for (int i = m_Points.Length - 1; i >= 0; i--)
            {
                _path[m_Points.Length - i - 1] = m_Points[i].localScale;
            }
            m_RightPopContent.transform.localScale = _path[0];
            iTween.ScaleTo(m_RightPopContent, iTween.Hash("scale", _path[1], "easetype", iTween.EaseType.easeOutCubic, "time", 0.01f));
            yield return new WaitForSeconds(0.01f);

            m_RightPopContent.transform.localScale = _path[1];
            iTween.ScaleTo(m_RightPopContent, iTween.Hash("scale", _path[2], "easetype", iTween.EaseType.easeOutCubic, "time", 0.2f));
            yield return new WaitForSeconds(0.2f);

        }
        // Arrows are switched only after the animation, matching the state reached.
        m_RightArrowUp.SetActive(m_IsShowRightPopContent);
        m_RightArrowDown.SetActive(!m_IsShowRightPopContent);
        m_RightMainBtn.gameObject.GetComponent<BoxCollider>().enabled = true;
    }



    void On_BackButton()
    {
        // On the home panel back opens the quit dialog; elsewhere it brings in m_BackPanelName.
        if (PanelManagerCtrl.CurrentPanel.gameObject.name == "Home_Panel")
        {
            PanelManagerCtrl.ShowDialog("Quit_Dlg");
        }
        else
        {
            if (m_BackPanelName != string.Empty)
            {
                PanelManagerCtrl.BringIn(m_BackPanelName, SwitchType.None);
            }
        }
    }


    void OnClickTabInitRight()
    {
        // Saves the pop-out state only when no entry exists and the player level is at least 8, so
        // later tab clicks never overwrite it and the state from before the first tab click is
        // what gets restored.
        if (!TempData.GlobalDatas.HaveData("IsTopRightPop") && PlayerInfomation.Instance.Level >= 8)
        {
            TempData.GlobalDatas.AddData("IsTopRightPop", m_IsShowRightPopContent);
        }

        // Collapses the pop-out instantly, with no animation, and makes the next open show the
        // backdrop.
        m_IsShowBlackBg = true;
        m_IsShowRightPopContent = false;

        m_BgObj.SetActive(false);
        InitSwitchBtnState();
    }

    public void SetBackPanel(string backPanel)
    {
        m_BackPanelName = backPanel;
    }

    public void OnNewPanelShowBgInit()
    {
        OnClickTabInitRight();
        m_NullCB.isChecked = true;
    }

    public void OnNewPanelNoShowBgInit()
    {
        if (TempData.GlobalDatas.HaveData("IsTopRightPop"))
        {
            // The saved state is restored once and then removed; with no entry the current value,
            // possibly already false, is kept.
            m_IsShowRightPopContent = (bool)TempData.GlobalDatas.GetData("IsTopRightPop");
            TempData.GlobalDatas.RemoveData("IsTopRightPop");
        }

        m_IsShowBlackBg = false;

        m_BgObj.SetActive(false);
        InitSwitchBtnState();
        m_NullCB.isChecked = true;
    }


    /// <summary>
    /// 隐藏顶部右边
    /// </summary>
    public void HideRightContentInit()
    {
        // Collapses the pop-out like a new panel would, then hides the whole right side.
        OnNewPanelShowBgInit();
        m_RightContent.SetActive(false);
    }

    /// <summary>
    /// 显示顶部右边
    /// </summary>
    public void ShowRightContent()
    {
        m_RightContent.SetActive(true);
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void Hide(float delay)
    {
        // The pop-out collapses at once even when the move itself is delayed.
        OnNewPanelShowBgInit();

        if (delay == 0)
        {
            // Moved off-screen instead of deactivated, so the object stays active and its
            // coroutines keep running; z is reset to 0.
            transform.localPosition = new Vector3(9000, 0, 0);
            m_IsHide = true;
            return;
        }
        StartCoroutine(HideCoroutine(delay));
    }

    IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(9000, 0, 0);
        m_IsHide = true;
    }
    /// <summary>
    /// 更新界面
    /// </summary>
    public void Show(float delay)
    {
        // There is no zero-delay shortcut here: WaitForSeconds(0) still puts the move after a
        // yield.
        StartCoroutine(ShowCoroutine(delay));
        // The map cache is checked right away, before the delayed move.
        CheckMapCache();
    }
    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Also resets z to 0, replacing the -150 set by ResetPosition.
        transform.localPosition = new Vector3(0, 0, 0);
        m_IsHide = false;
    }

    public void HideRight(bool _Flag)
    {
        // Passes _Flag straight to SetActive: true shows the right content, false hides it.
        m_RightContent.SetActive(_Flag);
    }

    void onHidePanel(bool Flag)
    {
        // True gives (0, 0, z); false gives (-6000, -6000, z); z is kept in both cases.
        float classnum = Flag ? 0 : -6000;
        gameObject.transform.localPosition = new Vector3(classnum, classnum, gameObject.transform.localPosition.z);
    }

    void onResetIcon()
    {
        //rolebag 
        bool boolRoleBag = false;
        // The role bag badge shows if any card has any upgrade or equipment flag set; the loop
        // stops at the first such card.
        foreach (KeyValuePair<int, CardInfo> t in PlayerInfomation.Instance.CardData)
        {
            CardInfo info = t.Value;
            if ((info.CanStar || info.CanSkill || info.CanEvolve || info.CanLevel) || (info.CanEquipmentEvolve || info.CanEquipmentLevel))
            {
                boolRoleBag = true;
                break;
            }
        }
        m_Icon[1].gameObject.SetActive(boolRoleBag);
        //mine
        bool boolMine = false;

        m_Icon[2].gameObject.SetActive(boolMine);
        //achievement
        bool boolAchievement = false;
        // An achievement counts when its data has nonzero IsShow, its CriteriaType is neither 34
        // nor 35, and its flag is false; every key is looked up in
        // DataManager.Instance.AchivementData.
        foreach (KeyValuePair<int, bool> t in PlayerInfomation.Instance.AchievementRewardFlag)
        {
            int id = t.Key;

            AchievementData _achievementData = DataManager.Instance.AchivementData[id];
            if (_achievementData.IsShow == 0)
            {
                continue;
            }
            if (_achievementData.CriteriaType != 34 && _achievementData.CriteriaType != 35)
            {
                if (t.Value == false)
                {
                    boolAchievement = true;
                    break;
                }
            }
        }
        m_Icon[3].gameObject.SetActive(boolAchievement);

        //daymission
        bool boolDayMission = false;

        if (PlayerInfoDataTool.MissionRewardstate())
        {
            boolDayMission = true;
        }
        m_Icon[4].gameObject.SetActive(boolDayMission);

        // The aggregate badge shows whenever any per-feature badge is on.
        m_Icon[0].SetActive(boolRoleBag || boolMine || boolAchievement || boolDayMission);
    }

    void onLobbyMainCameraClick(int _ID)
    {
        Debug.LogError(_ID);
        UISoundManager.instance.Play("UI_Main_Click");
        if (_ID == SceneMain_ItemType_Mine)
        {
            // Most items need both CanOpenSystem for the same ID and a feature-specific Open
            // check; if either fails nothing opens. Summon, Shop and PVE open without checks.
            if (PlayerInfoDataTool.CanOpenSystem(_ID) && PlayerInfoDataTool.OpenMine())
            {
                PanelManagerCtrl.BringIn("Mine_Panel", SwitchType.None);
            }
        }
        if (_ID == SceneMain_ItemType_Summon)
        {
            PanelManagerCtrl.BringIn("LuckDraw_Panel", SwitchType.None);
        }
        else if (_ID == SceneMain_ItemType_Mail)
        {
            if (PlayerInfoDataTool.CanOpenSystem(_ID))
            {
                PanelManagerCtrl.ShowDialog("HomeMail_Dlg");
            }
        }
        else if (_ID == SceneMain_ItemType_Shop)
        {
            PanelManagerCtrl.BringIn("Shop_Panel", SwitchType.None);
        }
        else if (_ID == SceneMain_ItemType_Arena)
        {
            if (PlayerInfoDataTool.CanOpenSystem(_ID) && PlayerInfoDataTool.OpenPVP())
            {
                PanelManagerCtrl.BringIn("PVPHome_Panel", SwitchType.None);
            }
        }
        else if (_ID == SceneMain_ItemType_Dungeon)
        {
            if (PlayerInfoDataTool.CanOpenSystem(_ID) && PlayerInfoDataTool.OpenEvent())
            {
                PanelManagerCtrl.BringIn("HomeDungeon_Panel", SwitchType.None);
            }
        }
        else if (_ID == SceneMain_ItemType_Guild)
        {
            // If the guild id has not been fetched yet, a request is sent, a wait indicator is
            // shown and m_Control is set; OnPostGuild finishes the work when the reply arrives.
            m_Control = false;
            //Guild
            if (!PlayerInfomation.Instance.IsPostGuildId)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Guild_RequestGuildId());
                PanelManagerCtrl.ShowWait();
                m_Control = true;
                return;
            }

            if (PlayerInfoDataTool.OpenGuild())
            {
                if (PlayerInfomation.Instance.Clan == null)
                {
                    PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
                }
                else
                {
                    PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
                }
            }
            else
            {
                // The lock popup formats the localized text with the required guild level.
                string str = string.Format(StringLoc.Loc("tTips_GuildIsLock"), GameEnum.OPEN_Guild_LEVEL);
                PanelManagerCtrl.ShowPopup(str, null);
            }
        }
        else if (_ID == SceneMain_ItemType_RaidBoss)
        {
            if (PlayerInfoDataTool.CanOpenSystem(_ID) && PlayerInfoDataTool.OpenBoss())
            {
                PanelManagerCtrl.BringIn("BossInfo_Panel", SwitchType.None);
            }
        }
        else if (_ID == SceneMain_ItemType_Lostisland)
        {
            if (PlayerInfoDataTool.CanOpenSystem(_ID) && PlayerInfoDataTool.OpenLostisLand())
            {
                // Lost island loads a separate scene instead of bringing in a panel.
                UIManager.LoadScene("Menu_LostIsland");
            }
        }
        else if (_ID == SceneMain_ItemType_PVE)
        {
            PanelManagerCtrl.BringIn("HomePve_Panel", SwitchType.None);
        }
    }
}
