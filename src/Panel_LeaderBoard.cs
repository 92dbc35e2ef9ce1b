/*
 * Drives a leaderboard panel with one tab per leaderboard type and a row of boss buttons under the
 * boss-damage tab. Picking a tab sets m_CurType, then either redraws rows cached for that type or
 * sends a request. The replies arrive through three MenuObject events that Start registers and
 * OnDestroy removes; those handlers fill the caches and the row grid. Boss-damage rows and details
 * are cached by m_BossID rather than by type, and the boss buttons change m_BossID. Clicking a row
 * shows cached player details or requests them, then opens one of three tip dialogs chosen by
 * type. Guild-contribution rows are built here from guild member data instead of a ranked server
 * list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Unity component for the panel; its server-facing handlers and tab handlers all read and write
/// the shared m_CurType and m_BossID.
/// </summary>
public class Panel_LeaderBoard : MonoBehaviour {

    /// <summary>
    /// Detail record behind a row's tip dialog, built from a tips reply or from guild member data
    /// and cached per type (or boss) and player id.
    /// </summary>
    public class LeaderboardPlayerInfo
    {
        public long Pid;
        public int lv;
        public int face;
        public string name;
        public string GuildName;
        public EGuildJobType GuildJob;
        /// <summary>
        /// Copied from the clicked row or from the guild sort position, not from the tips reply.
        /// </summary>
        public int Rank;
        public int pvpRank;
        public SDefCardArrayInfo CardArray;
        /// <summary>
        /// Stays null when a tips reply carries an empty Param.
        /// </summary>
        public string[] General;    // 0:公会贡献值 , 1: 活跃值
    }

    [SerializeField]
    XUIButton m_CloseBtn;

    [SerializeField]
    XUIButton m_LevelRankBtn;

    [SerializeField]
    XUIButton m_PVPRankBtn;

    [SerializeField]
    XUIButton m_GoldBuyRankBtn;

    [SerializeField]
    XUIButton m_CombatRankBtn;

    [SerializeField]
    XUIButton m_GuildRankBtn;

    [SerializeField]
    XUIButton m_GuildContrbuteBtn;

    [SerializeField]
    XUIButton m_BossHurtsBtn;

    [SerializeField]
    XUIButton m_BossGuildHurtsBtn;

    [SerializeField]
    XUIButton m_MineLootBtn;

    [SerializeField]
    XUIButton m_MineCollectionBtn;

    /// <summary>
    /// Parent of the boss buttons made by RaidBossList; it is visible only while the boss-damage
    /// tab is active.
    /// </summary>
    [SerializeField]
    NGUIGrid m_PlayerHurtsGrid;

    [SerializeField]
    NGUIGrid m_GuildHurtsGrid;

    [SerializeField]
    NGUITable m_BtnTable;

    /// <summary>
    /// Default row container; Awake makes it the current grid, and GetRankItem pairs it with
    /// m_ItemList.
    /// </summary>
    [SerializeField]
    NGUIGrid m_Grid;

    /// <summary>
    /// Alternative row container paired with m_ItemOtherList; when it is current, m_Grid's rows are
    /// hidden.
    /// </summary>
    [SerializeField]
    NGUIGrid m_GridOther;

    [SerializeField]
    NGUIDraggablePanel m_DraggablePanel;

    /// <summary>
    /// Empty-state object, shown whenever a result or row list has zero entries.
    /// </summary>
    [SerializeField]
    GameObject m_NotList;

    [SerializeField]
    RankItem m_RankItemPrefab;

    [SerializeField]
    RankBtnItem m_RankBtnItemPrefab;

    /// <summary>
    /// Row that shows the local player's own entry for the current board.
    /// </summary>
    [SerializeField]
    RankItem m_SelfRankItem;

    /// <summary>
    /// False until the first InitRankList; that call places m_Grid at a fixed position, and later
    /// calls reset the scroll view instead.
    /// </summary>
    bool isMove = false;

    /// <summary>
    /// Pooled rows for m_Grid, reused across tabs so rows are only created when a list is longer
    /// than the pool.
    /// </summary>
    List<RankItem> m_ItemList = new List<RankItem>();

    List<RankItem> m_ItemOtherList = new List<RankItem>();

    /// <summary>
    /// Boss buttons, filled once by RaidBossList; a non-empty list makes later builds return at
    /// once.
    /// </summary>
    List<RankBtnItem> m_BossHurtsList = new List<RankBtnItem>();

    List<RankBtnItem> m_BossGuildHurtsList = new List<RankBtnItem>();

    /// <summary>
    /// Selected leaderboard type; every tab handler returns early when its type is already set
    /// here.
    /// </summary>
    LeaderboardType m_CurType = new LeaderboardType();

    /// <summary>
    /// Rows per leaderboard type id, each list sorted by ascending Rank; boss damage is kept apart
    /// in m_BossList.
    /// </summary>
    Dictionary<int, List<LeaderboardBaseInfo>> m_LeaderboardList = new Dictionary<int, List<LeaderboardBaseInfo>>();
    Dictionary<int, List<LeaderboardBaseInfo>> m_BossList = new Dictionary<int, List<LeaderboardBaseInfo>>();

    /// <summary>
    /// Local player's entry per type id; SendInfoListRequest only redraws from cache when both this
    /// and m_LeaderboardList hold the type.
    /// </summary>
    Dictionary<int, LeaderboardBaseInfo> m_SelfRankList = new Dictionary<int, LeaderboardBaseInfo>();
    Dictionary<int, LeaderboardBaseInfo> m_SelfBossList = new Dictionary<int, LeaderboardBaseInfo>();

    /// <summary>
    /// Guild contribution rows built by OnLeaderboardGuildResult; GuildContrbuteDelegate uses them
    /// once non-empty.
    /// </summary>
    List<LeaderboardBaseInfo> m_GuildDataList = new List<LeaderboardBaseInfo>();
    LeaderboardBaseInfo m_GuildSelfData = new LeaderboardBaseInfo();

    NGUIGrid m_CurGrid = null;

    /// <summary>
    /// Player details per type id, then per player id; guild contribution details are filled in
    /// bulk without a request.
    /// </summary>
    Dictionary<int, Dictionary<long, LeaderboardPlayerInfo>> m_PlayerInfoDic = new Dictionary<int, Dictionary<long, LeaderboardPlayerInfo>>();
    /// <summary>
    /// Player details per boss id, then per player id, for the boss-damage board.
    /// </summary>
    Dictionary<int, Dictionary<long, LeaderboardPlayerInfo>> m_BossPlayerInfoDic = new Dictionary<int, Dictionary<long, LeaderboardPlayerInfo>>();

    /// <summary>
    /// Boss whose damage board is shown; RaidBossList sets it to the first boss built, and
    /// OnClickRankBtn changes it. Replies are stored under its value at arrival time.
    /// </summary>
    int m_BossID = 0;

    /// <summary>
    /// Row clicked last; the tips reply reads name, level, rank and face from it, so a click must
    /// come before that reply.
    /// </summary>
    RankItem m_CurRankItem = null;

   

	// Use this for initialization
	void Awake () {
        // Set here so the grid is chosen before Start's first load draws rows.
        m_CurGrid = m_Grid;
	}

	void Start()
    {
        // Lets the top bar set up its background for a newly shown panel, if the bar exists.
        if (Panel_Top.Instance != null)
        {
            Panel_Top.Instance.OnNewPanelShowBgInit();
        }
        // The empty-state object stays hidden until some reply shows an empty list.
        NGUITools.SetActive(m_NotList, false);

        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);

        m_LevelRankBtn.AddClickDelegate(LevelRankBtnDelegate);

        m_PVPRankBtn.AddClickDelegate(PVPRankBtnDelegate);

        m_CombatRankBtn.AddClickDelegate(CombatRankDelegate);

        m_GoldBuyRankBtn.AddClickDelegate(GoldBuyRankDelegate);

        m_GuildContrbuteBtn.AddClickDelegate(GuildContrbuteDelegate);

        m_GuildRankBtn.AddClickDelegate(GuildRankDelegate);

        m_BossHurtsBtn.AddClickDelegate(PlayerHurtsDelegate);

        m_MineLootBtn.AddClickDelegate(LootDelegate);

        m_MineCollectionBtn.AddClickDelegate(CollectionDelegate);

        // 注册监听

        MenuObject.Instance.onLeaderboardInfoResult += OnLeaderboardInfoResult;

        MenuObject.Instance.onLeaderboardTipsInfoResult += OnLeaderboardTipsInfoResult;

        MenuObject.Instance.onLeaderboardGuildResult += OnLeaderboardGuildResult;

        // 初始化按钮数据

        RaidBossList(m_PlayerHurtsGrid.gameObject, m_BossHurtsList);

        // 默认按钮
        if (m_CurType.Get() == 0)
        {
            // -1 makes the stored type differ from the level type, so the level handler's
            // same-type check lets the first load through.
            m_CurType.Set(-1);
            LevelRankBtnDelegate(m_LevelRankBtn.gameObject);
        }
    }

    void OnDestroy()
    {
        // Removes the same three handlers Start added, so MenuObject no longer calls into a
        // destroyed panel.
        MenuObject.Instance.onLeaderboardInfoResult -= OnLeaderboardInfoResult;

        MenuObject.Instance.onLeaderboardTipsInfoResult -= OnLeaderboardTipsInfoResult;

        MenuObject.Instance.onLeaderboardGuildResult -= OnLeaderboardGuildResult;
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Needs an NGUICheckbox on the button's object; the checkbox gives the tab its highlighted
    /// look.
    /// </summary>
    void SelectBtn(XUIButton btn, bool isSelect)
    {
        NGUICheckbox box = btn.gameObject.GetComponent<NGUICheckbox>();
        box.isChecked = isSelect;
    }

    /// <summary>
    /// Unchecks every tab before a caller checks the one it opens.
    /// </summary>
    void AllSelect()
    {
        SelectBtn(m_LevelRankBtn, false);
        SelectBtn(m_PVPRankBtn, false);
        SelectBtn(m_CombatRankBtn, false);
        SelectBtn(m_GoldBuyRankBtn, false);
        SelectBtn(m_GuildContrbuteBtn, false);
        SelectBtn(m_GuildRankBtn, false);
        SelectBtn(m_BossHurtsBtn, false);
        SelectBtn(m_MineLootBtn, false);
        SelectBtn(m_MineCollectionBtn, false);
    }

    /// <summary>
    /// Entry point for opening a chosen board from outside. The handlers ignore their argument and
    /// return early on an unchanged type, so reopening the current type only resets the checkboxes.
    /// A type not handled here leaves every tab unchecked.
    /// </summary>
    public void OpenSpecifyLeaderboard(LeaderboardType type)
    {
        AllSelect();
        switch (type.Get())
        {
            case ELeaderboardType.ELeaderboardType_Level:
                SelectBtn(m_LevelRankBtn, true);
                LevelRankBtnDelegate(m_LevelRankBtn.gameObject);
                break;
            case ELeaderboardType.ELeaderboardType_Pvp:
                SelectBtn(m_PVPRankBtn, true);
                PVPRankBtnDelegate(null);
                break;
            case ELeaderboardType.ELeaderboardType_Gold:
                SelectBtn(m_GoldBuyRankBtn, true);
                GoldBuyRankDelegate(null);
                break;
            case ELeaderboardType.ELeaderboardType_Combat:
                SelectBtn(m_CombatRankBtn, true);
                CombatRankDelegate(null);
                break;
            case ELeaderboardType.ELeaderboardType_Guild:
                SelectBtn(m_GuildRankBtn, true);
                GuildRankDelegate(null);
                break;
            case ELeaderboardType.ELeaderboardType_Dedication:
                SelectBtn(m_GuildContrbuteBtn, true);
                GuildContrbuteDelegate(null);
                break;
            case ELeaderboardType.ELeaderboardType_BossDamage:
                SelectBtn(m_BossHurtsBtn, true);
                // Builds the boss buttons if Start has not already built them.
                RaidBossList(m_PlayerHurtsGrid.gameObject, m_BossHurtsList);
                PlayerHurtsDelegate(null);
                break;
            case ELeaderboardType.ELeaderboardType_Loot:
                SelectBtn(m_MineLootBtn, true);
                LootDelegate(null);
                break;
            case ELeaderboardType.ELeaderboardType_Collect:
                SelectBtn(m_MineCollectionBtn, true);
                CollectionDelegate(null);
                break;
        }
    }


    /// <summary>
    /// Opens the boss-damage tab, then checks every boss button whose name equals the CardName of
    /// bossId in RaidBossData and runs its click; all other buttons are unchecked.
    /// PlayerHurtsDelegate has already clicked the first button, so a match clicks a second time.
    /// </summary>
    public void OpenRiadBossLeaderboard(int bossId)
    {
        AllSelect();
        SelectBtn(m_BossHurtsBtn, true);
        RaidBossList(m_PlayerHurtsGrid.gameObject, m_BossHurtsList);
        PlayerHurtsDelegate(null);
        for (int i = 0; m_BossHurtsList.Count > i; i++)
        {
            NGUICheckbox box = m_BossHurtsList[i].gameObject.GetComponent<NGUICheckbox>();
            RaidBossData raidBossData = DataManager.Instance.RaidBossData[bossId];
            if (m_BossHurtsList[i].m_BossName == raidBossData.CardName)
            {
                box.isChecked = true;
                m_BossHurtsList[i].DefaultOnClick();
            }
            else
            {
                box.isChecked = false;
            }
        }

       
    }

    //------------------------------------- RPC---------------------------------------
    #region RankingData
    void OnLeaderboardInfoResult(LeaderboardType Type, LeaderboardBaseInfo Self, vecLeaderboardBaseInfo List)
    {
        // Reply to a list request. The wait indicator and empty state are updated first, then the
        // list is cached and drawn.
        PanelManagerCtrl.HideWait();
        if (List.Count == 0)
        {
            NGUITools.SetActive(m_NotList, true);
        }
        else
        {
            NGUITools.SetActive(m_NotList, false);
        }
        // Copied into a List so it can be sorted by ascending Rank; ranks 3,1,2 become 1,2,3.
        List<LeaderboardBaseInfo> list = new List<LeaderboardBaseInfo>();
        for (int i = 0; i < List.Count; i++)
        {
            list.Add(List[i]);
        }

        list.Sort((LeaderboardBaseInfo a, LeaderboardBaseInfo b) =>
        {
            return a.Rank.CompareTo(b.Rank);
        });

        // 如果是boss伤害排行，则服务器给过来的伤害数据就是总伤害数据，不需要其他处理了
        if (Type.Get() == ELeaderboardType.ELeaderboardType_BossDamage)
        {
            // Each row's Param is rewritten as p1 = its own value and p2 = the top row's p1. If
            // the top p1 is "900" and a row's p1 is "450", that row becomes
            // {"p1":"450","p2":"900"}. Row 0 is rewritten first with its own p1 kept, so later
            // rows still read the top value.
            for (int i = 0; i < list.Count; i++)
            {
                JSONObject jsonObj = JSONConvert.DeserializeObject(list[0].Param);
                JSONObject json = JSONConvert.DeserializeObject(list[i].Param);
                JSONObject j = new JSONObject();
                j.Add("p1", json["p1"].ToString());
                j.Add("p2", jsonObj["p1"].ToString());
                list[i].Param = j.ToString();
            }

            // The own entry gets the same p2, and it needs a p1 in its Param. With an empty list
            // this is skipped and its server Param stays as it was.
            if (list.Count > 0)
            {
                JSONObject jsonObject = JSONConvert.DeserializeObject(list[0].Param);
                JSONObject j1 = JSONConvert.DeserializeObject(Self.Param);
                JSONObject j2 = new JSONObject();
                j2.Add("p1", j1["p1"].ToString());
                j2.Add("p2", jsonObject["p1"].ToString());
                Self.Param = j2.ToString();
            }

            // Keyed by the current m_BossID, so the reply is filed under whichever boss is
            // selected when it arrives.
            if (!m_BossList.ContainsKey(m_BossID))
            {
                m_BossList.Add(m_BossID, list);
            }
            else
            {
                m_BossList[m_BossID] = list;
            }

            if (!m_SelfBossList.ContainsKey(m_BossID))
            {
                m_SelfBossList.Add(m_BossID, Self);
            }
            else
            {
                m_SelfBossList[m_BossID] = Self;
            }

        }
        else
        {
            // Other types are keyed by type id, and a new reply replaces any earlier list and own
            // entry.
            if (!m_LeaderboardList.ContainsKey(Type.Get()))
            {
                m_LeaderboardList.Add(Type.Get(), list);
            }
            else
            {
                m_LeaderboardList[Type.Get()] = list;
            }

            if (!m_SelfRankList.ContainsKey(Type.Get()))
            {
                m_SelfRankList.Add(Type.Get(), Self);
            }
            else
            {
                m_SelfRankList[Type.Get()] = Self;
            }
        }

        // The own row is drawn before the list, from the same data that was just cached.
        SetSelfInfo(Type.Get(), Self);
        InitRankList(Type.Get(), list);
    }

    void OnLeaderboardTipsInfoResult(long Pid, LeaderboardType Type, string GuildName, int PvpRank, SDefCardArrayInfo CardArray, string Param)
    {

        // Reply to a detail request made by OnClickItemDelegate. The server values are joined with
        // the clicked row's values into one detail record.
        PanelManagerCtrl.HideWait();
        Dictionary<long, LeaderboardPlayerInfo> dic = new Dictionary<long, LeaderboardPlayerInfo>();
        LeaderboardPlayerInfo info = new LeaderboardPlayerInfo();
        info.Pid = Pid;
        info.name = m_CurRankItem.GetInfo().Name;
        info.lv = m_CurRankItem.GetInfo().Level;
        info.GuildName = GuildName;
        info.Rank = m_CurRankItem.GetInfo().Rank;
        info.pvpRank = PvpRank;
        info.face = m_CurRankItem.GetInfo().Face;
        info.CardArray = CardArray;
        // p1 是公会贡献值 p2 是活跃值
        if (!string.IsNullOrEmpty(Param))
        {
            JSONObject json = JSONConvert.DeserializeObject(Param);
            // The array gets one slot per JSON key, so {"p1":..,"p2":..} gives two slots. Any
            // exception while filling is caught and logged with the JSON, and unfilled slots stay
            // null.
            info.General = new string[json.Count];
            try
            {
                if (json.ContainsKey("p1"))
                {
                    info.General[0] = json["p1"].ToString();
                }
                if (json.ContainsKey("p2"))
                {
                    info.General[1] = json["p2"].ToString();
                }
            }
            catch (System.Exception)
            {
                Debug.LogError("Error:" + json);
            }
            
        }


        // Checks the panel's m_CurType, not the reply's Type, and files boss details under
        // m_BossID.
        if (m_CurType.Get() == ELeaderboardType.ELeaderboardType_BossDamage)
        {
            if (!m_BossPlayerInfoDic.ContainsKey(m_BossID))
            {
                dic.Add(Pid, info);
                m_BossPlayerInfoDic.Add(m_BossID, dic);
            }
            else
            {
                // Dictionary.Add throws on a player id already present, so this depends on
                // OnClickItemDelegate requesting only when no cached entry exists.
                m_BossPlayerInfoDic[m_BossID].Add(Pid, info);
            }
        }
        else
        {
            // Non-boss details are keyed by the reply's Type, and an existing entry for the player
            // is replaced.
            if (!m_PlayerInfoDic.ContainsKey(Type.Get()))
            {
                dic.Add(Pid, info);
                m_PlayerInfoDic.Add(Type.Get(), dic);
            }
            else
            {
                if (m_PlayerInfoDic[Type.Get()].ContainsKey(Pid))
                {
                    m_PlayerInfoDic[Type.Get()][Pid] = info;
                }
                else
                {
                    m_PlayerInfoDic[Type.Get()].Add(Pid, info);
                }

            }

        }
        
        // Opens the dialog for the reply's Type, which ShowTips passes on as m_CurType.
        ShowTips(Type.Get(), info);
    }

   
    #endregion

    /// <summary>
    /// Creates one button under obj for each LeaderboardData entry, in the order the Values
    /// collection yields them, and does so only while list is empty. Setting radioButtonRoot to obj
    /// makes the buttons act as one radio group. Each button reports its id through OnClickRankBtn.
    /// </summary>
    void RaidBossList(GameObject obj, List<RankBtnItem> list)
    {
        if (list.Count > 0)
        {
            return;
        }

        foreach (LeaderboardData data in DataManager.Instance.LeaderboardData.Values)
        {
            GameObject child = NGUITools.AddChild(obj, m_RankBtnItemPrefab.gameObject);
            NGUITools.SetActive(child, true);
            RankBtnItem item = child.GetComponent<RankBtnItem>();
            item.Set(data.Name, data.ID);
            if (list.Count == 0)
            {
                // Only the first entry sets the default boss, because list is still empty at that
                // point.
                m_BossID = data.ID;
            }
            
            item.onClickRankBtn = OnClickRankBtn;
            list.Add(item);

            NGUICheckbox box = child.GetComponent<NGUICheckbox>();
            box.radioButtonRoot = obj.transform;
            
        }
    }

    void SetSelfInfo(int type, LeaderboardBaseInfo info)
    {
        m_SelfRankItem.Set(type, info);
    }

    /// <summary>
    /// Fills the current grid's pooled rows in order and hides the extra ones, then creates rows
    /// for entries beyond the pool. With 20 pooled rows and 25 entries, 20 are updated and 5
    /// created; with 12 entries, 12 are shown and 8 hidden.
    /// </summary>
    void InitRankList(int Type, List<LeaderboardBaseInfo> infoList)
    {
        if (infoList.Count == 0)
        {
            NGUITools.SetActive(m_NotList, true);
        }
        else
        {
            NGUITools.SetActive(m_NotList, false);
        }

        List<RankItem> itemList = GetRankItem();
        for (int i = 0; i < itemList.Count; i++)
        {
            if (i < infoList.Count)
            {
                NGUITools.SetActive(itemList[i].gameObject, true);
                itemList[i].Set(Type, infoList[i]);
            }
            else
            {
                NGUITools.SetActive(itemList[i].gameObject, false);
            }
        }

        for (int i = itemList.Count; i < infoList.Count; i++)
        {
            // New rows go under the current grid and route clicks to OnClickItemDelegate, while
            // pooled rows keep the delegate they already have.
            GameObject child = NGUITools.AddChild(m_CurGrid.gameObject, m_RankItemPrefab.gameObject);
            child.name = "item" + i;
            RankItem item = child.GetComponent<RankItem>();
            XUIButton btn = child.GetComponent<XUIButton>();
            btn.AddClickDelegate(OnClickItemDelegate);

            item.Set(Type, infoList[i]);

            itemList.Add(item);
            m_CurGrid.Reposition();
        }

        // The first draw sets the grid to a fixed local position, and every later draw resets the
        // scroll view.
        if (isMove)
        {
            m_DraggablePanel.ResetPosition();
        }
        else
        {
            m_Grid.gameObject.transform.localPosition = new Vector3(219, 235, 0);
        }
        isMove = true;
    }

    /// <summary>
    /// Shows cached details for the clicked row, or asks the server for them. Boss damage looks
    /// them up by m_BossID, and every other type by m_CurType.
    /// </summary>
    void OnClickItemDelegate(GameObject tObj)
    {
        RankItem item = tObj.GetComponent<RankItem>();
        m_CurRankItem = item;

        LeaderboardPlayerInfo info = null;
        if (m_CurType.Get() != ELeaderboardType.ELeaderboardType_BossDamage)
        {
            info = GetLeaderboardPlayerInfo(m_CurType, item.GetInfo().Id);
        }
        else
        {
            info = GetLeaderboardPlayerInfo(m_BossID, item.GetInfo().Id);
        }

		if (info == null)
		{
			PanelManagerCtrl.ShowWait();
            // The current boss id is sent as p1 for every type, not only for boss damage.
            JSONObject json = new JSONObject();
            json.Add("p1", m_BossID);
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolLeaderboard_SendRequest.Leaderboard_data_request(item.GetInfo().Id, m_CurType, json.ToString()));
		}
		else
		{
			ShowTips(m_CurType.Get(), info);
		}
    }

    /// <summary>
    /// Returns the pooled rows of the current grid after hiding the other grid's rows, so only one
    /// set is visible.
    /// </summary>
    List<RankItem> GetRankItem()
    {
        if (m_CurGrid == m_Grid)
        {
            for (int i = 0; i < m_ItemOtherList.Count; i++)
            {
                NGUITools.SetActive(m_ItemOtherList[i].gameObject, false);
            }
            m_CurGrid.Reposition();
            return m_ItemList;
        }
        else
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                NGUITools.SetActive(m_ItemList[i].gameObject, false);
            }

            m_CurGrid.Reposition();
            return m_ItemOtherList;
        }
    }

    /// <summary>
    /// Each lookup below returns null when nothing is cached; callers treat null as the signal to
    /// send a request.
    /// </summary>
    List<LeaderboardBaseInfo> GetLeaderboardList(LeaderboardType type)
    {
        if (m_LeaderboardList.ContainsKey(type.Get()))
        {
            return m_LeaderboardList[type.Get()];
        }
        
        return null;
    }

    List<LeaderboardBaseInfo> GetLeaderboardList(int bossId)
    {
        if (m_BossList.ContainsKey(bossId))
        {
            return m_BossList[bossId];
        }

        return null;
    }

    LeaderboardBaseInfo GetSelfRankInfo(LeaderboardType type)
    {
        if (m_SelfRankList.ContainsKey(type.Get()))
        {
            return m_SelfRankList[type.Get()];
        }

        return null;
    }

    LeaderboardBaseInfo GetSelfRankInfo(int bossId)
    {
        if (m_SelfBossList.ContainsKey(bossId))
        {
            return m_SelfBossList[bossId];
        }

        return null;
    }

    LeaderboardPlayerInfo GetLeaderboardPlayerInfo(LeaderboardType type, long pId)
    {
        if (m_PlayerInfoDic.ContainsKey(type.Get()))
        {
            if (m_PlayerInfoDic[type.Get()].ContainsKey(pId))
            {
                return m_PlayerInfoDic[type.Get()][pId];
            }
        }

        return null;
    }

    LeaderboardPlayerInfo GetLeaderboardPlayerInfo(int bossId, long pId)
    {
        if (m_BossPlayerInfoDic.ContainsKey(bossId))
        {
            if (m_BossPlayerInfoDic[bossId].ContainsKey(pId))
            {
                return m_BossPlayerInfoDic[bossId][pId];
            }
        }

        return null;
    }

    /// <summary>
    /// Sets a TweenPosition already on obj to move along x from fromX to toX in 0.2 seconds, then
    /// restarts it forward.
    /// </summary>
    void GridMove(GameObject obj, float fromX, float toX)
    {
        TweenPosition pos = obj.GetComponent<TweenPosition>();
        pos.from.x = fromX;
        pos.to.x = toX;
        pos.duration = 0.2f;
        pos.Reset();
        pos.Play(true);
    }

    /// <summary>
    /// Chooses the dialog by type: card tips for level, PVP, combat and boss damage; base tips for
    /// gold, dedication, loot and collect; guild tips for guild. It passes m_CurType rather than
    /// type, and an unlisted type opens nothing.
    /// </summary>
    void ShowTips(int type, LeaderboardPlayerInfo info)
    {
        switch (type)
        {
            // 玩家等级
            case ELeaderboardType.ELeaderboardType_Level:
                PanelManagerCtrl.ShowDialog("LeaderboardCardTips_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_LeaderboardCardTips>("LeaderboardCardTips_Dlg").Set(m_CurType.Get(), info);
                break;
            // 竞技场
            case ELeaderboardType.ELeaderboardType_Pvp:
                PanelManagerCtrl.ShowDialog("LeaderboardCardTips_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_LeaderboardCardTips>("LeaderboardCardTips_Dlg").Set(m_CurType.Get(), info);
                break;
            // 充值
            case ELeaderboardType.ELeaderboardType_Gold:
                PanelManagerCtrl.ShowDialog("LeaderboardBaseTips_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_LeaderboardBaseTips>("LeaderboardBaseTips_Dlg").Set(m_CurType.Get(), info);
                break;
            // 战斗力
            case ELeaderboardType.ELeaderboardType_Combat:
                PanelManagerCtrl.ShowDialog("LeaderboardCardTips_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_LeaderboardCardTips>("LeaderboardCardTips_Dlg").Set(m_CurType.Get(), info);
                break;
            // 公会
            case ELeaderboardType.ELeaderboardType_Guild:
                PanelManagerCtrl.ShowDialog("LeaderboardGuildTips_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_LeaderboardGuildTips>("LeaderboardGuildTips_Dlg").Set(m_CurType.Get(), info);
                break;
            // 公会贡献
            case ELeaderboardType.ELeaderboardType_Dedication:
                PanelManagerCtrl.ShowDialog("LeaderboardBaseTips_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_LeaderboardBaseTips>("LeaderboardBaseTips_Dlg").Set(m_CurType.Get(), info);
                break;
            // 世界Boss输出
            case ELeaderboardType.ELeaderboardType_BossDamage:
                PanelManagerCtrl.ShowDialog("LeaderboardCardTips_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_LeaderboardCardTips>("LeaderboardCardTips_Dlg").Set(m_CurType.Get(), info);
                break;
            // 掠夺最多
            case ELeaderboardType.ELeaderboardType_Loot:
                PanelManagerCtrl.ShowDialog("LeaderboardBaseTips_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_LeaderboardBaseTips>("LeaderboardBaseTips_Dlg").Set(m_CurType.Get(), info);
                break;
            // 保护最多
            case ELeaderboardType.ELeaderboardType_Collect:
                PanelManagerCtrl.ShowDialog("LeaderboardBaseTips_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_LeaderboardBaseTips>("LeaderboardBaseTips_Dlg").Set(m_CurType.Get(), info);
                break;
        }
    }

    /// <summary>
    /// Redraws from cache only when both the list and the own entry for m_CurType are cached;
    /// otherwise it sends a list request with an empty parameter. The reply comes back through
    /// OnLeaderboardInfoResult.
    /// </summary>
    void SendInfoListRequest()
    {
        List<LeaderboardBaseInfo> list = GetLeaderboardList(m_CurType);
        LeaderboardBaseInfo info = GetSelfRankInfo(m_CurType);
        if (list != null && info != null)
        {
            InitRankList(m_CurType.Get(), list);
            SetSelfInfo(m_CurType.Get(), info);
        }
        else
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolLeaderboard_SendRequest.Leaderboard_request(m_CurType, string.Empty));
        }
    }

    void LevelRankBtnDelegate(GameObject tObj)
    {
        // A click on the tab already shown is ignored. Otherwise the type is set, the list is
        // loaded, and ShowBtnList(3) hides the boss buttons.
        if (m_CurType.Get() == ELeaderboardType.ELeaderboardType_Level)
        {
            return;
        }

        m_CurType.Set(ELeaderboardType.ELeaderboardType_Level);
        SendInfoListRequest();
        ShowBtnList(3);
    }

    void PVPRankBtnDelegate(GameObject tObj)
    {
        // Same pattern as the level tab, for PVP.
        if (m_CurType.Get() == ELeaderboardType.ELeaderboardType_Pvp)
        {
            return;
        }

        m_CurType.Set(ELeaderboardType.ELeaderboardType_Pvp);
        SendInfoListRequest();
        ShowBtnList(3);
    }

    void CombatRankDelegate(GameObject tObj)
    {
        // Same pattern, for combat.
        if (m_CurType.Get() == ELeaderboardType.ELeaderboardType_Combat)
        {
            return;
        }

        m_CurType.Set(ELeaderboardType.ELeaderboardType_Combat);
        SendInfoListRequest();
        ShowBtnList(3);
    }

    void GoldBuyRankDelegate(GameObject tObj)
    {
        // Same pattern, for gold.
        if (m_CurType.Get() == ELeaderboardType.ELeaderboardType_Gold)
        {
            return;
        }

        m_CurType.Set(ELeaderboardType.ELeaderboardType_Gold);
        SendInfoListRequest();
        ShowBtnList(3);
    }

    void GuildRankDelegate(GameObject tObj)
    {
        // Same pattern, for guild.
        if (m_CurType.Get() == ELeaderboardType.ELeaderboardType_Guild)
        {
            return;
        }

        m_CurType.Set(ELeaderboardType.ELeaderboardType_Guild);
        SendInfoListRequest();
        ShowBtnList(3);
    }

    void GuildContrbuteDelegate(GameObject tObj)
    {
        // Same pattern, except that guild rows built by OnLeaderboardGuildResult are used when
        // present.
        if (m_CurType.Get() == ELeaderboardType.ELeaderboardType_Dedication)
        {
            return;
        }

        m_CurType.Set(ELeaderboardType.ELeaderboardType_Dedication);
        // m_GuildSelfData starts as a new object, so this check depends on whether the list is
        // empty.
        if (m_GuildDataList.Count > 0 && m_GuildSelfData != null)
        {
            InitRankList(m_CurType.Get(), m_GuildDataList);
            SetSelfInfo(m_CurType.Get(), m_GuildSelfData);
        }
        else
        {
            SendInfoListRequest();
        }
        ShowBtnList(3);
    }

    /// <summary>
    /// Builds the guild contribution board locally. It takes the first 30 members in received
    /// order, sorts them with CardSort and gives out ranks 1, 2, 3 in that order. Player details
    /// are cached alongside, so clicking these rows never sends a request.
    /// </summary>
    void OnLeaderboardGuildResult(vecLeaderboardGuildMember list)
    {
        if (list.Count == 0)
        {
            NGUITools.SetActive(m_NotList, true);
        }
        else
        {
            NGUITools.SetActive(m_NotList, false);
        }


		List<LeaderboardGuildMember> sortList = new List<LeaderboardGuildMember>();
		int count = 0;
		foreach ( LeaderboardGuildMember item in list )
		{
			if( count < 30 )
			{
				sortList.Add( item );
				count++;
			}
		}

        sortList.Sort(CardSort);

        Dictionary<long, LeaderboardPlayerInfo> dic = new Dictionary<long, LeaderboardPlayerInfo>();
        for (int i = 0; i < sortList.Count; i++)
        {
            LeaderboardBaseInfo info = new LeaderboardBaseInfo();
            info.Rank = i + 1;
            info.Id = sortList[i].Id;
            info.Name = sortList[i].Name;
            info.Level = sortList[i].Level;
            info.Face = sortList[i].Face;
            JSONObject json = new JSONObject();
            // The total contribution goes into Param as p1, the same key the server-ranked boards
            // use.
            json.Add("p1", sortList[i].TotalDedicate);
            info.Param = json.ToString();
            m_GuildDataList.Add(info);
            // The own row is found by matching the member name to the local nickname.
            if (info.Name == PlayerInfomation.Instance.NickName)
            {
                m_GuildSelfData = info;
            }

            LeaderboardPlayerInfo playInfo = new LeaderboardPlayerInfo();
            playInfo.Rank = i + 1;
            playInfo.Pid = sortList[i].Id;
            playInfo.name = sortList[i].Name;
            playInfo.lv = sortList[i].Level;
            playInfo.face = sortList[i].Face;
            playInfo.GuildJob = sortList[i].Job;
            // Every member gets the local player's clan name, and General holds total contribution
            // and today's activity.
            playInfo.GuildName = PlayerInfomation.Instance.Clan.ClanName;
            playInfo.General = new string[2];
            playInfo.General[0] = sortList[i].TotalDedicate.ToString();
            playInfo.General[1] = sortList[i].TodayLiveness.ToString();
            dic.Add(info.Id, playInfo);
        }

        // Replaces any earlier contribution details with this batch.
        if (m_PlayerInfoDic.ContainsKey(ELeaderboardType.ELeaderboardType_Dedication))
        {
            m_PlayerInfoDic[ELeaderboardType.ELeaderboardType_Dedication] = dic;
        }
        else
        {
            m_PlayerInfoDic.Add(ELeaderboardType.ELeaderboardType_Dedication, dic);
        }


        // Drawn with m_CurType, whichever tab is current when the reply arrives.
        InitRankList(m_CurType.Get(), m_GuildDataList);
        SetSelfInfo(m_CurType.Get(), m_GuildSelfData);
    }

    void InitGuildData()
    {
        
    }

    /// <summary>
    /// Orders by TotalDedicate, highest first, then by Level, highest first. For example (500,
    /// lv10) sorts before (300, lv40), and between (500, lv10) and (500, lv20) the lv20 member
    /// comes first.
    /// </summary>
    int CardSort(LeaderboardGuildMember _A, LeaderboardGuildMember _B)
    {
		if (_A.TotalDedicate < _B.TotalDedicate)
		{
			return 1;
		}
		else if (_A.TotalDedicate > _B.TotalDedicate)
		{
			return -1;
		}
        else if (_A.Level < _B.Level)
        {
            return 1;
        }
        else if (_A.Level > _B.Level)
        {
            return -1;
        }
		return 0;
    }

    /// <summary>
    /// Selects the boss-damage tab. It shows the boss buttons, leaves them visible through
    /// ShowBtnList(2), and checks and clicks the first one.
    /// </summary>
    void PlayerHurtsDelegate(GameObject tObj)
    {
        if (m_CurType.Get() == ELeaderboardType.ELeaderboardType_BossDamage)
        {
            return;
        }

        m_CurType.Set(ELeaderboardType.ELeaderboardType_BossDamage);

        NGUITools.SetActive(m_PlayerHurtsGrid.gameObject, true);
        m_PlayerHurtsGrid.Reposition();
        ShowBtnList(2);

        DefaultClick(m_BossHurtsList);
        StartCoroutine(ContentReposition());
    }

    /// <summary>
    /// Waits two frames before repositioning the button table that holds the newly shown boss grid.
    /// </summary>
    IEnumerator ContentReposition()
    {
        yield return null;
        yield return null;
        m_BtnTable.Reposition();
    }

    /// <summary>
    /// Acts only on the first button, and does nothing for an empty list.
    /// </summary>
    void DefaultClick(List<RankBtnItem> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            NGUICheckbox box = list[i].GetComponent<NGUICheckbox>();
            if (i == 0)
            {
                list[i].DefaultOnClick();
                box.isChecked = true;
                return;
            }
        }
    }

    void GuildHurtsDelegate(GameObject tObj)
    {
    }

    /// <summary>
    /// Same pattern as the level tab, for loot.
    /// </summary>
    void LootDelegate(GameObject tObj)
    {
        if (m_CurType.Get() == ELeaderboardType.ELeaderboardType_Loot)
        {
            return;
        }

        m_CurType.Set(ELeaderboardType.ELeaderboardType_Loot);
        SendInfoListRequest();
        ShowBtnList(3);
    }

    /// <summary>
    /// Same pattern, for collect.
    /// </summary>
    void CollectionDelegate(GameObject tObj)
    {
        if (m_CurType.Get() == ELeaderboardType.ELeaderboardType_Collect)
        {
            return;
        }

        m_CurType.Set(ELeaderboardType.ELeaderboardType_Collect);
        SendInfoListRequest();
        ShowBtnList(3);
    }

    /// <summary>
    /// Handler for the boss buttons. m_BossID is set before any request, so the reply is filed
    /// under this boss. Cached data is redrawn; otherwise a request is sent with the boss id as p1.
    /// </summary>
    void OnClickRankBtn(int id)
    {
        m_BossID = id;
        List<LeaderboardBaseInfo> list = GetLeaderboardList(id);
        LeaderboardBaseInfo info = GetSelfRankInfo(id);
        if (list == null)
        {
            PanelManagerCtrl.ShowWait();
            JSONObject json = new JSONObject();
            json.Add("p1", id);
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolLeaderboard_SendRequest.Leaderboard_request(m_CurType, json.ToString()));
        }
        else
        {
            InitRankList(m_CurType.Get(), list);
            SetSelfInfo(m_CurType.Get(), info);
        }
        
    }

   
    /// <summary>
    /// Values 1 and 3 hide the boss buttons, and 2 leaves them as they are. Every value repositions
    /// the button table.
    /// </summary>
    void ShowBtnList(int type)
    {
        switch (type)
        {
            case 1:
                // 伤害排行榜
                NGUITools.SetActive(m_PlayerHurtsGrid.gameObject, false);
                break;
            case 2:
                break;
            case 3:
                // 其他排行榜
                NGUITools.SetActive(m_PlayerHurtsGrid.gameObject, false);
                break;
        }

        m_BtnTable.Reposition();
    }

    /// <summary>
    /// Leaves the panel through PanelManagerCtrl.MoveBack.
    /// </summary>
    void CloseBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.MoveBack();
    }

}
