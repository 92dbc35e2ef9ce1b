/*
 * Shows a shop panel whose tab buttons switch among several shop types, each listing purchasable
 * items with regular or discounted prices and buy limits. Start subscribes to MenuObject's
 * shop-data, shop-buy and dedicate events and opens the first tab; OnDestroy removes the same
 * handlers. A tab click stores the type in m_ShopType and calls SendShopType, which rebuilds the
 * list from m_ShopDataDic if that type is cached, or otherwise sends a server request. OnShopData
 * then fills the cache and rebuilds. InitShopData spawns one ShopItem01 per item across coroutine
 * frames, GetDiscountInfo sets each item's price and count, and OnShopBuy updates the cached
 * counters and the matching item after a purchase.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Panel_Shop : MonoBehaviour {
    public class ShopData
    {
        public int mNextRefreshTime;
        public int mPlayerRefreshCount;
        public int mRefreshNeedGold;
        public bool mHasActivities;
        public vectorShopItems mShopItems;
    }

    public delegate void OnBackDelegate();
    /// <summary>
    /// Raised by the close button instead of PanelManagerCtrl.MoveBack when any handler is
    /// attached.
    /// </summary>
    public event OnBackDelegate onBackDelegate;

    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_GroceriesBtn;
    [SerializeField]
    private XUIButton m_EternalBtn;
    [SerializeField]
    private XUIButton m_ArenaBtn;
    [SerializeField]
    private XUIButton m_VipBtn;
    [SerializeField]
    private XUIButton m_GuildBtn;

    [SerializeField]
    private XUIButton m_RefreshBtn;
    [SerializeField]
    private NGUILabel m_Refresh;

    [SerializeField]
    private GameObject m_ShopItemPrefab;

    [SerializeField]
    private NGUIGrid m_Gird;
    [SerializeField]
    private NGUIDraggablePanel m_Panel;
    [SerializeField]
    private NGUISprite m_ResIcon;
    [SerializeField]
    private NGUILabel m_ResNum;

    /// <summary>
    /// timeLast counts seconds since the refresh button cleared isRefresh; once it reaches
    /// timeInterval (10 s), Update sets isRefresh back to true.
    /// </summary>
    private float timeLast = 0;
    private float timeInterval = 10;
    /// <summary>
    /// Next refresh time of the shown shop as sent by the server, formatted every frame by Update;
    /// mRefreshNeedGold is the refresh cost from ShopTypeData shown in the confirm text.
    /// </summary>
    private int mNextRefreshTime = 0;
    private int mRefreshNeedGold;
    private long lostShopRefreshtime;

    /// <summary>
    /// Spawned item views in creation order; HideShopItem destroys and clears them before each
    /// rebuild.
    /// </summary>
    private List<ShopItem01> m_ShopItemList= new List<ShopItem01>();
    private EShopType m_ShopType = new EShopType();
    /// <summary>
    /// Server shop data cached per shop type, keyed by EShopType.Get(); OnShopBuy and
    /// GetDiscountInfo index it directly, so the current type must already be cached before they
    /// run.
    /// </summary>
    private Dictionary<int, ShopDatas> m_ShopDataDic = new Dictionary<int,ShopDatas>();
    private Dictionary<int, int> m_DetailDic = new Dictionary<int, int>();

    private bool isRefresh = true;
    private long RaidRefreshtime;
    /// <summary>
    /// Holds the running InitShopData build so a new build can stop it before starting, keeping two
    /// builds from appending to m_ShopItemList at once.
    /// </summary>
    private Coroutine m_InitShopCoroutine;
    // Use this for initialization
    void Start()
    {

        if (Panel_Top.Instance != null) { Panel_Top.Instance.OnNewPanelShowBgInit(); }

        MenuObject.Instance.OnShopDatas += new MenuObject.On_ShopDatas_succeed(OnShopData);
        MenuObject.Instance.OnShopBuy += new MenuObject.On_ShopBuy_succeed(OnShopBuy);
        MenuObject.Instance.onGuild_DedicateUpdate += OnDedicateUpdate;
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_GroceriesBtn.AddClickDelegate(EternalBtnDelegate);
        // m_EternalBtn opens the EST_INVADE shop; OpenShop checks this same button for that type.
        m_EternalBtn.AddClickDelegate(GroceriesBtnDelegate);
        m_ArenaBtn.AddClickDelegate(ArenaBtnDelegate);
        m_VipBtn.AddClickDelegate(VipBtnDelegate);
        m_GuildBtn.AddClickDelegate(GuildBtnDelegate);

        m_RefreshBtn.AddClickDelegate(ResfreshBtnDelegate);
        // m_ShopType starts as a fresh EShopType, so when its value is EST_NONE, OpenShop with
        // EST_NONE selects the EST_INVADE tab and loads it.
        if (m_ShopType.Get() == (int)EShopType.EST_NONE)
        {
            m_ShopType.Set((int)EShopType.EST_NONE);
            OpenShop(m_ShopType.Get());
        }

        // Players with no clan cannot open the guild tab; GuildBtnDelegate repeats the Clan check
        // for calls made from code.
        if (PlayerInfomation.Instance.Clan == null)
        {
            m_GuildBtn.isEnabled = false;
        }
    }

    void Update()
    {
        if (!isRefresh)
        {
            timeLast += Time.deltaTime;
            if (timeLast >= timeInterval)
            {
                timeLast = 0;
                isRefresh = true;
            }
        }
        // Rewritten every frame so the countdown stays current without a separate timer.
        m_Refresh.text = string.Format(StringLoc.Loc("eShop_RefreshTime"), PlayerInfoDataTool.LeftTime03_Hour(mNextRefreshTime));
    }

    void OnDestroy()
    {
        // Removing a newly built delegate works because C# delegate equality compares target and
        // method, so this removes the handler added in Start.
        MenuObject.Instance.OnShopDatas -= new MenuObject.On_ShopDatas_succeed(OnShopData);
        MenuObject.Instance.OnShopBuy -= new MenuObject.On_ShopBuy_succeed(OnShopBuy);
        MenuObject.Instance.onGuild_DedicateUpdate -= OnDedicateUpdate;
    }

    /// <summary>
    /// Handles a server shop-data reply: it caches Datas under its type, replacing any earlier
    /// entry, and applies that shop's refresh settings. It then restarts the list build from
    /// Datas.Items.
    /// </summary>
    void OnShopData(EShopType Type, ShopDatas Datas)
    {
        if (!m_ShopDataDic.ContainsKey(Type.Get()))
        {
            m_ShopDataDic.Add(Type.Get(), Datas);
        }
        else
        {
            m_ShopDataDic[Type.Get()] = Datas;
        }
        ShopTypeData ShopTypeData = DataManager.Instance.ShopTypeData[Datas.Id];
        // The refresh button shows only when the shop's ShopTypeData.IsRefresh is nonzero.
        NGUITools.SetActive(m_RefreshBtn.gameObject, ShopTypeData.IsRefresh == 0 ? false : true);
        mNextRefreshTime = (int)Datas.NextRefreshTime;
        mRefreshNeedGold = ShopTypeData.RefreshCostCount;
        if (m_InitShopCoroutine != null) { StopCoroutine(m_InitShopCoroutine); }
        m_InitShopCoroutine = StartCoroutine(InitShopData(Datas.Items));
    }

    /// <summary>
    /// Records one purchase of item id in the cached data, then updates that item's view and the
    /// currency label. The type must be in m_ShopDataDic, since the Dictionary indexer throws
    /// KeyNotFoundException for a missing key.
    /// </summary>
    void OnShopBuy(EShopType Type, int id)
    {
        //Close BuyItemTips_Dlg
        PanelManagerCtrl.GetDialogComponent<ItemTips>("BuyItemTips_Dlg").Hide();

        ShopDetailData Info = DataManager.Instance.ShopDetailData[id];
        // DiscountType 0 items have only the regular limit, so each purchase raises BuyCount.
        if (m_ShopDataDic[Type.Get()].Items[id].DiscountType == 0) 
        {
            m_ShopDataDic[Type.Get()].Items[id].BuyCount++;
        }
        // For discounted items, purchases first use the discount allowance. With
        // Info.DiscountBuyCount 2, the first buy adds the entry at 1, the second raises it to 2,
        // and the third finds it equal to the limit and raises the regular BuyCount.
        if (m_ShopDataDic[Type.Get()].Items[id].DiscountType == 2 || m_ShopDataDic[Type.Get()].Items[id].DiscountType == 1)
        {
            if (m_ShopDataDic[Type.Get()].DiscountBuyCount.ContainsKey(id))
            {
                if (m_ShopDataDic[Type.Get()].DiscountBuyCount[id] == Info.DiscountBuyCount)
                {
                    m_ShopDataDic[Type.Get()].Items[id].BuyCount++;
                }
                else { 
                    m_ShopDataDic[Type.Get()].DiscountBuyCount[id]++;
                }
            }
            else
            {
                m_ShopDataDic[Type.Get()].DiscountBuyCount.Add(id, 1);
            }
        }
        // Only the view whose m_ItemIndex equals id is updated; the rest keep their state.
        for (int i = 0; i != m_ShopItemList.Count; i++)
        {
            if (m_ShopItemList[i].m_ItemIndex == id)
            {
                if (m_ShopDataDic[Type.Get()].Items[id].DiscountType == 0)
                {
                    if (m_ShopDataDic[Type.Get()].Items[id].BuyCount == Info.BuyCount) { m_ShopItemList[i].ShowSoldOut(); }
                    m_ShopItemList[i].SetBuyNum(m_ShopDataDic[Type.Get()].Items[id].BuyCount, Info.BuyCount);
                }
                else if (m_ShopDataDic[Type.Get()].DiscountBuyCount.ContainsKey(id))
                {
                    // Once the discount allowance is used up, the view falls back to the regular
                    // price, or to sold out if the regular limit is also reached.
                    if (m_ShopDataDic[Type.Get()].DiscountBuyCount[id] == Info.DiscountBuyCount)
                    {
                        if (m_ShopDataDic[Type.Get()].Items[id].BuyCount == Info.BuyCount) { m_ShopItemList[i].ShowSoldOut(); }
                        else { m_ShopItemList[i].SetPrice(0, Info.CostCount, Info.CostGoodsId); }
                        m_ShopItemList[i].SetBuyNum(m_ShopDataDic[Type.Get()].Items[id].BuyCount, Info.BuyCount);
                    }
                    else { m_ShopItemList[i].SetBuyNum(m_ShopDataDic[Type.Get()].DiscountBuyCount[id], Info.DiscountBuyCount); }
                }
            }
        }
        // Purchases change the player's currency, so the balance label is refreshed.
        SetMoney();
    }

    void OnShop_Buy_Succeed(int Postion, int id, int BuyCount)
    {
        
    }

    /// <summary>
    /// Removes item id from the cached data of the current shop type; it does nothing when that
    /// type or item is not cached.
    /// </summary>
    void DeleteItemData(int id)
    {
        if (m_ShopDataDic.ContainsKey((int)m_ShopType.Get()))
        {
            ShopDatas ShopDatas = m_ShopDataDic[m_ShopType.Get()];
            if (ShopDatas.Items.ContainsKey(id)) 
            {
                ShopDatas.Items.Remove(id);
            }
        }
    }

    /// <summary>
    /// Updates the currency label only while the EST_DMons shop is shown, because other tabs show a
    /// different currency.
    /// </summary>
    void OnDedicateUpdate()
    {
        if (m_ShopType.Get() == (int)EShopType.EST_DMons)
        {
            m_ResIcon.spriteName = "GuildDedicateMoney";
            m_ResIcon.MakePixelPerfect();
            m_ResNum.text = PlayerInfomation.Instance.Clan.MyDedicate.ToString();
        }
    }

    /// <summary>
    /// Sets the currency icon and balance for the current shop type. Any type not in the switch,
    /// such as EST_NONE, leaves both empty.
    /// </summary>
    void SetMoney()
    {
        if (m_ResNum == null) { return; }
        string ResIcon = string.Empty;
        string ResNum = string.Empty;
        switch (m_ShopType.Get())
        {
            case (int)EShopType.EST_INVADE:
                ResIcon = "Lostisland";
                ResNum = PlayerInfomation.Instance.LostIslandMoney.ToString();
                break;
            case (int)EShopType.EST_ETERNAL:
                ResIcon = "RaidBossMoney";
                ResNum = PlayerInfomation.Instance.BossMoney.ToString();
                break;
            case (int)EShopType.EST_ARENA:
                ResIcon = "PVPMoney";
                ResNum = PlayerInfomation.Instance.pvpMoney.ToString();
                break;
            case (int)EShopType.EST_VIP:
                ResIcon = "Gold";
                ResNum = PlayerInfomation.Instance.Gold.ToString();
                break;
            case (int)EShopType.EST_DMons:
                ResIcon = "GuildDedicateMoney";
                ResNum = PlayerInfomation.Instance.Clan.MyDedicate.ToString();
                break;
        }

        m_ResIcon.spriteName = ResIcon;
        m_ResIcon.MakePixelPerfect();
        m_ResNum.text = ResNum;
    }
    /// <summary>
    /// Detaching before Destroy keeps the grid from counting these objects, since Unity destroys
    /// them only at the end of the frame.
    /// </summary>
    void HideShopItem()
    {
        for (int i = 0; i != m_ShopItemList.Count; i++)
        {
            m_ShopItemList[i].transform.parent = null;
            Destroy(m_ShopItemList[i].gameObject);
        }
        m_ShopItemList.Clear();
    }

    /// <summary>
    /// Rebuilds the item views from shopItems. Items whose goods have no ItemData entry are
    /// skipped; the rest are created one by one across frames.
    /// </summary>
    IEnumerator InitShopData(MapShopItems shopItems)
    {
        List<ShopItem> shopList = new List<ShopItem>();
        foreach (ShopItem info in shopItems.Values) 
        {
            ShopDetailData detail = DataManager.Instance.ShopDetailData[info.Id];
            if (DataManager.Instance.ItemData.ContainsKey(detail.GoodsId))
            {
                shopList.Add(info);
            }
        }
        // Old views are cleared only after filtering, right before new ones are added.
        HideShopItem();
        
        // Number of columns for a two-row layout, rounded up: 5 items give 5/2 + 1 = 3.
        int line = shopList.Count / 2 + (shopList.Count % 2 != 0 ? 1 : 0);
        m_Gird.maxPerLine = line;
        for (int i = 0; i < shopList.Count; i++ ) 
        {
            // Item i goes to column x in row y, filling each column top then bottom. For 5 items
            // and 3 columns, i = 0..4 get names 01, 04, 02, 05, 03, so the names count across the
            // rows.
            int index = i+1;
            int x = index / 2 + (index % 2 == 1 ? 1 : 0);
            int y = index % 2 == 0 ? 2 : 1;

            GameObject tItem = NGUITools.AddChild(m_Gird.gameObject, m_ShopItemPrefab.gameObject);
            // Each item stays inactive until it is configured and a frame has passed, then it is
            // shown and the grid is repositioned. Items appear one at a time; if this coroutine is
            // stopped, views already added remain in m_ShopItemList for the next HideShopItem.
            NGUITools.SetActive(tItem, false);
            ShopItem01 item = tItem.GetComponent<ShopItem01>();
            XUIButton itemBtn = tItem.GetComponent<XUIButton>();
            int Name = (y - 1) * line + x;
            // Zero padding keeps one- and two-digit names in string order up to 99.
            if (Name < 10) { tItem.name = "0"+Name.ToString(); }
            else {tItem.name = Name.ToString(); }
            itemBtn.AddClickDelegate(ShopItemBtnDelegate);
            item.Set(shopList[i], m_ShopType, true);
            GetDiscountInfo(item, shopList[i]);
            m_ShopItemList.Add(item);
            yield return null;
            yield return new WaitForSeconds(0.01f);
            NGUITools.SetActive(tItem, true);
            m_Gird.Reposition();
        }
        // Scrolls the panel back to its start once every item is placed.
        m_Panel.ResetPosition();
    }

    /// <summary>
    /// Sets the price and bought/limit counts of one view from its detail data and the cached
    /// counters for the current type.
    /// </summary>
    void GetDiscountInfo(ShopItem01 item, ShopItem itemData)
    {
        ShopDetailData Info = DataManager.Instance.ShopDetailData[itemData.Id];
        // Items with Info.DiscountTpye 0 have regular pricing and are shown as sold out once
        // BuyCount reaches Info.BuyCount.
        if (Info.DiscountTpye == 0)
        {
            if (Info.BuyCount > m_ShopDataDic[m_ShopType.Get()].Items[(int)itemData.Id].BuyCount)
            {
                item.SetPrice(0, Info.CostCount, Info.CostGoodsId);
            }
            else { item.ShowSoldOut(); }
            item.SetBuyNum(m_ShopDataDic[m_ShopType.Get()].Items[(int)itemData.Id].BuyCount, Info.BuyCount);
        }
        else {
            if (m_ShopDataDic.ContainsKey(m_ShopType.Get()))
            {
                if (m_ShopDataDic[m_ShopType.Get()].DiscountBuyCount.ContainsKey(itemData.Id))
                {
                    // The discount allowance is not yet used up, so the discounted price is shown.
                    if (Info.DiscountBuyCount > m_ShopDataDic[m_ShopType.Get()].DiscountBuyCount[itemData.Id])
                    {
                        if (itemData.DiscountType == 1)
                        {
                            // Type 1 discounts scale the cost by DiscountR and round half up:
                            // CostCount 30 with DiscountR 0.85 gives (int)(25.5 + 0.5) = 26.
                            int DiscountCostCount = (int)(Info.CostCount * (Info.DiscountR) + 0.5f);
                            item.SetPrice(Info.DiscountR, DiscountCostCount, Info.CostGoodsId);
                        }
                        else 
                        {
                            // Other discount types use a fixed DiscountCostCount paid in
                            // DiscountCostId goods instead of a ratio.
                            item.SetPrice(0, Info.DiscountCostCount, Info.DiscountCostId);
                        }
                        item.SetBuyNum(m_ShopDataDic[m_ShopType.Get()].DiscountBuyCount[itemData.Id], Info.DiscountBuyCount);
                    }
                    else if (Info.DiscountBuyCount == m_ShopDataDic[m_ShopType.Get()].DiscountBuyCount[itemData.Id] && itemData.BuyCount == Info.BuyCount)
                    {
                        item.ShowSoldOut();
                        item.SetBuyNum(m_ShopDataDic[m_ShopType.Get()].Items[(int)itemData.Id].BuyCount, Info.BuyCount);
                    }
                    else
                    {
                        item.SetPrice(0, Info.CostCount, Info.CostGoodsId);
                        item.SetBuyNum(m_ShopDataDic[m_ShopType.Get()].Items[(int)itemData.Id].BuyCount, Info.BuyCount);
                    }
                }
                else
                {
                    if (itemData.DiscountType == 1)
                    {
                        item.SetPrice(Info.DiscountR, (int)(Info.CostCount * (Info.DiscountR) + (0.5f)), Info.CostGoodsId);
                    }
                    else
                    {
                        item.SetPrice(0, Info.DiscountCostCount, Info.DiscountCostId);
                    }
                    item.SetBuyNum(0, Info.DiscountBuyCount);
                }
            }
        }
    }

    IEnumerator InitInfoCreate()
    {
        yield return null;
        yield return new WaitForSeconds(0.13f);
        m_Gird.Reposition();
    }

    /// <summary>
    /// Checks the VIP requirement, then the guild requirement, and shows a tip for the first one
    /// not met. Only when both pass, and the item is buyable with data, does it open the buy
    /// dialog, whose button calls the item's OnClickBuy.
    /// </summary>
    void ShopItemBtnDelegate(GameObject tObj)
    {
        ShopItem01 itemBtn = tObj.GetComponent<ShopItem01>();
        if (!itemBtn.isVip) 
        {
            PanelManagerCtrl.ShowPopup(String.Format(StringLoc.Loc("tVIPTips"), itemBtn.m_NeedVipLv));
        }
        else if (!itemBtn.isGuild) 
        {
            PanelManagerCtrl.ShowPopup(String.Format(StringLoc.Loc("tGuildTips"), itemBtn.m_NeedGuildLv));
        }
        else if (itemBtn.isBuy && itemBtn.m_ItemData != null)
        {
            PanelManagerCtrl.ShowDialog("BuyItemTips_Dlg");
            PanelManagerCtrl.GetDialogComponent<ItemTips>("BuyItemTips_Dlg").Set(itemBtn.m_ItemData, itemBtn.m_ItemNum, itemBtn.m_SurplusBuyNum, itemBtn.m_OriginalPrice, itemBtn.m_PresentPrice);
            PanelManagerCtrl.GetDialogComponent<ItemTips>("BuyItemTips_Dlg").onClickBtn = itemBtn.OnClickBuy;
        }
    }

    /// <summary>
    /// A null result tells SendShopType that this type must be requested from the server.
    /// </summary>
    ShopDatas GetShopData(EShopType type)
    {
        if (m_ShopDataDic.ContainsKey(type.Get()))
        {
            return m_ShopDataDic[type.Get()];
        }
        return null;
    }

    void GroceriesBtnDelegate(GameObject tObj)
    {
        // Clicking the tab that is already selected does nothing, so the list is not rebuilt.
        if (m_ShopType.Get() == (int)EShopType.EST_INVADE) { return; }
        m_ShopType.Set((int)EShopType.EST_INVADE);
        SendShopType();
    }

    void EternalBtnDelegate(GameObject tObj)
    {
        if (m_ShopType.Get() == (int)EShopType.EST_ETERNAL) { return; }
        m_ShopType.Set((int)EShopType.EST_ETERNAL);
        SendShopType();
    }

    void ArenaBtnDelegate(GameObject tObj)
    {
        if (m_ShopType.Get() == (int)EShopType.EST_ARENA) { return; }
        m_ShopType.Set((int)EShopType.EST_ARENA);
        SendShopType();
    }

    void VipBtnDelegate(GameObject tObj)
    {
        if (m_ShopType.Get() == (int)EShopType.EST_VIP) { return; }
        m_ShopType.Set((int)EShopType.EST_VIP);
        SendShopType();
    }

    void GuildBtnDelegate(GameObject tObj)
    {
        if (PlayerInfomation.Instance.Clan == null)
        {
            return;
        }
        if (m_ShopType.Get() == (int)EShopType.EST_DMons) { return; }
        m_ShopType.Set((int)EShopType.EST_DMons);
        SendShopType();
    }

    /// <summary>
    /// Shows the selected shop type. Cached data rebuilds the list at once; otherwise a wait
    /// indicator shows and a request is sent, and OnShopData builds the list when the reply
    /// arrives.
    /// </summary>
    void SendShopType()
    {
        ShopDatas shopdata = this.GetShopData(this.m_ShopType);
        if (shopdata != null)
        {
            ShopTypeData ShopTypeData = DataManager.Instance.ShopTypeData[shopdata.Id];
            NGUITools.SetActive(m_RefreshBtn.gameObject, ShopTypeData.IsRefresh == 0 ? false : true);
            mNextRefreshTime = (int)shopdata.NextRefreshTime;
            mRefreshNeedGold = ShopTypeData.RefreshCostCount;
            if (m_InitShopCoroutine != null) { StopCoroutine(m_InitShopCoroutine); }
            m_InitShopCoroutine = StartCoroutine(InitShopData(shopdata.Items));
        }
        else
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolShop_SendRequest.ShopDatas_request(m_ShopType));
        }
        // Runs in both cases so the currency label matches the new tab even before data arrives.
        SetMoney();
    }

    void ResfreshBtnDelegate(GameObject tObj)
    {
        // Clearing isRefresh starts the 10-second timer in Update.
        isRefresh = false;
        PanelManagerCtrl.ShowConfirm(string.Format( StringLoc.Loc("UI_ShopResfresh"),mRefreshNeedGold), PopRequestGame);
    }

    void PopRequestGame(PopupEndResult _Result)
    {
        // Only a confirmed popup sends the refresh request for the current shop type.
        if (_Result == PopupEndResult.PER_OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolShop_SendRequest.ShopRefresh_request(m_ShopType));
        }
    }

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
    }

    /// <summary>
    /// Unchecks every tab, then selects the tab for type by calling its click handler. Because the
    /// handlers return early on the current type, opening the shop already shown only updates the
    /// checkboxes.
    /// </summary>
    public void OpenShop(int type)
    {
        SetBtnCheck(m_EternalBtn, false);
        SetBtnCheck(m_GroceriesBtn, false);
        SetBtnCheck(m_ArenaBtn, false);
        SetBtnCheck(m_VipBtn, false);
        SetBtnCheck(m_GuildBtn, false);
        switch (type)
        {
            case (int)EShopType.EST_INVADE:
                GroceriesBtnDelegate(m_EternalBtn.gameObject);
                SetBtnCheck(m_EternalBtn, true);
                break;
            case (int)EShopType.EST_ETERNAL:
                break;
            case (int)EShopType.EST_ARENA:
                ArenaBtnDelegate(m_ArenaBtn.gameObject);
                SetBtnCheck(m_ArenaBtn, true);
                break;
            case (int)EShopType.EST_VIP:
                VipBtnDelegate(m_VipBtn.gameObject);
                SetBtnCheck(m_VipBtn, true);
                break;
            case (int)EShopType.EST_DMons:
                GuildBtnDelegate(m_GuildBtn.gameObject);
                SetBtnCheck(m_GuildBtn, true);
                break;
            case (int)EShopType.EST_NONE:
                GroceriesBtnDelegate(m_EternalBtn.gameObject);
                SetBtnCheck(m_EternalBtn, true);
                break;
        }
    }

    /// <summary>
    /// The button must carry an NGUICheckbox; GetComponent returns null otherwise, and setting
    /// isChecked then throws.
    /// </summary>
    void SetBtnCheck(XUIButton btn, bool isSelect)
    {
        NGUICheckbox checkbox = btn.gameObject.GetComponent<NGUICheckbox>();
        checkbox.isChecked = isSelect;
    }
}
