/*
 * Drives the mine screen: a horizontally paged strip with one MineItem per mine the player holds,
 * followed by one trailing search page. Start builds the pages from
 * PlayerInfomation.Instance.MineinfoSimpleVec and subscribes to MenuObject server events. Those
 * events add, refresh or remove pages, and each change runs CheckBtn, which sets the arrow buttons
 * and calls ShowBtn to pick the action buttons for the page in view. Button handlers send
 * game-protocol requests for searching, occupying, collecting, quitting and attacking. The attack
 * flow is a chain of calls: the opponent reply is cached in PlayerInfoDataTool.OpponentInfo, then
 * the card-tips dialog opens, then the team dialog, and finally the PvP start request is sent.
 */
using UnityEngine;
using System.Collections.Generic;
public class Panel_Mine : MonoBehaviour {

    #region Variable
    [SerializeField]
    private DeckItem_Mine   m_DeckMine;

    [SerializeField]
    private XUIButton       m_RecordBtn;//战斗记录
    [SerializeField]
    private XUIButton       m_ApplyBtn;//申请
    [SerializeField]
    private XUIButton       m_RuleBtn;//规则
    [SerializeField]
    private XUIButton       m_OccupyBtn;//占领
    [SerializeField]
    private XUIButton       m_MiningBtn;//默认占领
    [SerializeField]
    private XUIButton       m_SearchBtn;//搜索
    [SerializeField]
    private XUIButton       m_ReciveBtn;//领取
    [SerializeField]
    private XUIButton       m_PublicReceiveBtn;//公共矿領取
    [SerializeField]
    private XUIButton       m_InviteBtn;//邀请
    [SerializeField]
    private XUIButton       m_SearchAgainBtn;//重新搜索
    [SerializeField]
    private XUIButton       m_AttackBtn;   //攻击
    [SerializeField]
    private GameObject      m_SearchMine;
    [SerializeField]
    private XUIButton       m_BackBtn;
    [SerializeField]
    private XUIButton       m_RightBtn;
    [SerializeField]
    private XUIButton       m_LeftBtn;
    [SerializeField]
    private XUIButton       m_QuitBtn;
    [SerializeField]
    private XUIButton       m_ViewPrivateBtn;
    [SerializeField]
    private XUIButton       m_ViewPublicBtn;
    [SerializeField]
    private NGUIDraggablePanel m_Panel;

    [SerializeField]
    private NGUIGrid        m_BgGrid;

    [SerializeField]
    private GameObject      m_MineInfoObj;//左下的产量
    [SerializeField]
    private NGUILabel       m_Remaing;//剩余分钟
    [SerializeField]
    private NGUILabel       m_Produce;//每小时
    [SerializeField]
    private NGUILabel       m_Cumulatove;//时产量

    [SerializeField]
    private GameObject      m_SearchPriceObj;//搜索价格
    [SerializeField]
    private NGUILabel       m_SearchAgainPriceLb;//消耗
    [SerializeField]
    private NGUILabel       m_SearchPriceLb;//消耗

    /// <summary>
    /// Template cloned by InitItem for every page, including the trailing empty search page.
    /// </summary>
    [SerializeField]
    private MineItem        m_MineItem;

    [SerializeField]
    private NGUILabel       m_MineNum;
    [SerializeField]
    private NGUILabel       m_AttackNum;

    [SerializeField]
    private NGUILabel m_Titel;
    [SerializeField]
    private NGUITexture     m_TitleIcon;
    [SerializeField]
    private GameObject      m_MineRes;
    [SerializeField]
    private NGUITexture     m_MineResIcon;
    [SerializeField]
    private NGUILabel       m_MineResInfo;

    #endregion
    #region Parameter
    /// <summary>
    /// Info of the page in view. ShowBtn sets it from the visible MineItem and clears it to null on
    /// the search page, and most handlers read it without a null check.
    /// </summary>
    private MineHoleSimpleInfo                  m_Info;//当前矿场信息
    private int                                 m_MaxMine;
    /// <summary>
    /// One-based page index. Page m_CurMine shows m_MineList[m_CurMine - 1], and the page one past
    /// the last mine is the search page.
    /// </summary>
    private int                                 m_CurMine = 1;//当前显示的矿场
    /// <summary>
    /// Lowest page index. CheckBtn hides the left arrow when m_CurMine reaches this value.
    /// </summary>
    private int                                 m_MinMine = 1;		
    /// <summary>
    /// Chooses how UpdateAllMineInfo treats an incoming mine. When true, the result fills the
    /// search page. When false, it overwrites the page in view.
    /// </summary>
    private bool                                isMining = true;
    /// <summary>
    /// Trailing placeholder page created with null info. It is kept out of m_MineList until a
    /// search result fills it.
    /// </summary>
    private MineItem                            m_SearchItem;
    private MineItem                            m_CurViewItem;


    private vectoPvPOpponentInfos               m_OpponentInfo;
    /// <summary>
    /// Only pages that hold a mine; the search page is never in this list. m_MaxMine is kept at
    /// Count + 1 so the search page can be reached.
    /// </summary>
    private List<MineItem>                      m_MineList = new List<MineItem>();
    /// <summary>
    /// Last search type, set to 0 by MiningDelegate and 1 by SearchDelegate, and reused by
    /// SearchAgainDelegate.
    /// </summary>
    private EMineHoleType                       m_SearchAgainType = new EMineHoleType();//搜索矿类型

    #endregion
    #region Override_Function
    /// <summary>
    /// Setup order matters. Events are subscribed before InitAllItem, and InitAllItem ends in
    /// CheckBtn, so m_Info and the buttons already reflect the first page before any server reply
    /// arrives.
    /// </summary>
    void Start()
    {
        if (Panel_Top.Instance != null)
        {
            Panel_Top.Instance.OnNewPanelShowBgInit();
        }
        // Every event added here is removed in OnDestroy, so a destroyed panel receives no
        // callbacks.
        MenuObject.Instance.onCreateMineHolePvPGameOk += onCreateMineHolePvPGameOk;
        MenuObject.Instance.onexploreMineResult += onexploreMineResult;
        MenuObject.Instance.onlinktoCardArray += onlinktoCardArray;
        MenuObject.Instance.onUpdateMineHoleSimpleInfo += onUpdateMineHoleSimpleInfo;
        MenuObject.Instance.onRequestMineHolePvPOpponent += onRequestMineHolePvPOpponent;
        MenuObject.Instance.onupdateMineHoleManageInfo += UpadateMineManagerInfo;
        MenuObject.Instance.onRecvNewMineInvite += onRecvNewMineInvite;
        MenuObject.Instance.onStartMineHolePvPGameResult += OnStartMineHolePvPGameOK;

        m_LeftBtn.AddClickDelegate(LeftDelegate);
        m_RightBtn.AddClickDelegate(RightDelegate);
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_MiningBtn.AddClickDelegate(MiningDelegate);
        m_OccupyBtn.AddClickDelegate(OccupyDelegate);
        m_SearchBtn.AddClickDelegate(SearchDelegate);
        m_SearchAgainBtn.AddClickDelegate(SearchAgainDelegate);
        m_AttackBtn.AddClickDelegate(AttackDelegate);
        m_RuleBtn.AddClickDelegate(RuleDelegate);
        m_RecordBtn.AddClickDelegate(RecordDelegate);
        m_QuitBtn.AddClickDelegate(QuitDelegate);
        m_ApplyBtn.AddClickDelegate(ApplyDelegate);
        m_ReciveBtn.AddClickDelegate(ReceiveDelegate);
        // The private and public receive buttons share one handler, because both claim resources
        // for m_Info.
        m_PublicReceiveBtn.AddClickDelegate(ReceiveDelegate);
        m_InviteBtn.AddClickDelegate(InviteDelegate);
        // The private and public view buttons also share one handler.
        m_ViewPrivateBtn.AddClickDelegate(LookDelegate);
        m_ViewPublicBtn.AddClickDelegate(LookDelegate);

        

        // The device back key only returns home. Unlike BackDelegate, it does not abort unoccupied
        // mines.
        InputManager.Instance.Register(IBackBtnDelegate);

        InitAttackMineNum();
        InitAllItem();
        InitMineNum();

        // The search cost label is built from a fixed 1000 placed after the "[coin]" marker and
        // inserted into the localized template.
        m_SearchPriceLb.text = string.Format(StringLoc.Loc("UI_Mine_SearchCost"), "[coin]" + 1000);
        m_SearchAgainPriceLb.text = string.Format(StringLoc.Loc("UI_Mine_SearchCost"), "[coin]" + 1000);

       
    }
    /// <summary>
    /// Re-formats the remaining time every frame while a mine page is in view, so the countdown
    /// stays current without a server event.
    /// </summary>
    void Update()
    {
        if (m_Info != null)
        {
            string leftTime = PlayerInfoDataTool.LeftTime03_Hour(m_Info.mineLeftTime);
            m_Remaing.text = string.Format(StringLoc.Loc("UI_Mine_Remaining"), leftTime);
        }
    }
    /// <summary>
    /// Unsubscribes from everything Start subscribed to and releases the back-key hook.
    /// </summary>
    void OnDestroy()
    {
        MenuObject.Instance.onexploreMineResult -= onexploreMineResult;
        MenuObject.Instance.onCreateMineHolePvPGameOk -= onCreateMineHolePvPGameOk;
        MenuObject.Instance.onlinktoCardArray -= onlinktoCardArray;
        MenuObject.Instance.onUpdateMineHoleSimpleInfo -= onUpdateMineHoleSimpleInfo;
        MenuObject.Instance.onRequestMineHolePvPOpponent -= onRequestMineHolePvPOpponent;
        MenuObject.Instance.onupdateMineHoleManageInfo -= UpadateMineManagerInfo;
        MenuObject.Instance.onRecvNewMineInvite -= onRecvNewMineInvite;
        MenuObject.Instance.onStartMineHolePvPGameResult -= OnStartMineHolePvPGameOK;

        InputManager.Instance.UnRegister(IBackBtnDelegate);

        if (m_Info != null)
        {
            // Leaving the screen while a type-1 mine is in view sends a request to quit the mine
            // PvP game.
            if (m_Info.mineType.Get() == 1)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.QuitMineHolePvPGame());
            }
        }
        
    }
    #endregion

    #region Protocol_CallBack
    private void OnStartMineHolePvPGameOK()
    {

    }
    /// <summary>
    /// When the server confirms the mine PvP game was created, the panel shows the wait overlay and
    /// asks for opponents. The reply arrives in onRequestMineHolePvPOpponent.
    /// </summary>
    private void onCreateMineHolePvPGameOk()
    {        
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestMineHolePvPOpponent());
    }
    private void onRecvNewMineInvite(vectorMineHoleInviteInfo vectorMIneInvite)
    {
        
    }
    /// <summary>
    /// Only the first entry of the result is read. If it is a type-1 mine, an attack request for
    /// that mine ID goes out at once.
    /// </summary>
    private void onexploreMineResult(vectorMineHoleSimpleInfo mineIDList)
    {
        if (((MineHoleSimpleInfo)mineIDList[0]).mineType.Get() == 1)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.attackMine(((MineHoleSimpleInfo)mineIDList[0]).mineID));
        }
    }
    /// <summary>
    /// Routes a server change by its OperationResponse. Default and Add go to UpdateAllMineInfo.
    /// Update re-syncs pages from the player's mine list. Remove deletes a page. InitMineNum then
    /// refreshes the occupied count in every case.
    /// </summary>
    private void onUpdateMineHoleSimpleInfo(OperationResponse Result,MineHoleSimpleInfo pInfo)
    {
        if (Result == OperationResponse.Default || Result == OperationResponse.Add)   // the client reports a found mine as Add
        {
            UpdateAllMineInfo(pInfo);
        }
        else if (Result == OperationResponse.Update)
        {
            // If the update is for the mine in view, m_Info is replaced first. Each matching page
            // is then re-set and ShowBtn redraws the current page, so its buttons follow the new
            // state.
            if (m_Info != null && pInfo.mineID == m_Info.mineID)
            {
                m_Info = pInfo;
                for (int i = 0; i < m_MineList.Count; i++)
                {
                    MineItem tMineItem = m_MineList[i];
                    for (int j = 0; j < PlayerInfomation.Instance.MineinfoSimpleVec.Count; j++)
                    {
                        MineHoleSimpleInfo tInfo = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[j];
                        if (tInfo.mineID == tMineItem.GetInfo().mineID)
                        {
                            m_MineList[i].Set(tInfo);
                            ShowBtn(m_CurMine - 1);
                        }
                    }
                
                }
            }
            else
            {
                // If the update is for another mine, only the item visuals are refreshed. The
                // action buttons are left alone because they describe the mine in view.
                for (int i = 0; i < m_MineList.Count; i++)
                {
                    MineItem tMineItem = m_MineList[i];
                    for (int j = 0; j < PlayerInfomation.Instance.MineinfoSimpleVec.Count; j++)
                    {
                        MineHoleSimpleInfo tInfo = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[j];
                        if (tInfo.mineID == tMineItem.GetInfo().mineID)
                        {
                            m_MineList[i].Set(tInfo);
                        }
                    }
                    
                }
            }          
        }
        else if (Result == OperationResponse.Remove)
        {
            for(int i = 0;i< m_MineList.Count;i++)
            {
                if(m_MineList[i].GetInfo().mineID == pInfo.mineID)
                {
                    // Destroy only takes effect at the end of the frame. Detaching the item first
                    // keeps the Reposition call below from laying out the dying item.
                    m_MineList[i].gameObject.transform.parent = null;
                    Destroy(m_MineList[i].gameObject);
                    m_MineList.RemoveAt(i);
                    break;
                }

            }
            // m_MaxMine is recomputed as the new count plus the search page. m_CurMine is left as
            // is, and CheckBtn re-applies the arrows and buttons for that index.
            m_MaxMine = m_MineList.Count + 1;
            m_BgGrid.Reposition();
            CheckBtn();
            
        }

        InitMineNum();

    }
    /// <summary>
    /// Called when the server updates mine management info. It refreshes the attack counter label.
    /// </summary>
    private void UpadateMineManagerInfo()
    {
        InitAttackMineNum();
    }
    #endregion
    #region UI_CallBack
    /// <summary>
    /// Searches for a type-0 mine. SendMessageForSearchMine may block the request; see below.
    /// </summary>
    private void MiningDelegate(GameObject tObj)
    {
        m_SearchAgainType.Set(0);
        SendMessageForSearchMine(0);
    }
    private void ReceiveDelegate(GameObject tObj)
    {
        // Relies on ShowBtn showing the receive buttons only on a mine page, where m_Info is set.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getMineResources(m_Info.mineID));
    }
    private void InviteDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("MineInviteList_Dlg");
        // The invite dialog is given the mine in view so it knows which mine the invite is for.
        PanelManagerCtrl.GetDialogComponent<Panel_MineInviteList>("MineInviteList_Dlg").m_MineInfo = m_Info;
    }
    private void OccupyDelegate(GameObject tObj)
    {
        // Opens the team picker with an empty deck and the mine deck prefab. The chosen team comes
        // back through OnAddTeamToMine.
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet tInfo = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        tInfo.Set(new DeckInfo());
        tInfo.SetPrefab(m_DeckMine.gameObject);
        tInfo.onButtondelegate += OnAddTeamToMine;
        
        
    }
    private void ApplyDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("MineFriendList_Dlg");
    }
    /// <summary>
    /// An occupied mine asks for confirmation first and shows the produce waiting to be collected.
    /// The message key depends on whether the server time has passed mineLeftTime. An unoccupied
    /// mine is aborted right away.
    /// </summary>
    private void QuitDelegate(GameObject tObj)
    {
        if (m_Info.cardinfo.iteminfos.Count > 0)
        {
            string tTimeTxt = GetCumulativeProductionTxt();
            if (SyncTime.GetSystemTimeLong() > m_Info.mineLeftTime)
            {
                PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_MineRewardForEnd02"), tTimeTxt),OnAbortMine);
            }
            else
            {
                PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_MineRewardForEnd1"), tTimeTxt), OnAbortMine);
            }
            
        }
        else
        {
            // The second abort argument is true only when the owner's nickname equals the player's
            // own nickname.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(m_Info.mineID,m_Info.mineOwnerNick == PlayerInfomation.Instance.NickName));
        }

    }
    /// <summary>
    /// On YES, resources are claimed before the abort is sent, so collected produce is not lost.
    /// </summary>
    private void OnAbortMine(PopupEndResult result)
    {
        if (result == PopupEndResult.YES)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getMineResources(m_Info.mineID));
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(m_Info.mineID, m_Info.mineOwnerNick == PlayerInfomation.Instance.NickName));
        }
    }
    /// <summary>
    /// Searches for a type-1 mine. It sets isMining directly so the result fills the search page.
    /// </summary>
    private void SearchDelegate(GameObject gObj)
    {
        m_SearchAgainType.Set(1);
        isMining = true;
        SendMessageForSearchMine(1);//搜寻的血池类型

    }
    private void RuleDelegate(GameObject tObj)
    {

    }
    /// <summary>
    /// Opens the card tips dialog for the mine in view with its action button hidden. Portrait,
    /// owner name, buffs and cards come from m_Info, but the level and clan name are the local
    /// player's own. The clan name stays empty if the player has no clan.
    /// </summary>
    private void LookDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("MineCardTips_Dlg");
        Panel_MineCardTips tInfo = PanelManagerCtrl.GetDialogComponent<Panel_MineCardTips>("MineCardTips_Dlg");
        tInfo.HideBtn();
        int tLevel =  PlayerInfomation.Instance.Level;
        string tClanName = string.Empty;
        if (PlayerInfomation.Instance.Clan != null)
        {
            tClanName = PlayerInfomation.Instance.Clan.ClanName;
        }
        tInfo.Set(m_Info.portrait,tLevel, m_Info.mineOwnerNick, tClanName, PlayerInfoDataTool.GetBuffText(m_Info.buflist), m_Info.cardinfo);
    }
    /// <summary>
    /// Builds NGUI-coloured buff text. A null map gives an empty string. A "+" goes before the
    /// first entry. Keys 0, 1 and 2 with non-zero values add their localized line, and every entry
    /// adds a trailing space. For example, the map {1:5} gives "[b41010]+" followed by the
    /// tBuffShui text with 5, then " [-]".
    /// </summary>
    private string GetBuffText(mapIntInt buflist)
    {
        if(buflist == null)
        {
            return string.Empty;
        }
        string tText = string.Empty;
        mapIntInt tTemp = buflist;
        bool tRecord = false;
        foreach (KeyValuePair<int, int> d in tTemp)
        {
            if (tRecord == false)
            {
                tRecord = true;
                tText += "+";
            }
            int tKey = d.Key;
            int tValue = d.Value;
            UnityEngine.Debug.LogError("Buff: key:" + tKey + " tValue:" + tValue);
            if (tKey == 1 && tValue != 0)
            {
                tText += string.Format(StringLoc.Loc("tBuffShui"), tValue);
            }
            else if (tKey == 0 && tValue != 0)
            {
                tText += string.Format(StringLoc.Loc("tBuffhuo"), tValue);
            }
            else if (tKey == 2 && tValue != 0)
            {
                tText += string.Format(StringLoc.Loc("tBufffeng"), tValue);
            }

            tText += " ";
        }
        return "[b41010]" + tText + "[-]";
    }

    private void RecordDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("MineRecord_Dlg");
    }
    /// <summary>
    /// Before searching again with the last type, the current search result is dropped through
    /// PlayerInfoDataTool.RemoveSearchMine.
    /// </summary>
    private void SearchAgainDelegate(GameObject gObj)
    {



        PanelManagerCtrl.ShowWait();
        PlayerInfoDataTool.RemoveSearchMine();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.exploreMine(m_SearchAgainType));
    }
    /// <summary>
    /// Nothing happens until onRequestMineHolePvPOpponent has cached opponents. After that, the
    /// first opponent's portrait, level, name, guild and defence cards are shown, and its confirm
    /// button leads to OnClickBtn.
    /// </summary>
    private void AttackDelegate(GameObject tObj)
    {
        if (PlayerInfoDataTool.OpponentInfo == null)
        {
            return;
        }
        PanelManagerCtrl.ShowDialog("MineCardTips_Dlg");
        Panel_MineCardTips tInfo = PanelManagerCtrl.GetDialogComponent<Panel_MineCardTips>("MineCardTips_Dlg");
        SPvPOpponentInfo tPlayerInfo = (SPvPOpponentInfo)PlayerInfoDataTool.OpponentInfo[0];
        SDefCardArrayInfo tCardInfo = ((SPvPOpponentInfo)PlayerInfoDataTool.OpponentInfo[0]).defBag;
        vectorItemInfos tListInfo = tCardInfo.iteminfos;
        tInfo.Set(tPlayerInfo.portrait,tPlayerInfo.level,tPlayerInfo.nickname,tPlayerInfo.guildName,string.Empty, tPlayerInfo.defBag);

        tInfo.onClickBtn = OnClickBtn;

    }
    /// <summary>
    /// Opens the team picker for the attacking team; the choice goes to SwapTeamCard.
    /// </summary>
    private void OnClickBtn()
    {
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet tInfo = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        tInfo.SetPrefab(m_DeckMine.gameObject);
        tInfo.onButtondelegate += SwapTeamCard;

    }
    /// <summary>
    /// Turns every filled team slot from 0 up to TeamMaxNum - 1 into an attack card with bag
    /// BAG_CARD and the card's bag slot. The friend card list is sent empty. If no slot has a card,
    /// nothing is sent.
    /// </summary>
    private void SwapTeamCard(DeckInfo pDeckInfo)
    {
        vectorPvPAttackCard vector_defBag = new vectorPvPAttackCard();
        vectorSPvPFriendCard vector_SPvP = new vectorSPvPFriendCard();
        bool tFlag = false;
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            if (pDeckInfo.GetCard(i)!= null)
            {
                SPvPAttackCard tInfo = new SPvPAttackCard();
                tInfo.bagID = (byte)GameEnum.BAG_CARD;
                tInfo.slot = (uint)pDeckInfo.GetCard(i).BagSlot;
                vector_defBag.Add(tInfo);
                tFlag = true;
            }     
        }
        if (tFlag == false)
        {
            return;
        }
        PanelManagerCtrl.ShowWait();
        // The attack cards are set before StartMineHolePvPGame is sent for the mine owner, so the
        // game starts with this team.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetPvPAttackCard(true, vector_defBag, vector_SPvP));
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.StartMineHolePvPGame(m_Info.mineOwner));



    }
    /// <summary>
    /// Paging away from an unoccupied mine is blocked: IsAbortMine asks to abort instead and
    /// returns false. Otherwise the page index drops by one.
    /// </summary>
    private void LeftDelegate(GameObject _Obj)
    {
        if (m_Info != null)
        {
            if(!IsAbortMine(StringLoc.Loc("tAbortMine")))
            {
                return;
            }
        }
       
        m_CurMine--;

        // Moving left springs the strip one cell to the right. For example, with cellWidth 300 and
        // localPosition.x of -600, the target is -300.
        Vector3 vecter = new Vector3(m_Panel.gameObject.transform.localPosition.x + m_BgGrid.cellWidth * 1, 0, 0);
        SpringPanel tPanel = SpringPanel.Begin(m_Panel.gameObject, vecter, 20);
        CheckBtn();
    }
    private void RightDelegate(GameObject _Obj)
    {
        if (m_Info != null)
        {
            if (!IsAbortMine(StringLoc.Loc("tAbortMine")))
            {
                return;
            }
        }
        // Moving right springs the strip one cell to the left. CheckBtn then redraws the arrows
        // and buttons for the new page.
        m_CurMine++;
        Vector3 vecter = new Vector3(m_Panel.gameObject.transform.localPosition.x+ m_BgGrid.cellWidth*(-1), 0, 0);
        SpringPanel tPanel = SpringPanel.Begin(m_Panel.gameObject, vecter, 20);
        CheckBtn();

    }
    /// <summary>
    /// Before going home, every mine the player holds that has no cards is aborted.
    /// </summary>
    private void BackDelegate(GameObject tObj)
    {
        AbortMine();
        IBackBtnDelegate();
    }
    private void IBackBtnDelegate()
    {
        PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
    }
    #endregion


    private void InitAttackMineNum()
    {
        // Shows attackMoney over the fixed maximum, for example "2/5" when attackMoney is 2 and
        // MineAttackMax is 5.
        m_AttackNum.text = PlayerInfomation.Instance.ManageMineInfoSimple.attackMoney + "/" + GameEnum.MineAttackMax;
    }
    /// <summary>
    /// Counts the player's mines with at least one card and shows that count over MineMaxNum. For
    /// example, 2 occupied mines out of 3 allowed give "2/3" in the tMineNum template.
    /// </summary>
    private void InitMineNum()
    {
        int tNum = 0;
        for (int i = 0,max = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < max; i++)
        {
            MineHoleSimpleInfo tInfo = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];
            if(tInfo.cardinfo.iteminfos.Count > 0)
            {
                tNum++;
            }
        }
        m_MineNum.text = string.Format(StringLoc.Loc("tMineNum"),tNum + "/" + PlayerInfomation.Instance.MineMaxNum);
    }
    /// <summary>
    /// Called after a team is linked to a mine. It shows a success popup, and closing the popup has
    /// no further effect.
    /// </summary>
    private void onlinktoCardArray(int DstbagID)
    {
        PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_DefendprivateMineSucess"), OnDefendSuccess);
    }
    private void OnDefendSuccess(PopupEndResult result)
    {
        if (result == PopupEndResult.YES)
        {
        }

    }
    /// <summary>
    /// Rebuilds the pages in the order of the player's mine list, then adds the empty search page.
    /// m_MaxMine becomes the mine count plus one, and CheckBtn shows the page at m_CurMine. A null
    /// list leaves the panel without pages.
    /// </summary>
    private void InitAllItem()
    {
        if (PlayerInfomation.Instance.MineinfoSimpleVec == null)
        {
            return; 
        }
        m_MineList.Clear();
        int tIndex = 0;
        for (int i = 0,max = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < max; i++)
        {
            MineHoleSimpleInfo tInfo = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];
            LogManager.Log_Debug("tInfo:" + tInfo.mineOwnerNick + ":" + tInfo.isMineValild);
            InitItem(tInfo);
        }
        InitItem(null);
        m_BgGrid.Reposition();
        m_MaxMine = m_MineList.Count + 1;
        CheckBtn();
    }
    /// <summary>
    /// Sends an abort for each of the player's mines that has no cards. Occupied mines are kept.
    /// </summary>
    private void AbortMine()
    {
        for (int i = 0,max = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < max; i++)
        {
            MineHoleSimpleInfo tInfo = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];
            if (tInfo.cardinfo.iteminfos.Count == 0)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(tInfo.mineID, tInfo.mineOwnerNick == PlayerInfomation.Instance.NickName));
            }
        }
    }

    /// <summary>
    /// Clones the item template under the grid. A non-null info becomes a mine page. A null info
    /// becomes the new m_SearchItem, which replaces the previous search-page reference.
    /// </summary>
    private void InitItem(MineHoleSimpleInfo info)
    {
        GameObject tObj = NGUITools.AddChild(m_BgGrid.gameObject, m_MineItem.gameObject);
        MineItem tItem = tObj.GetComponent<MineItem>();
        tItem.Set(info);

        if (info != null)
        {
            m_MineList.Add(tItem);
        }
        else
        {
            m_SearchItem = tItem;
        }

    }
    /// <summary>
    /// In search mode, the current search page takes the new mine and joins m_MineList. A new empty
    /// search page is then added after it, so the strip always ends with one search page. Example:
    /// with 2 mines, the result becomes page 3, the new search page is page 4, and m_MaxMine
    /// becomes 4.
    /// </summary>
    private void UpdateAllMineInfo(MineHoleSimpleInfo info)
    {

        if (isMining == false)
        {
            m_CurViewItem.Set(info);
        }
        else
        {
            m_SearchItem.Set(info);
            m_MineList.Add(m_SearchItem);
            m_MaxMine = m_MineList.Count + 1;
            InitItem(null);
            m_BgGrid.Reposition();
            CheckBtn();
        }
        
        
    }
    /// <summary>
    /// Returns true if the mine in view has cards. For an empty mine it opens an abort confirmation
    /// and returns false, so the calling pager stays put.
    /// </summary>
    private bool IsAbortMine(string content)
    {
        if (m_Info.cardinfo.iteminfos.Count == 0)
        {
            PanelManagerCtrl.ShowConfirm(content, PopResult);
            return false;
        }
        return true;
    }
    /// <summary>
    /// On YES, the abort is sent and the mine is removed from the local player data. The page
    /// itself goes away when a Remove update arrives.
    /// </summary>
    private void PopResult(PopupEndResult _Result)
    {
        if (_Result == PopupEndResult.YES)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(m_Info.mineID,m_Info.mineOwnerNick == PlayerInfomation.Instance.NickName));
            PlayerInfoDataTool.RemoveMineInfo(m_Info.mineID);
        }
    }

    /// <summary>
    /// Hides every action widget first, then turns on only those that fit the page at the
    /// zero-based index. An index past the last mine means the search page, which clears m_Info and
    /// shows the search controls.
    /// </summary>
    private void ShowBtn(int index)
    {
        NGUITools.SetActive(m_SearchMine, false);
        NGUITools.SetActive(m_MineInfoObj,false);

        NGUITools.SetActive(m_OccupyBtn.gameObject, false);
        NGUITools.SetActive(m_AttackBtn.gameObject, false);
        NGUITools.SetActive(m_QuitBtn.gameObject, false);
        NGUITools.SetActive(m_SearchAgainBtn.gameObject, false);
        NGUITools.SetActive(m_ReciveBtn.gameObject, false);
        NGUITools.SetActive(m_PublicReceiveBtn.gameObject, false);
        NGUITools.SetActive(m_InviteBtn.gameObject, false);
        NGUITools.SetActive(m_SearchPriceObj, false);
        NGUITools.SetActive(m_ViewPrivateBtn.gameObject, false);
        NGUITools.SetActive(m_ViewPublicBtn.gameObject, false);
        if (index >= m_MineList.Count )
        {
            NGUITools.SetActive(m_SearchMine, true);
            m_Info = null;
            m_Titel.text = StringLoc.Loc("UI_Mine");
            NGUITools.SetActive(m_TitleIcon.gameObject, false);
            NGUITools.SetActive(m_MineRes, false);
            
        }
        else
        {
            
            NGUITools.SetActive(m_MineRes, true);
            NGUITools.SetActive(m_TitleIcon.gameObject, true);
            NGUITools.SetActive(m_QuitBtn.gameObject, true);
            // m_Info and m_CurViewItem both follow the page in view. Handlers that act on "this
            // mine" read them.
            m_Info = m_MineList[index].GetInfo();
            m_Titel.text = GetMinename();
            m_CurViewItem = m_MineList[index];
            m_MineResInfo.text = "+" + CardTool.MineResourcesType(m_Info.mineProduceType.Get());
            ResourceManager.LoadTexture(m_TitleIcon, CardTool.MineTitleResourcesIcon(m_Info.mineLevel.Get(), m_Info.mineProduceType.Get()));
            ResourceManager.LoadTexture(m_MineResIcon, CardTool.MineTitleResourcesIcon(m_Info.mineLevel.Get(), m_Info.mineProduceType.Get()));
            m_TitleIcon.MakePixelPerfect();
            m_MineResIcon.MakePixelPerfect();
            // Type 0 is the player's private mine. It offers Occupy and Search Again while empty.
            // After occupying, it offers Receive once the time has run out or the mine is marked
            // invalid, and View otherwise.
            if (m_Info.mineType.Get() == 0)
            {
                NGUITools.SetActive(m_ReciveBtn.gameObject, false);
                NGUITools.SetActive(m_MineInfoObj, true);
                m_Produce.text = string.Format(StringLoc.Loc("UI_Mine_ProduceHour"), m_Info.mineProduceSpeed, CardTool.InItIcon(m_Info));
                m_Cumulatove.text = GetCumulativeProductionTxt(m_Info);
                if (m_Info.cardinfo.iteminfos.Count == 0)
                {

                    NGUITools.SetActive(m_OccupyBtn.gameObject, true);
                    NGUITools.SetActive(m_SearchAgainBtn.gameObject, true);
                }
                else
                {
                    //占领后
                    if (SyncTime.GetSystemTimeLong() > m_Info.mineLeftTime || m_Info.isMineValild == 0)
                    {
                        //时间结束
                        NGUITools.SetActive(m_ReciveBtn.gameObject, true);
                        // Quit is hidden once collecting is possible, leaving Receive as the only
                        // exit.
                        NGUITools.SetActive(m_QuitBtn.gameObject, false);

                    }
                    else
                    {

                        NGUITools.SetActive(m_ViewPrivateBtn.gameObject, true);
                    }
                }
            }
            else
            {
                NGUITools.SetActive(m_MineInfoObj, true);
                m_Produce.text = string.Format(StringLoc.Loc("UI_Mine_ProduceHour"), m_Info.mineProduceSpeed, CardTool.InItIcon(m_Info));
                m_Cumulatove.text = GetCumulativeProductionTxt(m_Info);
                //不是自己的矿场 并且这个矿场有效
                if (m_Info.mineOwnerNick != PlayerInfomation.Instance.NickName && m_Info.isMineValild == 1)
                {
                    NGUITools.SetActive(m_AttackBtn.gameObject, true);
                    NGUITools.SetActive(m_SearchAgainBtn.gameObject, true);
                    NGUITools.SetActive(m_SearchPriceObj, true);
                }
                else
                {
                    if (m_Info.cardinfo.iteminfos.Count > 0)
                    {
                        // An invite is offered only while the mine is occupied and has no
                        // assistant. The expiry check below hides it again if the mine has ended.
                        if (m_Info.assistantNick == string.Empty)
                        {
                            NGUITools.SetActive(m_InviteBtn.gameObject, true);
                        }


                    }
                    else
                    {
                        NGUITools.SetActive(m_OccupyBtn.gameObject, true);
                    }

                    // For the player's own or an invalid type-1 mine, expiry or invalidity
                    // switches to Public Receive and hides Quit and Invite. Otherwise View is
                    // offered.
                    if (SyncTime.GetSystemTimeLong() > m_Info.mineLeftTime || m_Info.isMineValild == 0)
                    {
                        //时间结束
                        NGUITools.SetActive(m_PublicReceiveBtn.gameObject, true);
                        NGUITools.SetActive(m_QuitBtn.gameObject, false);
                        NGUITools.SetActive(m_InviteBtn.gameObject, false);
                    }
                    else
                    {

                        NGUITools.SetActive(m_ViewPublicBtn.gameObject, true);
                    }
                }

                
            }
           
        }
    }
    /// <summary>
    /// Maps mine type 1 to tBloodBath and 0 to tBloodGarden. Any other type gives an empty title.
    /// </summary>
    private string GetMinename()
    {
        if (m_Info.mineType.Get() == 1)
        {
            return StringLoc.Loc("tBloodBath");
        }
        else if(m_Info.mineType.Get() == 0)
        {
            return StringLoc.Loc("tBloodGarden");
        }
        return string.Empty;
    }
    /// <summary>
    /// Looks up the claimable amount under the devil ID derived from the mine's level and produce
    /// type. The amount is 0 when the key is missing, and it is wrapped in the localized
    /// cumulative-production template with the resource icon.
    /// </summary>
    private string GetCumulativeProductionTxt( MineHoleSimpleInfo info)
    {
        int tValue = 0;
        int tDevilID = GetDevilIDInfo(info);
        if (info.currentCanGetResources.ContainsKey(tDevilID))
        {
            tValue = info.currentCanGetResources[tDevilID];
        }
        string tTime = string.Format(StringLoc.Loc("UI_Mine_CumulativeProduction"), tValue, CardTool.InItIcon(info));
        return tTime;
    }

    /// <summary>
    /// Same lookup for m_Info, but formatted as the bare "amount icon" pair. QuitDelegate inserts
    /// that pair into its confirmation text.
    /// </summary>
    public string GetCumulativeProductionTxt()
    {
        int tDevilDescType  = m_Info.mineProduceType.Get() + 1;
        int tProductionNum = 0;
        int tLevel = m_Info.mineLevel.Get();
        int tDescriptionType =  m_Info.mineProduceType.Get();
        int tDevilID = CardTool.GetDevilID(tLevel, tDescriptionType);
        if (m_Info.currentCanGetResources.ContainsKey(tDevilID))
        {
            tProductionNum = m_Info.currentCanGetResources[tDevilID];
        }

        string tTime = string.Format("{0} {1}", tProductionNum, CardTool.InItIcon(m_Info));
        return tTime;
    }
    /// <summary>
    /// CardTool.GetDevilID turns level and produce type into the key used in
    /// currentCanGetResources.
    /// </summary>
    private int GetDevilIDInfo(MineHoleSimpleInfo info)
    {
        int tLevel = info.mineLevel.Get();
        int tDescriptionType = info.mineProduceType.Get();
        int tDevilID = CardTool.GetDevilID(tLevel, tDescriptionType);
        return tDevilID;
    }

    /// <summary>
    /// Links the chosen team to the mine in view. The source list holds each slot's bag slot, or -1
    /// for an empty slot, and the target list holds the positions 0 up to TeamMaxNum - 1. For
    /// example, a 5-slot team with cards in bag slots 7 and 9 at positions 0 and 2 sends
    /// [7,-1,9,-1,-1] and [0,1,2,3,4].
    /// </summary>
    private void OnAddTeamToMine(DeckInfo pDeckInfo)
    {
        PanelManagerCtrl.DestroyDialog("TeamCardSet_Dlg");
        int tDstbagID = GameEnum.BAG_CARD;
        // The mine's number becomes the target slot. It is cast to byte in the request.
        int tDstSlot = m_Info.mineNumber;
        vectorInt vecSrcSlot = new vectorInt();
        vectorInt vecDstSlot = new vectorInt();
        bool tFalg = false;
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            vecDstSlot.Add(i);
            if (pDeckInfo.GetCard(i) != null)
            {
                vecSrcSlot.Add(pDeckInfo.GetCard(i).BagSlot);
                tFalg = true;
            }
            else
            {
                vecSrcSlot.Add(-1);
            }
        }
        // A team with no cards sends nothing, although the dialog has already been closed.
        if (tFalg == false)
        {
            return;
        }

        // The target slot is stored in global temp data under the same key name before the request
        // is sent.
        TempData.GlobalDatas.AddData("linktoCardArray_DstbagID", tDstSlot);
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.linktoCardArray((uint)tDstbagID, vecSrcSlot, (byte)tDstSlot, vecDstSlot, m_Info.mineID));
    }
    //点击搜索矿场
    private void SendMessageForSearchMine(int pMineType)
    {
        // Search mode is set first, so the coming result fills the search page rather than
        // overwriting the page in view.
        isMining = true;
        if (pMineType == 0)//搜索的血池类型
        {
            // For a type-0 search, the request is refused with a popup when IsMineMaxNum is true
            // and some private mine is still unoccupied. As coded, IsMineMaxNum is true when the
            // page count differs from MineMaxNum.
            if (IsMineMaxNum() == true)//矿场满了没有
            {
                //判断矿场是否被自己占领
                if (IsPrivateMineOccupy() == false)
                {
                    //自己的矿场 并且没有被占领
                    PanelManagerCtrl.ShowPopup(StringLoc.Loc("tHavePrivateMineNotOccupy"), null);
                    return;

                }
            }
        }
        EMineHoleType tMineType = new EMineHoleType();
        tMineType.Set(pMineType);
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.exploreMine(tMineType));
    }
    /// <summary>
    /// An empty reply is ignored. Otherwise the list is kept in m_OpponentInfo and in
    /// PlayerInfoDataTool.OpponentInfo, which AttackDelegate reads.
    /// </summary>
    private void onRequestMineHolePvPOpponent(vectoPvPOpponentInfos infoVec)
    {
        if (infoVec.Count <= 0)
        {
            return;
        }
        SPvPOpponentInfo tPlayerInfo = (SPvPOpponentInfo)infoVec[0];
        SDefCardArrayInfo tCardInfo = ((SPvPOpponentInfo)infoVec[0]).defBag;
        vectorItemInfos tListInfo = tCardInfo.iteminfos;
        m_OpponentInfo = infoVec;
        PlayerInfoDataTool.OpponentInfo = infoVec;
    
    }
    /// <summary>
    /// The arrows follow the bounds m_MinMine and m_MaxMine. For example, with 2 mines m_MaxMine is
    /// 3: page 1 shows only the right arrow, and page 3, the search page, shows only the left
    /// arrow.
    /// </summary>
    private void CheckBtn()
    {
        m_LeftBtn.gameObject.SetActive(m_CurMine > m_MinMine);
        m_RightBtn.gameObject.SetActive(m_CurMine < m_MaxMine);
        ShowBtn(m_CurMine - 1);
    }
    /// <summary>
    /// Returns false as soon as any type-0 mine with no cards is found. With no such mine,
    /// including when the list is empty, it returns true.
    /// </summary>
    private bool IsPrivateMineOccupy()
    {
        for (int i = 0; i < m_MineList.Count; i++) 
        {
            MineHoleSimpleInfo tInfo = m_MineList[i].GetInfo();
            if (tInfo.mineType.Get() == 0 && tInfo.cardinfo.iteminfos.Count == 0)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Returns false only when the page count equals the player's MineMaxNum. For example, it is
    /// false for 3 of 3 and true for 2 of 3.
    /// </summary>
    private bool IsMineMaxNum()
    {
        if (PlayerInfomation.Instance.MineMaxNum == m_MineList.Count)
        {
            return false;
        }
        return true;
    }
}
