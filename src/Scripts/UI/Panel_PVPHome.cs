/*
 * PvP home panel. Start subscribes to the MenuObject events, requests opponents behind a wait
 * indicator, and runs Init. Init binds the buttons, fills rank, rewards and remaining attempts,
 * and requests the rank. Server replies arrive through those events. Opponents fill the item
 * slots, and attempt updates switch the change button between requesting opponents and showing the
 * VIP popup. A created room opens the team dialog, whose confirm sends the attack cards and
 * StartPvPGame. Update refreshes the cooldown text each frame. OnDestroy removes every
 * subscription and sends QuitPvPGame if a room was created but no start result arrived.
 */
using UnityEngine;

public class Panel_PVPHome : MonoBehaviour {
	
	[SerializeField]
    private XUIButton m_Auto;

    [SerializeField]
    private NumItem m_NumItem;

    [SerializeField]
    private NGUILabel m_PVPHourNum;

    [SerializeField]
    private NGUILabel m_PVPRewardNum;

    [SerializeField]
    private XUIButton m_ReceiveBtn;

    [SerializeField]
    private XUIButton m_HistoryBtn;

    [SerializeField]
    private XUIButton m_RankingBtn;

	[SerializeField]
	private NGUILabel m_RemainingLabel;
	
	[SerializeField]
	private NGUILabel m_CooldownLabel;
	
	[SerializeField]
	private GameObject m_CoolDownObj;
	
	[SerializeField]
    private PVPTeamItem m_PVPTeamItem;

    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private System.Collections.Generic.List<OpponentItem> m_OpponentItemList;

    [SerializeField]
    private XUIButton m_ChangeOpponent;
	
	[SerializeField]
	private NGUILabel m_BtnLabel;
	
	/// <summary>
	/// 0 means the change button requests new opponents; 1 means it shows the VIP popup instead.
	/// Set by UpdateAddBtnDelegate from pvpLeftNum.
	/// </summary>
	private int m_BtnState;
	
	/// <summary>
	/// Time of the last accepted change-opponent click; CanClick rejects clicks within DurationTime
	/// seconds of it.
	/// </summary>
	private float RealShowTime = 0f;
	
	public float DurationTime = 2f;
	
	
	/// <summary>
	/// m_Start is set by the start result and m_CreatePVPRoom by room creation; OnDestroy uses the
	/// pair to decide whether to quit the game.
	/// </summary>
	private bool m_Start = false;
	private bool m_CreatePVPRoom = false;
	
    // Use this for initialization
    void Start()
    {
        // Panel_Top may not exist, hence the null check.
        if (Panel_Top.Instance != null)
        {
            Panel_Top.Instance.OnNewPanelShowBgInit();
        }

        MenuObject.Instance.onRequestPvPRankResult += InitPvPInfo;
        MenuObject.Instance.onCreatePVPRoom += OnCreatePVPRoom;
        MenuObject.Instance.onFindOpponent += OnFindOpponent;
		MenuObject.Instance.OnUpdatePvpLeftNum += InitPvPLeftNum;
		MenuObject.Instance.onSkipPvPCooldown += OnSkipPvPCooldown;
		MenuObject.Instance.onPVPShowPopUp += ShowPopUps;
		MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
		MenuObject.Instance.onStartPvPGameResult += OnStartPvPGameResult;
		
        m_BackBtn.AddClickDelegate(BackBtnDelegate);

        InputManager.Instance.Register(IBackBtnDelegate);
		
		MenuObject.Instance.OnSearchPvPTimeLimit += OnSearchPvPTimeLimit;
		
        // The opponent request goes out before Init; its reply is handled by OnFindOpponent.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPvPOpponent());
		PanelManagerCtrl.ShowWait();
		
        Init();
    }
	
    void OnDestroy()
    {
        MenuObject.Instance.onRequestPvPRankResult -= InitPvPInfo;
        MenuObject.Instance.onCreatePVPRoom -= OnCreatePVPRoom;
        MenuObject.Instance.onFindOpponent -= OnFindOpponent;
		MenuObject.Instance.OnUpdatePvpLeftNum -= InitPvPLeftNum;
		MenuObject.Instance.onSkipPvPCooldown -= OnSkipPvPCooldown;
		MenuObject.Instance.onPVPShowPopUp -= ShowPopUps;
		MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
		MenuObject.Instance.OnSearchPvPTimeLimit -= OnSearchPvPTimeLimit;
		MenuObject.Instance.onStartPvPGameResult -= OnStartPvPGameResult;
        // Quits only a room that was created but never reported started, so leaving the panel
        // mid-setup releases the room.
        if(!m_Start && m_CreatePVPRoom)
		{
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.QuitPvPGame());
		}
        InputManager.Instance.UnRegister(IBackBtnDelegate);
    }
	

    void Init()
    {
        m_Auto.AddClickDelegate(AutoDelegate);

        m_HistoryBtn.AddClickDelegate(HistoryBtnDelegate);
        m_RankingBtn.AddClickDelegate(RankingBtnDelegate);
        m_ReceiveBtn.AddClickDelegate(ReceiveBtnDelegate);
		m_ChangeOpponent.AddClickDelegate(ChangeOpponentDelegate);
		m_BtnLabel.text = StringLoc.Loc("UI_Change");

        InitPvPInfo();
		InitPvPLeftNum();

        RequestPvPRank();
    }

    void IBackBtnDelegate()
    {
        PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
    }

    void BackBtnDelegate(GameObject tObj)
    {
        IBackBtnDelegate();
    }

    void RequestPvPRank()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPvPRank());
    }
	
	void Update()
	{
		UpdateCoolDown();
	}

    void OnFindOpponent()
    {
        // All slots are hidden first, so slots beyond the number of opponents stay hidden.
        for (int i = 0; i < m_OpponentItemList.Count; i++)
        {
            NGUITools.SetActive(m_OpponentItemList[i].gameObject, false);
        }
        int count = 0;
        foreach (System.Collections.Generic.KeyValuePair<int, PlayerInfo> pInfo in PlayerInfomation.Instance.PvPOpponentInfos)
        {
            PlayerInfo m_Info = pInfo.Value;
            // Shows at most as many opponents as there are slots, in dictionary enumeration order;
            // extra opponents are ignored.
            if (count >= m_OpponentItemList.Count) break;
            m_OpponentItemList[count].GetComponent<OpponentItem>().Set(m_Info);
            NGUITools.SetActive(m_OpponentItemList[count].gameObject, true);
            // Names are 8-digit zero-padded 99999999 - rank, e.g. rank 1 gives "99999998" and rank
            // 250 gives "99999749", so name order is the reverse of rank order.
            m_OpponentItemList[count].name = string.Format("{0:00000000}", 99999999 - m_Info.PVPRank);
            count += 1;
        }
    }
	
    void onlinktoCardArray()
    {
        InitPvPInfo();
    }
	
    void InitPvPInfo()
    {
        m_NumItem.Set(PlayerInfomation.Instance.PVPRank);

        m_PVPRewardNum.text = string.Format(StringLoc.Loc("tPVPRewardNumr"),PlayerInfoDataTool.GetSmallIcon(new SmallIconType(3)), PlayerInfomation.Instance.PVPRewardNum);
        m_PVPHourNum.text = string.Format(StringLoc.Loc("tPVPRewardHour"),PlayerInfoDataTool.GetSmallIcon(new SmallIconType(3)), PlayerInfomation.Instance.PVPrewardHour);
    }
	
	void InitPvPLeftNum()
	{
		// Both branches pass the same arguments; only the localized format differs when no
		// attempts remain.
		if(PlayerInfomation.Instance.pvpLeftNum > 0)
        {
            m_RemainingLabel.text = string.Format(StringLoc.Loc("tPvPLeftNum01"), PlayerInfomation.Instance.pvpLeftNum, GameEnum.PVPAttackNum);
        }
        else
        {
			 m_RemainingLabel.text = string.Format(StringLoc.Loc("tPvPLeftNum02"), PlayerInfomation.Instance.pvpLeftNum,GameEnum.PVPAttackNum);
        }
		
		// Keeps the change button's mode in step with every attempt update.
		UpdateAddBtnDelegate();
	}
	
	void OnSkipPvPCooldown()
	{
        PanelManagerCtrl.ShowWait();
        // After a cooldown skip, the game is created directly.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreatePvPGame());
	}

    void UpdateAddBtnDelegate()
	{
		if(PlayerInfomation.Instance.pvpLeftNum > 0)
		{
            m_BtnState = 0;
            m_BtnLabel.text = StringLoc.Loc("UI_Change");
		}
		else
		{
            m_BtnState = 1;
            m_BtnLabel.text = StringLoc.Loc("UI_Add");
		}
	}
	
	void UpdateCoolDown()
	{
		if(m_CooldownLabel != null)
        {
		    System.TimeSpan timeLeft = SyncTime.GetLeftTime(PlayerInfomation.Instance.PvpNextTime);
		    // When the time left is zero or negative, the cooldown object hides and the label
		    // shows 0 and 0. Otherwise minutes come from TotalMinutes, so 1 h 15 min 30 s shows 75
		    // and 30.
		    if (timeLeft.TotalMilliseconds <= 0)
            {
                m_CoolDownObj.SetActive(false);
				m_CooldownLabel.text = string.Format(StringLoc.Loc("tLeftTime02"), 0, 0);
            }
            else
            {
                m_CoolDownObj.SetActive(true);
		        m_CooldownLabel.text = string.Format(StringLoc.Loc("tLeftTime02"), (int)timeLeft.TotalMinutes, timeLeft.Seconds);
            }
        }
	}
	
	void HistoryBtnDelegate(GameObject tObj)
	{
        PanelManagerCtrl.ShowDialog("BattleHistory_Dlg");
	}
	
	void AutoDelegate(GameObject tObj)
	{
		int SrcBagID = GameEnum.BAG_CARD;
        int DestBagID = (int)BagType.teamDeck;
        vectorInt tVector = new vectorInt();
        vectorInt tIndexVector = new vectorInt();

        // Picks the TeamMaxNum strongest battle-ready cards by Power, then re-sorts them by
        // CardSortAttackRange for slot order.
        System.Collections.Generic.List<CardInfo> tCardList = CardTool.CanBattleCards();
        tCardList.Sort((CardInfo a, CardInfo b) => { return b.Power.CompareTo(a.Power); });
        System.Collections.Generic.List<CardInfo> tBattleList = new System.Collections.Generic.List<CardInfo>();
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            if (i < tCardList.Count)
            {
                tBattleList.Add(tCardList[i]);
            }
        }
        tBattleList.Sort(CardTool.CardSortAttackRange);
        // Every team slot gets an index, and empty slots get -1. For example, TeamMaxNum 5 with 3
        // cards gives slots [s1,s2,s3,-1,-1] and indices [0,1,2,3,4].
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            int num = i;
            tIndexVector.Add(num);/*必须*/
            if (i < tBattleList.Count)
            {
                CardInfo mCard = tBattleList[i];
                tVector.Add(mCard.BagSlot);
            }
            else
            {
                tVector.Add(-1/*清空格子*/);
            }
        }
        // The destination bag id is stored under this key before the request is sent.
        TempData.GlobalDatas.AddData("linktoCardArray_DstbagID", DestBagID);
		PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.linktoCardArray((uint)SrcBagID, tVector, (byte)DestBagID, tIndexVector, 0/*任意值*/));
	}
	
	void RankingBtnDelegate(GameObject tObj)
	{
		PanelManagerCtrl.BringIn("LeaderBoard_Panel", SwitchType.None);
		// The leaderboard panel is brought in first, then its component is fetched and opened on
		// the PvP board.
		PanelManagerCtrl.GetPanelComponent<Panel_LeaderBoard>("LeaderBoard_Panel").OpenSpecifyLeaderboard(new LeaderboardType((int)ENUM_BOARD_TYPE.BOARD_TYPE_PVP));		
	}
	
	/// <summary>
	/// Hides by moving the panel far down instead of deactivating it, so the object stays active
	/// and Update keeps running.
	/// </summary>
	public void ShowPanel(bool flag)
	{
		if(flag)
		{
			this.transform.localPosition = new Vector3(0,0,0);
		}
		else
		{
			this.transform.localPosition = new Vector3(0,-6000,0);
		}
	}
	
	void ReceiveBtnDelegate(GameObject tObj)
	{
		PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetPvpRankRward());
	}
	
	void ShowPopUps()
	{
		PlayerInfoDataTool.VIP_Check(new CVIPType((int)VIPType.PlayPvpNumber), new System.Collections.Generic.Dictionary<string,int>());
	}
	
	void AddArenaBattleNum(PopupEndResult Result)
    {
        if (Result == PopupEndResult.ok)
        {
		    PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyPvpNum(0));
        }
	}
	
	void OnSearchPvPTimeLimit()
	{
		string m_Str = string.Format(StringLoc.Loc("tResetCD"),GameEnum.PVPResetCoolDownGold);
		
		// Shows a confirm with the gold cost; ResetCD sends the skip request only when the result
		// is ok.
		PanelManagerCtrl.ShowConfirm(m_Str, ResetCD);
	}
	
	void ResetCD(PopupEndResult Result)
	{
		if(Result == PopupEndResult.ok)
        {
		    PanelManagerCtrl.ShowWait();
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SkipPvPCooldownRequest());
        }
	}
	
	void ChangeOpponentDelegate(GameObject tObj)
	{
		// A throttled click shows a popup and does not restart the timer.
		if(!CanClick())
		{
			PanelManagerCtrl.ShowPopup(StringLoc.Loc("oftenRequestLeader"), null);
			return;
		}
		
		// Any accepted click restarts the throttle, in either button state.
		RealShowTime = Time.realtimeSinceStartup;
		if(m_BtnState == 0)
		{
			PanelManagerCtrl.ShowWait();
		   CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPvPOpponent());
		}
		else if(m_BtnState == 1)
		{
			ShowPopUps();
		}
	}
	
    bool CanClick()
    {
        if (Time.realtimeSinceStartup - RealShowTime> DurationTime)
        {
            return true;
        }
        return false;
    }
	
	void OnCreatePVPRoom()
	{
		// Marks the room as created before the team dialog opens; this arms the quit request in
		// OnDestroy.
		m_CreatePVPRoom = true;
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet tDlg = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        // The dialog starts from the locally saved PvP team, and its confirm calls SwapTeamCard.
        tDlg.Set(LocalSaveInfoTool.GetTeamBattle(new CBattleTeam((int)CBattleTeam.Type.Pvp)));
        tDlg.onButtondelegate += SwapTeamCard;
	}

    void SwapTeamCard(DeckInfo pDeckInfo)
    {
        PanelManagerCtrl.ShowWait();
        vectorPvPAttackCard pCard = new vectorPvPAttackCard();
        vectorSPvPFriendCard fCard = new vectorSPvPFriendCard();
        // Only occupied deck slots are sent, so pCard can hold fewer than TeamMaxNum cards; the
        // friend-card vector is sent empty.
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            if (pDeckInfo.GetCard(i) != null)
            {
                SPvPAttackCard tCard = new SPvPAttackCard();
                tCard.bagID = (byte)GameEnum.BAG_CARD;
		        tCard.slot = (uint)pDeckInfo.GetCard(i).BagSlot;
                pCard.Add(tCard);
            }
        }
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetPvPAttackCard(false, pCard, fCard));//开始持久化存储到服务器
		// The start request targets the opponent name stored as selected in PlayerInfomation.
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.StartPvPGame(PlayerInfomation.Instance.SelectOpponentName));
        //优先设置存储与服务器、然后保存到本地
        LocalSaveInfoTool.SaveTeamBattle(pDeckInfo, new CBattleTeam((int)CBattleTeam.Type.Pvp));
    }
	
	void OnStartPvPGameResult()
	{
		// Once set, OnDestroy no longer sends QuitPvPGame.
		m_Start = true;
	}
	
	void OnNoEnoughGold()
	{
		PlayerInfoDataTool.OnNoEnoughGold();
	}
}
