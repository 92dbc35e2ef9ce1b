/*
 * Lets the player trade gold for coin and shows a history of trades made while the panel is open.
 * Start subscribes to MenuObject events and OnDestroy removes the same four handlers, so the panel
 * gets no callbacks once it is destroyed. The single-exchange button runs a VIP permission check
 * before it sends BuyCoinReq. The ten-exchange button sends BuyCoinSupperReq directly. Server
 * results arrive through onBuyCoinResult, which adds a history row and then recomputes the price
 * and remaining-count labels through InitInfo.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// touch stone Dialog.
/// </summary>
public class Panel_TouchStone : MonoBehaviour
{
    [SerializeField]
    private TweenScale m_Tween;
    [SerializeField]
    private GameObject m_HistoryObj;
    [SerializeField]
    private NGUIDraggablePanel m_Panel;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private GameObject m_PrefabLabel;
    [SerializeField]
    private NGUILabel m_TodayExchange;
    [SerializeField]
    private NGUILabel m_ExchangeGold;
    [SerializeField]
    private NGUILabel m_ExchangeCoin;
    [SerializeField]
    private XUIButton m_Exchange01;
    [SerializeField]
    private XUIButton m_Exchange10;
    [SerializeField]
    private XUIButton m_closeBtn;

    /// <summary>
    /// Counts the results received so far and sets each history row's name, which falls as the
    /// count rises.
    /// </summary>
    int m_Index = 0;


    // Use this for initialization
    void Start()
    {
        MenuObject.Instance.onBuyCoinResult += onBuyCoinResult;
        //registe onshowPopUp
        MenuObject.Instance.onTouchStoneShowPopUp += OnVip;
        MenuObject.Instance.onCloseDlg += onCloseDlg;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        Init();
    }
    void OnDestroy()
    {
        MenuObject.Instance.onBuyCoinResult -= onBuyCoinResult;
        MenuObject.Instance.onTouchStoneShowPopUp -= OnVip;
        MenuObject.Instance.onCloseDlg -= onCloseDlg;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
    }
    
    void Init()
    {
        NGUITools.SetActive(m_HistoryObj, false);
        m_closeBtn.AddClickDelegate(CloseDelegate);
        m_Exchange01.AddClickDelegate(ExchangeDelegate);
        m_Exchange10.AddClickDelegate(Exchange10Delegate);
        // The ten-exchange button starts disabled, and nothing in this class turns it back on.
        m_Exchange10.isEnabled = false;
        InitInfo();
    }

    void OnVip()
    {
        // The check gets an empty dictionary. If the check fails, the request is not sent and only
        // a VIP tip appears.
        if (PlayerInfoDataTool.VIP_AuthorityCheck(new CVIPType((int)eVIPType.TouchStone), new Dictionary<string, int>()))
        {
            // The wait indicator is shown before the request is sent, and the reply comes back
            // through the onBuyCoinResult event.
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCoinReq());
        }
        else
        {
            PlayerInfoDataTool.VIP_PopTip(new CVIPType((int)eVIPType.TouchStone));
        }
    }
    void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }
    void InitInfo()
    {
        int gold = 0;
        int coin = 0;
        // The daily allowance comes from the row for the player's VIP level. For example, an
        // allowance of 10 with 3 already bought shows 7 of 10, and the price comes from tier 4.
        int _total = DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].TouchStone;
        int _today = _total - PlayerInfomation.Instance.CoinBuy;
        int _next=PlayerInfomation.Instance.CoinBuy+1;
        if (DataManager.Instance.TouchstoneData.ContainsKey(_next))
        {
            gold = DataManager.Instance.TouchstoneData[_next].NeedGold;
            coin = DataManager.Instance.TouchstoneData[_next].ChangeCoin;
        }
        else
        {
            // This fallback needs the tier keys to run 1..Count with no gaps, so that buys past
            // the table reuse the last tier. For example, with 20 tiers and CoinBuy 25, key 26 is
            // missing and tier 20 is used.
            gold = DataManager.Instance.TouchstoneData[DataManager.Instance.TouchstoneData.Count].NeedGold;
            coin = DataManager.Instance.TouchstoneData[DataManager.Instance.TouchstoneData.Count].ChangeCoin;
        }
        m_ExchangeGold.text = "[gold]"+ gold;
        m_ExchangeCoin.text = "[coin]" + coin;
        m_TodayExchange.text = string.Format(StringLoc.Loc("tExchangeNum"), _today, _total);

    }

    void CloseDelegate(GameObject gobj)
    {
        onCloseDlg();
    }

    void ExchangeDelegate(GameObject gobj)
    {
        OnVip();
    }
    void Exchange10Delegate(GameObject gobj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCoinSupperReq());
    }
    #region on BuyCoin result
    void onBuyCoinResult(SBuyCoinData buyData)
    {
        // The history area is hidden in Init and first appears when a result arrives.
        NGUITools.SetActive(m_HistoryObj, true);
        GameObject childGO = NGUITools.AddChild(m_Grid.gameObject, m_PrefabLabel);
        m_Index++;
        // The name is 99999 minus the count with five digits, so the first row is "99998" and the
        // second is "99997".
        childGO.name = string.Format("{0:00000}", 99999 - m_Index);
        if (!buyData.isCrit)
        {
            childGO.GetComponentInChildren<NGUILabel>().text = string.Format(StringLoc.Loc("tExchangeSuccess"), buyData.gold,buyData.coin);
        }
        else
        {
            childGO.GetComponentInChildren<NGUILabel>().text = string.Format(StringLoc.Loc("tExchangeCriSuccess"), buyData.gold, buyData.coin);
        }
        // The panel and grid are laid out again after the new child is added, so the new row is
        // included.
        m_Panel.ResetPosition();
        m_Grid.Reposition();
        // CoinBuy is read again, so the labels show the next tier and the new remaining count.
        InitInfo();
    }
    #endregion
    void onCloseDlg()
    {
        PanelManagerCtrl.DestroyTweenDialog(this.gameObject.name, m_Tween);
    }
}
