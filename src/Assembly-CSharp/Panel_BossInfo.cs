/*
 * Drives the boss info screen. Start subscribes to boss, leaderboard, gold and drop-reward events
 * and to back input, sets the attack type to normal, wires the buttons, shows the double-attack
 * cost and sends a boss-list request behind a wait indicator. The boss reply hides the wait,
 * stores the boss, enables or disables the engage buttons by whether the boss has started, and
 * requests that boss's leaderboard, whose reply fills in rank and damage. Each engage button
 * records an attack type and opens the team dialog, and the deck chosen there is sent with the
 * stored boss and attack type.
 */
using UnityEngine;
using System.Collections.Generic;


public class Panel_BossInfo : MonoBehaviour {

    [SerializeField]
    private XUIButton m_backBtn;
    [SerializeField]
    private BossInfoItem m_BossInfoItem;
    [SerializeField]
    private XUIButton m_RankButton;
    [SerializeField]
    private XUIButton m_EngageBtn1;
    [SerializeField]
    private XUIButton m_EngageBtn2;
    [SerializeField]
    private NGUILabel m_EngageLabel2;
    [SerializeField]
    private XUIButton m_Rule;
    [SerializeField]
    private List<GameObject> m_NoRecordObjList;
    [SerializeField]
    private List<GameObject> m_HaveRecordObjList;
    [SerializeField]
    private NGUILabel m_MyRank;
    [SerializeField]
    private NGUILabel m_Dps;
    [SerializeField]
    private List<GameObject> m_NoBossObjList;


    /// <summary>
    /// When a listener is attached, back actions call it instead of PanelManagerCtrl.MoveBack.
    /// </summary>
    public delegate void OnBackDelegate();
    public event OnBackDelegate onBackDelegate;

    bool IsComingIn = false;

    /// <summary>
    /// The boss from the last server reply; the engage request, the rank button and the leaderboard
    /// request all read it.
    /// </summary>
    SBossInfo m_BossInfo;

    /// <summary>
    /// Created as NORMAL in Init, then set to 1 or 2 by the engage buttons before the team dialog
    /// opens.
    /// </summary>
    EBossAttackType m_eBossAttackType;

    void Start () 
    {
        if (Panel_Top.Instance != null)
        {
            Panel_Top.Instance.OnNewPanelShowBgInit();
        }

        // RemoveMenuObject undoes these subscriptions in OnDestroy.
        AddMenuObject();

        Init();
    }

    void OnDestroy()
    {
        RemoveMenuObject();
    }

    private void AddMenuObject()
    {
        MenuObject.Instance.onGetWorldBoss += onGetWorldBoss;
        MenuObject.Instance.onGetBossLeaderboard += onLeaderBoard;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        MenuObject.Instance.onUpdateRaidBossDropId += OnUpdateRaidBossDropId;
        
        InputManager.Instance.Register(PopBackDelegate);
    
    }

    private void RemoveMenuObject()
    {
        MenuObject.Instance.onGetWorldBoss -= onGetWorldBoss;
        MenuObject.Instance.onGetBossLeaderboard -= onLeaderBoard;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
        MenuObject.Instance.onUpdateRaidBossDropId -= OnUpdateRaidBossDropId;

        InputManager.Instance.UnRegister(PopBackDelegate);
    }

    private void Init()
    {
        m_eBossAttackType = new EBossAttackType(EBossAttackType.Type.NORMAL);

        InitDelegate();

        InitCost();

        RequestRaidBossData();
    }

    private void InitDelegate()
    {
        m_EngageBtn1.AddClickDelegate(EngageDelegate1);
        m_EngageBtn2.AddClickDelegate(EngageDelegate2);
        m_RankButton.AddClickDelegate(RankDelegate);
        m_backBtn.AddClickDelegate(BackDelegate);
    }

    private void RequestRaidBossData()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetBossList());

        PanelManagerCtrl.ShowWait();
    }

    private void InitCost()
    {
        // The cost value from GameEnum.DoubelEngageCost is formatted into the localized label.
        m_EngageLabel2.text = string.Format(StringLoc.Loc("UI_EngageDam2"), GameEnum.DoubelEngageCost);
    }

    private void InitInfoRank(int _rank,int bossAttackHP)
    {
        m_MyRank.text = string.Format(StringLoc.Loc("tMyrank"), _rank);
        m_Dps.text = string.Format(StringLoc.Loc("UI_Damage"), bossAttackHP);

        // A rank of 0 counts as having no record, which shows the no-record objects and hides the
        // record objects; any other rank does the reverse.
        bool _FlagRecord = _rank != 0;

        InitInfoShowRecord(_FlagRecord);
    }

    private void InitInfoStartBtn(bool _Flag)
    {
        m_EngageBtn1.isEnabled = _Flag;
        m_EngageBtn2.isEnabled = _Flag;
    }

    private void InitInfoShowRecord(bool _Flag)
    {
        for (int i = 0; i < m_NoRecordObjList.Count; i++)
        {
            m_NoRecordObjList[i].gameObject.SetActive(!_Flag);
        }

        for (int i = 0; i < m_HaveRecordObjList.Count; i++)
        {
            m_HaveRecordObjList[i].gameObject.SetActive(_Flag);
        }
    }

    /// <summary>
    /// One flag drives the no-boss objects and both engage buttons. It runs after Set's
    /// InitInfoStartBtn(true), so it decides the final button state.
    /// </summary>
    private void ResetBossShow(bool _Flag)
    {
        for (int i = 0; i < m_NoBossObjList.Count; i++)
        {
            m_NoBossObjList[i].SetActive(_Flag);
        }

        m_EngageBtn2.isEnabled = _Flag;
        m_EngageBtn1.isEnabled = _Flag;
    }

    private void SelectCard()
    {
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");

        Panel_TeamCardSet panel = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        // The dialog starts with an empty deck, and the deck confirmed there comes back through
        // onButtondelegate into OnAddTeamToMine.
        panel.Set(new DeckInfo()); 

        panel.onButtondelegate += OnAddTeamToMine;
    }

    private void OnAddTeamToMine(DeckInfo pDeckInfo)
    {
        RequestTool.Request_Boss_KillBoss(pDeckInfo, m_BossInfo, m_eBossAttackType);
    }

    private void OnPopUp()
    {
        PlayerInfoDataTool.VIP_Check(new CVIPType(CVIPType.Type.BOSS), new Dictionary<string, int>());
    }

    private void ClickStartDelegate(UnityEngine.GameObject obj)
    {
        SelectCard();
    }

    private void EngageDelegate1(UnityEngine.GameObject fObject)
    {
        SelectEngageDelegate(1, fObject);
    }

    private void EngageDelegate2(UnityEngine.GameObject fObject)
    {
        SelectEngageDelegate(2, fObject);
    }

    private void SelectEngageDelegate(int _type,UnityEngine.GameObject _Obj)
    {
        // With no boss attempts left, the VIP check popup runs instead, and the attack type stays
        // as it was.
        if (PlayerInfomation.Instance.BossLeftNum <= 0)
        {
            OnPopUp();

            return;
        }

        // Example: the second engage button passes 2, and the later kill request carries that
        // attack type.
        m_eBossAttackType.Set(_type);

        ClickStartDelegate(_Obj);
    }

    private void BackDelegate(UnityEngine.GameObject tObj)
    {
        PopBackDelegate();
    }

    private void PopBackDelegate()
    {
        if (onBackDelegate != null)
        {
            onBackDelegate();
        }
        else
        {
            PanelManagerCtrl.MoveBack();
        }
    }

    private void RankDelegate(UnityEngine.GameObject tObj)
    {
        PanelManagerCtrl.BringIn("LeaderBoard_Panel", SwitchType.None);

        // A dbID of 0 opens the general boss-damage leaderboard; any other value opens the raid
        // boss board for the stored bossID.
        if (m_BossInfo.dbID == 0)
        {
            PanelManagerCtrl.GetPanelComponent<Panel_LeaderBoard>("LeaderBoard_Panel").OpenSpecifyLeaderboard(new LeaderboardType(LeaderboardType.Type.BOSSDAMAGE));
        }
        else
        {
            PanelManagerCtrl.GetPanelComponent<Panel_LeaderBoard>("LeaderBoard_Panel").OpenRiadBossLeaderboard(m_BossInfo.bossID);
        }

        
    }

    private void Set(SBossInfo bossInfo)
    {
        m_BossInfo = bossInfo;

        m_BossInfoItem.Set(bossInfo);

        InitInfoStartBtn(true);
    }

    private void OnUpdateRaidBossDropId()
    {
        m_BossInfoItem.UpdateDropReward();
    }

    private void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }

    private void onLeaderBoard(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard, int rank,int bossAttackHP)
    {
        InitInfoRank(rank, bossAttackHP);
    }

    private void onGetWorldBoss(SBossInfo info)
    {
        PanelManagerCtrl.HideWait();

        Set(info);


        // Whether the boss has started decides both the no-boss objects and the engage buttons.
        bool _Flag = m_BossInfoItem.IsStartBoss();
        ResetBossShow(_Flag);


        // Asks for the world-boss leaderboard of this boss's dbID; onLeaderBoard handles the
        // reply.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBossLeaderboard(new ELeaderboardType(ELeaderboardType.Type.WORLD_BOSS), m_BossInfo.dbID, 1, 3));
    }
}
