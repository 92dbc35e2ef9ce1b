/*
 * Runs the lucky-draw shop panel: it asks the server for the draw shop's items, caches one buy
 * entry per shop type, and shows coin and gold prices, free-draw counts and countdowns. A purchase
 * button picks a draw type, sends a buy or free-buy request and waits. A success reply plays the
 * summon effect dialog. When that effect closes, the drawn items are shown: a single item at once,
 * or several one by one from Update. A new non-fragment card pauses that reveal behind a dialog,
 * and closing the dialog resumes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Panel_LuckDraw : MonoBehaviour 
{
    public delegate void OnBackDelegate();
    public event OnBackDelegate onBackDelegate;

    /// <summary>
    /// Buy entries keyed by the server's shop item type. GetBuyInfo looks them up by casting a
    /// LuckDrawType to int, so the enum values must match those types.
    /// </summary>
    private Dictionary<int, SBuyItemInfo> m_ShopInfoDic = new Dictionary<int, SBuyItemInfo>();

    private SBuyItemInfo m_OneInfo = new SBuyItemInfo();
    private SBuyItemInfo m_TenInfo = new SBuyItemInfo();
    private SBuyItemInfo m_FreeInfo = new SBuyItemInfo();

    [SerializeField]
    private NGUITexture m_Model1;
    [SerializeField]
    private NGUITexture m_Model2;

    [SerializeField]
    private GameObject m_FrontPanel;
    [SerializeField]
    private XUIButton m_FCloseBtn;
    [SerializeField]
    private XUIButton m_FCoinBuy1Btn;
    [SerializeField]
    private XUIButton m_FCoinBuy10Btn;
    [SerializeField]
    private XUIButton m_FGoldBuy1Btn;
    [SerializeField]
    private XUIButton m_FGoldBuy10Btn;

    [SerializeField]
    private NGUILabel m_FCoinBuy1Num;
    [SerializeField]
    private NGUILabel m_FCoinBuy10Num;
    [SerializeField]
    private NGUILabel m_FGoldBuy1Num;
    [SerializeField]
    private NGUILabel m_FGoldBuy10Num;

    [SerializeField]
    private NGUILabel m_CoinFreeCount;
    [SerializeField]
    private NGUILabel m_GoldFreeCount;

    [SerializeField]
    private NGUILabel m_CoinTime;
    [SerializeField]
    private NGUILabel m_GoldTime;

    [SerializeField]
    private GameObject m_AfterPanel;
    [SerializeField]
    private XUIButton m_ACloseBtn;
    [SerializeField]
    private XUIButton m_Buy1Btn;
    [SerializeField]
    private XUIButton m_Buy10Btn;

    [SerializeField]
    private NGUILabel m_Buy1Num;
    [SerializeField]
    private NGUILabel m_Buy10Num;

    [SerializeField]
    List<LuckDrawItem> m_bagItemList;
    [SerializeField]
    LuckDrawItem m_bagItem;

    [SerializeField]
    private GameObject m_CoinRed;
    [SerializeField]
    private GameObject m_GoldRed;

    [SerializeField]
    private GameObject m_CoinItem;
    [SerializeField]
    private GameObject m_GoldItem;

    [SerializeField]
    private NGUILabel m_CoinNum;
    [SerializeField]
    private NGUILabel m_GoldNum;

    /// <summary>
    /// Items from the last successful draw, kept so OnCloseEffect and LastSetItem can show them
    /// after the summon effect.
    /// </summary>
    VecItemInfoSimple m_CardVec;
    /// <summary>
    /// Time since the last item was revealed. Update reveals the next one each time this reaches
    /// timeInterval.
    /// </summary>
    float timeLast = 0f;
    float timeInterval = 0.1f;

    /// <summary>
    /// Next result slot to reveal during a multi-item draw.
    /// </summary>
    int index = 0;
    /// <summary>
    /// True while Update is revealing items one by one. SetCard clears it to pause the reveal
    /// behind a card dialog.
    /// </summary>
    bool isMove = false;
    /// <summary>
    /// Gates the after-panel buy buttons; it is false while a multi-item reveal runs.
    /// </summary>
    bool isBuy = true;
    private int m_CoinCurFreeCount;
    private int m_GoldCurFreeCount;

    /// <summary>
    /// Moments when the next free draw opens, compared against SyncTime.GetSystemTimeLong().
    /// </summary>
    private int m_CoinEndTime;
    private int m_GoldEndTime;

    private int m_CoinTotalTime;
    private int m_GoldTotalTime;

    private LuckDrawType m_CurLuckDrawType;
    private ModelUICamera modelCamera1;
    private ModelUICamera modelCamera2;

    //Touch Btn
    bool isClick = true;
    /// <summary>
    /// Front-panel purchase buttons are locked for btnTimeInterval (3) after a click; Update counts
    /// it down.
    /// </summary>
    float btnTimeLast = 0f;
    float btnTimeInterval = 3f;

    void Start()
    {
        if (Panel_Top.Instance != null)
        {
            Panel_Top.Instance.OnNewPanelShowBgInit();
        }

        // Two model cameras, each bound to its own texture holder; OnDestroy destroys both.
        modelCamera1 = ModelUICamera.Create(-1);
        modelCamera1.SetHolder(m_Model1);
        modelCamera2 = ModelUICamera.Create(-2);
        modelCamera2.SetHolder(m_Model2);

		InitItemList ();

        NGUITools.SetActive(m_FrontPanel, true);
        NGUITools.SetActive(m_AfterPanel, false);

        m_FCloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_FCoinBuy1Btn.AddClickDelegate(CoinBuy1BtnDelegate);
        m_FCoinBuy10Btn.AddClickDelegate(CoinBuy10BtnDelegate);
        m_FGoldBuy1Btn.AddClickDelegate(GoldBuy1BtnDelegate);
        m_FGoldBuy10Btn.AddClickDelegate(GoldBuy10BtnDelegate);

        m_ACloseBtn.AddClickDelegate(CloseAfterDelegate);
        m_Buy1Btn.AddClickDelegate(AfterBuy1BtnDelegate);
        m_Buy10Btn.AddClickDelegate(AfterBuy10BtnDelegate);

        // These MenuObject events carry the server replies; OnDestroy removes the same handlers.
        MenuObject.Instance.onSendShopRareitemTrackInfo += On_SendShopRareitemTrackInfo;
        MenuObject.Instance.onUpdateFreeShopCardBagBegin += onUpdateFreeShopCardBagBegin;
        MenuObject.Instance.onBuyItemSuccAck += On_BuyItemSuccAck;

        MenuObject.Instance.onUpdateLeftTimeMap += OnUpdateDrawFreeCount;

        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        MenuObject.Instance.OnNoEnoughCoin += OnNoEnoughCoin;

        // The reply arrives in On_SendShopRareitemTrackInfo, which fills m_ShopInfoDic. Until then
        // GetBuyInfo finds nothing.
        RequestLuckDrawData();
    }

    void Update()
    {
        // Countdown text is rebuilt every frame, even while the label is hidden.
        m_CoinTime.text = string.Format(StringLoc.Loc("tAfterFree"), PlayerInfoDataTool.LeftTime03_Hour(m_CoinEndTime));
        m_GoldTime.text = string.Format(StringLoc.Loc("tAfterFree"), PlayerInfoDataTool.LeftTime03_Hour(m_GoldEndTime));

        if (isMove)
        {
            timeLast += Time.deltaTime;

            if (timeLast >= timeInterval)
            {
                // Every result slot gets one tick, even when there are fewer cards. LastSetItem
                // skips slots past m_CardVec. With ten slots and three cards, three items appear
                // about 0.1 apart, seven ticks pass with nothing shown, and the eleventh tick ends
                // the reveal and re-enables the after-panel buttons, about 1.1 after the start.
                if (index < m_bagItemList.Count)
                {
                    LastSetItem();

                    index++;

                    timeLast = 0f;
                }
                else
                {
                    isMove = false;
                    isBuy = true;
                    timeLast = 0f;
                }
            }
        }

        if (!isClick)
        {
            btnTimeLast += Time.deltaTime;

            if (btnTimeLast >= btnTimeInterval)
            {
                isClick = true;
                btnTimeLast = 0f;
            }
        }
    }

    void OnDestroy()
    {
        MenuObject.Instance.onSendShopRareitemTrackInfo -= On_SendShopRareitemTrackInfo;
        MenuObject.Instance.onUpdateFreeShopCardBagBegin -= onUpdateFreeShopCardBagBegin;
        MenuObject.Instance.onBuyItemSuccAck -= On_BuyItemSuccAck;

        MenuObject.Instance.onUpdateLeftTimeMap -= OnUpdateDrawFreeCount;

        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
        MenuObject.Instance.OnNoEnoughCoin -= OnNoEnoughCoin;

        if(modelCamera1 != null)
        {
            DestroyObject(modelCamera1.gameObject);
        }

        if(modelCamera2 != null)
        {
            DestroyObject(modelCamera2.gameObject);
        }
    }

	/// <summary>
	/// Every result slot, plus the single-result slot, opens a tooltip when clicked. Each must
	/// carry an XUIButton, and a BaseBagItem for OnClickItemDelegate.
	/// </summary>
	void InitItemList()
	{
		for (int i = 0; i < m_bagItemList.Count; i++)
		{
			XUIButton xuiButton = m_bagItemList[i].gameObject.GetComponent<XUIButton>();
			xuiButton.AddClickDelegate(OnClickItemDelegate);
		}

		XUIButton xuiButton1 = m_bagItem.gameObject.GetComponent<XUIButton>();
		xuiButton1.AddClickDelegate(OnClickItemDelegate);
	}

	private void OnClickItemDelegate(GameObject tObj)
	{
		// The item id comes from the clicked slot's BaseBagItem, set earlier by LuckDrawItem.Set.
		int itemId = tObj.GetComponent<BaseBagItem>().ItemID;

		PanelManagerCtrl.ShowDialog("Tooltips_Dlg");
		Panel_Tooltips panel = PanelManagerCtrl.GetDialogComponent<Panel_Tooltips>("Tooltips_Dlg");
		panel.Set(itemId, true);
	}

    /// <summary>
    /// A free card bag timer has started. The new opening time is leftTime plus that bag's full
    /// period. For example, leftTime 1000 and a total of 600 give 1600. The bag is matched by item
    /// id against the cached free coin or free gold entries.
    /// </summary>
    void onUpdateFreeShopCardBagBegin(int cardbagID, int isBegin, int leftTime)
    {
        SBuyItemInfo coinInfo = GetBuyInfo(LuckDrawType.eCoinFree);
        SBuyItemInfo goldInfo = GetBuyInfo(LuckDrawType.eGoldFree);
        
        if(coinInfo.itemID == cardbagID)
        {
            m_CoinEndTime = leftTime + m_CoinTotalTime;
            CoinFreeCount();
        }
        else if(goldInfo.itemID == cardbagID)
        {
            m_GoldEndTime = leftTime + m_GoldTotalTime;
            GoldFreeCount();
        }
    }

    /// <summary>
    /// Remaining coin free draws are total minus used. With totalnum 5 and getnum 2 the label reads
    /// "3/5" and m_CoinCurFreeCount becomes 3. Gold is refreshed whether or not that key exists.
    /// </summary>
    void OnUpdateDrawFreeCount()
    {
        if (PlayerInfomation.Instance.KeyValueRMap.ContainsKey((int)KVEnum.KV_FREE_DRAW))
        {
            keyValueInfo info = PlayerInfomation.Instance.KeyValueRMap[(int)KVEnum.KV_FREE_DRAW];

            m_CoinFreeCount.text = string.Format(StringLoc.Loc("tFreeCount"), (info.totalnum - info.getnum) + "/" + info.totalnum);
            m_CoinCurFreeCount = info.totalnum - info.getnum;

            CoinFreeCount();
        }

        GoldFreeCount();
    }

    /// <summary>
    /// Gold has at most one free draw. Once its opening time has passed, the count is set to 1 and
    /// the price gives way to the "1/1" label. Otherwise the price and countdown show. If the
    /// player holds item 30003, its count replaces the price and the red dot stays lit.
    /// </summary>
    void GoldFreeCount()
    {
        if (m_GoldEndTime <= SyncTime.GetSystemTimeLong())
        {
            m_GoldCurFreeCount = 1;

            NGUITools.SetActive(m_GoldRed, true);
            m_GoldFreeCount.text = string.Format(StringLoc.Loc("tFreeCount"), "1/1");

            NGUITools.SetActive(m_GoldFreeCount.gameObject, true);
            NGUITools.SetActive(m_FGoldBuy1Num.gameObject, false);
            NGUITools.SetActive(m_GoldTime.gameObject, false);

            NGUITools.SetActive(m_GoldItem, false);
        }
        else
        {
            NGUITools.SetActive(m_GoldRed, false);
            NGUITools.SetActive(m_GoldFreeCount.gameObject, false);
            NGUITools.SetActive(m_FGoldBuy1Num.gameObject, true);
            NGUITools.SetActive(m_GoldTime.gameObject, true);

            int num = PlayerInfoDataTool.GetBankNum(30003);
            if (num > 0)
            {
                m_GoldNum.text = "[7cdb39]" + num + "[-]/1";
                NGUITools.SetActive(m_FGoldBuy1Num.gameObject, false);
                NGUITools.SetActive(m_GoldRed, true);

                NGUITools.SetActive(m_GoldItem, true);
            }
            else
            {
                NGUITools.SetActive(m_GoldItem, false);
            }
        }
    }

    /// <summary>
    /// Coin is free only when its timer has passed and draws remain. In the other case the
    /// countdown shows only while some free draws remain. If the player holds item 30002, its count
    /// is shown instead of the price.
    /// </summary>
    void CoinFreeCount()
    {
        if (m_CoinEndTime <= SyncTime.GetSystemTimeLong() && m_CoinCurFreeCount > 0)
        {
            NGUITools.SetActive(m_CoinRed, true);

            NGUITools.SetActive(m_CoinFreeCount.gameObject, true);
            NGUITools.SetActive(m_FCoinBuy1Num.gameObject, false);
            NGUITools.SetActive(m_CoinTime.gameObject, false);

            NGUITools.SetActive(m_CoinItem, false);
        }
        else
        {
            NGUITools.SetActive(m_CoinRed, false);
            NGUITools.SetActive(m_CoinFreeCount.gameObject, false);
            NGUITools.SetActive(m_FCoinBuy1Num.gameObject, true);
            NGUITools.SetActive(m_CoinTime.gameObject, m_CoinCurFreeCount == 0 ? false : true);

            int num = PlayerInfoDataTool.GetBankNum(30002);
            if (num > 0)
            {
                m_CoinNum.text = "[7cdb39]" + num + "[-]/1";
                NGUITools.SetActive(m_FCoinBuy1Num.gameObject, false);
                NGUITools.SetActive(m_CoinRed, true);

                NGUITools.SetActive(m_CoinItem, true);
            }
            else
            {
                NGUITools.SetActive(m_CoinItem, false);
            }
        }
    }

    void RequestLuckDrawData()
    {
        // The wait screen is hidden when the first, non-update reply arrives.
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPlayerShopInfo(1));
    }

    private void OnNoEnoughCoin()
    {
        PlayerInfoDataTool.OnNoEnoughCoin();
    }

    private void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }

    /// <summary>
    /// isUpdate distinguishes pushed updates from the reply to RequestLuckDrawData. Only the reply
    /// closes the wait screen.
    /// </summary>
    void On_SendShopRareitemTrackInfo(bool isUpdate, vectorShopItemInfos vectorShopItem)
    {
        if (!isUpdate)
        {
            PanelManagerCtrl.HideWait();
        }

        OnUpdateDrawFreeCount();

        Dictionary<int, SShopItemInfo> freeCoinDic = new Dictionary<int, SShopItemInfo>();
        Dictionary<int, SShopItemInfo> freeGoldDic = new Dictionary<int, SShopItemInfo>();

        for (int i = 0, iMax = vectorShopItem.Count; i < iMax; i++)
        {
            SShopItemInfo info = (SShopItemInfo)vectorShopItem[i];

            // Only types not yet cached are handled. A type already in m_ShopInfoDic keeps its
            // first buy entry, and its labels and timers are not refreshed here.
            if (!m_ShopInfoDic.ContainsKey(info.type))
            {
                SBuyItemInfo buyInfo = new SBuyItemInfo();
                buyInfo.itemID = info.ID;
                buyInfo.currencyType = (sbyte)info.moneyType;
                buyInfo.count = 1;

                // SetBuyPrice runs before the entry is added, so free-count checks inside it don't
                // depend on the cache.
                SetBuyPrice(info.type, info);

                m_ShopInfoDic.Add(info.type, buyInfo);
            }
        }
    }

    /// <summary>
    /// Returns null when the shop reply has not listed that type.
    /// </summary>
    SBuyItemInfo GetBuyInfo(LuckDrawType type)
    {
        if (m_ShopInfoDic.ContainsKey((int)type))
        {
            return m_ShopInfoDic[(int)type];
        }

        return null;
    }

    /// <summary>
    /// Timed free types record their opening time and period, then refresh the free display. The
    /// other types only write their price into the front-panel labels, which SetAfterPrice copies
    /// later.
    /// </summary>
    void SetBuyPrice(int type, SShopItemInfo info)
    {
        switch (type)
        {
            case 23:
                m_CoinEndTime = info.lastRanomCardTime + info.totalTime;
                m_CoinTotalTime = info.totalTime;

                CoinFreeCount();
                break;
            case 21:
                m_FCoinBuy1Num.text = "[coin]" + info.price;
                break;
            case 22:
                m_FCoinBuy10Num.text = "[coin]" + info.price;
                break;
            case 13:
                m_GoldEndTime = info.lastRanomCardTime + info.totalTime;
                m_GoldTotalTime = info.totalTime;

                GoldFreeCount();
                break;
            case 11:
                m_FGoldBuy1Num.text = "[gold]" + info.price;
                break;
            case 12:
                m_FGoldBuy10Num.text = "[gold]" + info.price;
                break;
        }
    }

    /// <summary>
    /// Reply to any purchase. An empty card list only closes the wait screen and leaves the front
    /// panel as it was.
    /// </summary>
    public void On_BuyItemSuccAck(SBuyItemInfo info, VecItemInfoSimple cardVec)
    {
        Debug.Log("OKOKOOOOOOOOOOOOOOOOOOOOOOOOOOO");
        PanelManagerCtrl.HideWait();

        if (cardVec.Count == 0)
        {
            return;
        }

        m_CardVec = cardVec;

        NGUITools.SetActive(m_FrontPanel, false);
        NGUITools.SetActive(m_AfterPanel, false);

        // Both panels and the top bar are hidden while the summon effect plays. CloseAfterDelegate
        // shows them again.
        PanelManagerCtrl.GetDialogComponent<Panel_Top>("TopUI_Dlg").Hide(0f);
        
        PanelManagerCtrl.ShowDialog("SummonEffect_Dlg");
        Panel_SummonEffect panel = PanelManagerCtrl.GetDialogComponent<Panel_SummonEffect>("SummonEffect_Dlg");
        panel.OnCloseEffect = OnCloseEffect;

        // The effect variant follows the currency of the draw type set by the last front-panel
        // button.
        if(m_CurLuckDrawType == LuckDrawType.eGoldFree || m_CurLuckDrawType == LuckDrawType.eGoldSingle || m_CurLuckDrawType == LuckDrawType.eGoldTen)
        {
            panel.Set(0);
        }
        else
        {
            panel.Set(1);
        }
    }

    private void OnCloseEffect()
    {
        // Runs when the summon effect closes, so results appear only after it.
        ShowItem(m_CardVec);
    }

    /// <summary>
    /// Copies prices and clears the slots left from the previous draw first. A single result goes
    /// into m_bagItem right away. Several results are left to Update, starting from slot 0 with the
    /// after-panel buttons locked.
    /// </summary>
    void ShowItem(VecItemInfoSimple cardVec)
    {
        NGUITools.SetActive(m_AfterPanel, true);

        SetAfterPrice();

        HideItemList();

        if (cardVec.Count == 1)
        {
            itemInfoSimple titemInfoSimple = (itemInfoSimple)cardVec[0];

            NGUITools.SetActive(m_bagItem.gameObject, true);
            m_bagItem.Set(titemInfoSimple.itemID, titemInfoSimple.Count);

            TweenScale scale = m_bagItem.GetComponent<TweenScale>();
            scale.Reset();
            scale.Play(true);

            SetCard(titemInfoSimple);
			
			SetNewShard(titemInfoSimple);
        }
        else
        {
            index = 0;
            isMove = true;

            isBuy = false;
        }
    }

    IEnumerator SetItemList(VecItemInfoSimple cardVec)
    {
        for (int i = 0; i < cardVec.Count; i++)
        {
            itemInfoSimple titemInfoSimple = (itemInfoSimple)cardVec[i];
            
            yield return null;

            yield return new WaitForSeconds(0.13f);

            NGUITools.SetActive(m_bagItemList[i].gameObject, true);
            m_bagItemList[i].Set(titemInfoSimple.itemID, titemInfoSimple.Count);

            TweenScale scale = m_bagItemList[i].GetComponent<TweenScale>();
            scale.Reset();
            scale.Play(true);

            SetCard(titemInfoSimple);

			SetNewShard(titemInfoSimple);

            scale.onFinished += TweenFinished;
        }
    }

    /// <summary>
    /// Shows m_CardVec[index] in the slot with the same index and plays its scale tween. Indexes
    /// past the card count are ignored.
    /// </summary>
    void LastSetItem()
    {
        if (index >= m_CardVec.Count)
        {
            return;
        }

        itemInfoSimple titemInfoSimple = (itemInfoSimple)m_CardVec[index];

        NGUITools.SetActive(m_bagItemList[index].gameObject, true);
        m_bagItemList[index].Set(titemInfoSimple.itemID, titemInfoSimple.Count);

        TweenScale scale = m_bagItemList[index].GetComponent<TweenScale>();
        scale.Reset();
        scale.Play(true);

        SetCard(titemInfoSimple);
		SetNewShard(titemInfoSimple);
    }

    /// <summary>
    /// Only ids in CardData count as cards. A whole card, not a fragment, closes any new-shard
    /// dialog, hides the results and pauses the reveal. The NewCard dialog's close callback then
    /// reopens them.
    /// </summary>
    void SetCard(itemInfoSimple titemInfoSimple)
    {

        if (DataManager.Instance.CardData.ContainsKey(titemInfoSimple.itemID))
        {

            CardInfo card = new CardInfo(titemInfoSimple.itemID);

            if (card.IsFragment == false)
            {
                MenuObject.Instance.On_CloseNewShardDlg();

                NGUITools.SetActive(m_AfterPanel, false);

                isMove = false;

                PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                Panel_NewCard panel = PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg");
                panel.Set(titemInfoSimple.itemID);

                panel.onClickClose = CloseCardDelegate;
            }
        }
    }

    /// <summary>
    /// Shown for each revealed item that CardTool reports as a new shard.
    /// </summary>
    void SetNewShard(itemInfoSimple titemInfoSimple)
    {
        if(CardTool.IsNewShard(titemInfoSimple.itemID))
        {
            PanelManagerCtrl.ShowDialog("NewShard_Dlg");
            Panel_NewShard panel = PanelManagerCtrl.GetDialogComponent<Panel_NewShard>("NewShard_Dlg");
            panel.Set(titemInfoSimple.itemID);
        }
    }

    /// <summary>
    /// Hides all result slots so a smaller draw does not show items from an earlier larger one.
    /// </summary>
    void HideItemList()
    {
        for (int i = 0; i < m_bagItemList.Count; i++)
        {
            NGUITools.SetActive(m_bagItemList[i].gameObject, false);
        }

        NGUITools.SetActive(m_bagItem.gameObject, false);
    }

    void TweenFinished(NGUITweener tween)
    {

    }

    /// <summary>
    /// The free path uses the same test as CoinFreeCount: free draws remaining and the timer
    /// passed. Otherwise a paid single coin draw is sent. SaveOldCard is called before each
    /// request.
    /// </summary>
    void CoinBuy1BtnDelegate(GameObject tObj)
    {
        if (isClick == false)
        {
            return;
        }

        isClick = false;

        PlayerInfoDataTool.SaveOldCard();
        PanelManagerCtrl.ShowWait();

        // m_CurLuckDrawType is set before sending so On_BuyItemSuccAck and the after panel know
        // which currency was used.
        if (m_CoinCurFreeCount > 0 && m_CoinEndTime <= SyncTime.GetSystemTimeLong())
        {
            m_CurLuckDrawType = LuckDrawType.eCoinFree;
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBagForFree(GetBuyInfo(LuckDrawType.eCoinFree)));
        }
        else
        {
            m_CurLuckDrawType = LuckDrawType.eCoinSingle;
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(GetBuyInfo(LuckDrawType.eCoinSingle), 0));
        }
    }

    void CoinBuy10BtnDelegate(GameObject tObj)
    {
        if (isClick == false)
        {
            return;
        }
        isClick = false;

        PlayerInfoDataTool.SaveOldCard();


        m_CurLuckDrawType = LuckDrawType.eCoinTen;
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(GetBuyInfo(LuckDrawType.eCoinTen), 0));
    }

    void GoldBuy1BtnDelegate(GameObject tObj)
    {
        if (isClick == false)
        {
            return;

        }
        isClick = false;

        PlayerInfoDataTool.SaveOldCard();
        PanelManagerCtrl.ShowWait();

        Debug.LogError("GoldBuy1BtnDelegate" + Time.realtimeSinceStartup);

        // Gold is free only when GoldFreeCount has set the count to 1 and the timer has passed.
        if (m_GoldCurFreeCount == 1 && m_GoldEndTime <= SyncTime.GetSystemTimeLong())
        {
            m_CurLuckDrawType = LuckDrawType.eGoldFree;
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBagForFree(GetBuyInfo(LuckDrawType.eGoldFree)));

        }
        else
        {
            m_CurLuckDrawType = LuckDrawType.eGoldSingle;
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(GetBuyInfo(LuckDrawType.eGoldSingle), 0));
        }
    }

    void GoldBuy10BtnDelegate(GameObject tObj)
    {
        if (isClick == false)
        {
            return;
        }
        isClick = false;

        PlayerInfoDataTool.SaveOldCard();


        m_CurLuckDrawType = LuckDrawType.eGoldTen;
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(GetBuyInfo(LuckDrawType.eGoldTen), 0));
    }

    /// <summary>
    /// Returns from the results to the front panel and shows the top bar hidden in
    /// On_BuyItemSuccAck.
    /// </summary>
    void CloseAfterDelegate(GameObject tObj)
    {
        PanelManagerCtrl.GetDialogComponent<Panel_Top>("TopUI_Dlg").Show(0f);
        NGUITools.SetActive(m_FrontPanel, true);
        NGUITools.SetActive(m_AfterPanel, false);
    }

    /// <summary>
    /// Called when the new-card dialog closes. It reopens the results and restarts the reveal when
    /// index is above zero. If every slot was already passed, Update ends the reveal on its next
    /// interval.
    /// </summary>
    void CloseCardDelegate()
    {
        NGUITools.SetActive(m_AfterPanel, true);

        if (index > 0)
        {
            isMove = true;
        }
    }

    /// <summary>
    /// Repeats a paid single draw in the currency of the last front-panel draw; a free draw repeats
    /// as a paid one. m_CurLuckDrawType is not changed here.
    /// </summary>
    void AfterBuy1BtnDelegate(GameObject tObj)
    {
        if (isBuy == false)
        {
            return;
        }
        PlayerInfoDataTool.SaveOldCard();

        PanelManagerCtrl.ShowWait();

        if (m_CurLuckDrawType == LuckDrawType.eGoldFree || m_CurLuckDrawType == LuckDrawType.eGoldSingle || m_CurLuckDrawType == LuckDrawType.eGoldTen)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(GetBuyInfo(LuckDrawType.eGoldSingle), 0));
        }
        else
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(GetBuyInfo(LuckDrawType.eCoinSingle), 0));
        }
    }

    /// <summary>
    /// Same as AfterBuy1BtnDelegate for the ten-draw, using the currency of the last front-panel
    /// draw.
    /// </summary>
    void AfterBuy10BtnDelegate(GameObject tObj)
    {
        if (isBuy == false)
        {
            return;
        }
        PlayerInfoDataTool.SaveOldCard();

        PanelManagerCtrl.ShowWait();

        if (m_CurLuckDrawType == LuckDrawType.eGoldFree || m_CurLuckDrawType == LuckDrawType.eGoldSingle || m_CurLuckDrawType == LuckDrawType.eGoldTen)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(GetBuyInfo(LuckDrawType.eGoldTen), 0));
        }
        else
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(GetBuyInfo(LuckDrawType.eCoinTen), 0));
        }
    }

    /// <summary>
    /// The after-panel prices are copied from the front-panel labels, so they show whatever
    /// SetBuyPrice last wrote for that currency.
    /// </summary>
    void SetAfterPrice()
    {
        if (m_CurLuckDrawType == LuckDrawType.eGoldFree || m_CurLuckDrawType == LuckDrawType.eGoldSingle || m_CurLuckDrawType == LuckDrawType.eGoldTen)
        {
            m_Buy1Num.text = m_FGoldBuy1Num.text;
            m_Buy10Num.text = m_FGoldBuy10Num.text;
        }
        else
        {
            m_Buy1Num.text = m_FCoinBuy1Num.text;
            m_Buy10Num.text = m_FCoinBuy10Num.text;
        }
    }

    /// <summary>
    /// A subscriber to onBackDelegate takes the place of the default MoveBack. Either way, the
    /// new-shard dialog is closed afterwards.
    /// </summary>
    void CloseBtnDelegate(GameObject tObj)
    {
        if (onBackDelegate != null)
        {
            onBackDelegate();
        }
        else
        {
            PanelManagerCtrl.MoveBack();
        }

        MenuObject.Instance.On_CloseNewShardDlg();
    }
}
