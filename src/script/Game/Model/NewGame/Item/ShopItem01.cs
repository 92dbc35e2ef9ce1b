/*
 * Shows one shop goods entry and sends its buy request. Set reads the entry's detail row by id,
 * fills the name, item holder, currency icon and price strings for the discount type, then applies
 * the display condition (IsCan) and the unlock condition (IsLock); IsLock can clear isBuy.
 * SetPrice, SetBuyNum and ShowSoldOut later adjust the price, remaining count and sold-out mask.
 * The public flags and need/price properties hold this state for other code to read. OnClickBuy
 * sends the stored shop type and id.
 */
using UnityEngine;
using System.Security.Policy;

/// <summary>
/// 商店道具item
/// </summary>
public class ShopItem01 : MonoBehaviour
{
    /// <summary>
    /// Quantity of goods per purchase, copied from the detail row's GoodsCount.
    /// </summary>
    public int m_ItemNum { get; private set; }
    /// <summary>
    /// Shop item id, which is also the key into ShopDetailData.
    /// </summary>
    public int m_ItemIndex { get; private set; }
    [SerializeField]
    private GameObject m_VIPTitle;
    [SerializeField]
    private GameObject m_PriceTitle;

    [SerializeField]
    private NGUILabel m_ItemName;

    [SerializeField]
    private BaseBagHolder m_ItemHolder;

    [SerializeField]
    private NGUISprite m_ResIcon;

    [SerializeField]
    private NGUILabel m_ResNum;

    [SerializeField]
    private NGUILabel m_Price;

    [SerializeField]
    private NumItem m_VipLv;

    [SerializeField]
    private GameObject m_MaskObj;

    [SerializeField]
    private GameObject m_UnLock;

    [SerializeField]
    private NGUILabel m_BuyNum;
    //商品数据
    public UseItemData m_ItemData;
    //需要的VIP等级
    public int m_NeedVipLv { get; private set; }
    //需要的公会等级
    public int m_NeedGuildLv { get; private set; }
    //剩余购买次数
    public string m_SurplusBuyNum { get; private set; }
    //原价
    public string m_OriginalPrice { get; private set; }
    //现价
    public string m_PresentPrice { get; private set; }
    //售出标记
    public bool isSell;
    //购买标记
    public bool isBuy = true;

    /// <summary>
    /// Cleared by IsLock when the player's VIP level is below the unlock level. Unlike isBuy, Set
    /// never resets it to true.
    /// </summary>
    public bool isVip = true;

    /// <summary>
    /// Cleared by IsLock when the clan level is too low. Like isVip, Set does not reset it.
    /// </summary>
    public bool isGuild = true;
    //商店商品的数据
    private ShopItem m_ShopItemData;

    private EShopType m_Type;

    /// <summary>
    /// Purchase limit taken from the shop item's BuyCount, checked by SetBuyNum(int).
    /// </summary>
    private int m_BuyCount;

    void Start()
    {
    }

    void Update()
    {
    }

    void ShopItemBtnDelegate(GameObject tObj)
    {

    }

    /// <summary>
    /// 设置item
    /// </summary>
    /// <param name="pVipShopItem"></param>
    public void Set(ShopItem pVipShopItem, EShopType type, bool pActivite)
    {
        // isBuy is reset first because IsLock and the sold-out calls only ever set it to false.
        isBuy = true;
        ShopDetailData tDetailData = DataManager.Instance.ShopDetailData[pVipShopItem.Id];
        m_ItemIndex = pVipShopItem.Id;
        m_Type = type;
        m_ShopItemData = pVipShopItem;

        // The mask, discount title and lock marker start hidden, so a reused item does not carry
        // over a previous entry's state.
        NGUITools.SetActive(m_MaskObj, false);
        NGUITools.SetActive(m_PriceTitle, false);
        NGUITools.SetActive(m_UnLock, false);

        m_ItemNum = tDetailData.GoodsCount;
        m_BuyCount = pVipShopItem.BuyCount;

        //显示商品
        if (DataManager.Instance.ItemData.ContainsKey(tDetailData.GoodsId))
        {
            // Goods missing from ItemData leave the name, m_ItemData and the holder untouched.
            UseItemData pUseItemData = DataManager.Instance.ItemData[tDetailData.GoodsId];
            if (pUseItemData != null)
            {
                m_ItemName.text = pUseItemData.Name;
                m_ItemName.FitLabel();
                m_ItemData = pUseItemData;
            }
            m_ItemHolder.Set(tDetailData.GoodsId, tDetailData.GoodsCount);
        }

        //显示货币类型
        m_ResIcon.spriteName = PlayerInfoDataTool.GetCostIcon(tDetailData.CostGoodsId);
        m_ResIcon.MakePixelPerfect();

        m_PresentPrice = string.Empty;
        m_OriginalPrice = string.Empty;

        NGUITools.SetActive(m_VIPTitle, false);

        // Case 0 sets the present price. Case 1 shows the discounted cost and keeps the full cost
        // as the original price; for example, CostCount 100 with DiscountR 0.8 shows 80. Case 2
        // records only the original price. Any other value leaves both price strings empty.
        switch (pVipShopItem.DiscountType)
        {
            //无折扣
            case 0:
                m_ResNum.text = tDetailData.CostCount.ToString();
                m_PresentPrice = PlayerInfoDataTool.GetSamllCostIcon(tDetailData.CostGoodsId) + " " + tDetailData.CostCount;
                break;
            //百分比折扣
            case 1:
                m_ResNum.text = (tDetailData.CostCount * tDetailData.DiscountR).ToString();
                m_OriginalPrice = PlayerInfoDataTool.GetSamllCostIcon(tDetailData.CostGoodsId) + " " + tDetailData.CostCount;
                break;
            //已有折扣
            case 2:
                m_OriginalPrice = PlayerInfoDataTool.GetSamllCostIcon(tDetailData.CostGoodsId) + " " + tDetailData.CostCount;
                break;
        }

        // Both checks run after the price setup; IsCan can reshow the VIP title that was just
        // hidden.
        IsCan(tDetailData.CanBuyType, tDetailData.CanBuyPara);
        IsLock(tDetailData.UnlockType, tDetailData.UnlockPara);
    }
    /// <summary>
    /// Overrides the price. A positive discount shows the discount title as a percent, so 0.75
    /// shows 75%; zero or less hides it. The present-price string and currency icon are rebuilt
    /// from price and costId.
    /// </summary>
    public void SetPrice(float discount, int price, int costId)
    {
        if (discount > 0)
        {
            NGUITools.SetActive(m_PriceTitle, true);
            m_Price.text = discount * 100 + "%";
        }
        else
        {
            NGUITools.SetActive(m_PriceTitle,false);
        }

        m_PresentPrice = PlayerInfoDataTool.GetSamllCostIcon(costId) + " " + price;
        m_ResNum.text = price.ToString();
        m_ResIcon.spriteName = PlayerInfoDataTool.GetCostIcon(costId);
    }

    public void SetBuyNum(int curNum, int totalNum)
    {
        // Shows remaining over total: curNum 2 of totalNum 5 reads 3/5. The same string is kept in
        // m_SurplusBuyNum.
        m_BuyNum.text = string.Format(StringLoc.Loc("UI_SurplusBuyNum"),totalNum - curNum + "/" + totalNum);
        m_SurplusBuyNum = string.Format(StringLoc.Loc("UI_SurplusBuyNum"), totalNum - curNum + "/" + totalNum);
    }

    /// <summary>
    /// 设置条件购买状态
    /// </summary>
    /// <param name="canType"></param>
    /// <param name="canPara"></param>
    void IsCan(int canType, int canPara)
    {
        // Only type 1 shows the VIP title with the required level; other types leave it hidden, as
        // Set left it.
        if (canType == 1)
        {
            NGUITools.SetActive(m_VIPTitle, true);
            m_VipLv.Set(canPara);
        }
    }

    void IsLock(int lockType, int lockPara)
    {
        // Type 1 checks against the player's VIP level, and any other type checks against the clan
        // level. For example, lockPara 5 with VIP 3 shows the lock marker and clears isBuy. With
        // no clan nothing changes, and m_NeedGuildLv keeps its earlier value.
        if (lockType == 1)
        {
            if (lockPara > PlayerInfomation.Instance.VIPLevel)
            {
                NGUITools.SetActive(m_UnLock, true);
                isVip = false;
                isBuy = false;
            }
            m_NeedVipLv = lockPara;
        }
        else
        {
            if(PlayerInfomation.Instance.Clan !=null)
            {
                if (lockPara > PlayerInfomation.Instance.Clan.Level)
                {
                    isGuild = false;
                    isBuy = false;
                }
                m_NeedGuildLv = lockPara;
            }
        }
    }

    /// <summary>
    /// 设置购买次数
    /// </summary>
    /// <param name="buyCount"></param>
    public void SetBuyNum(int buyCount)
    {
        // Once the given count reaches the stored limit, the entry is masked and marked sold; a
        // limit of 3 with buyCount 3 sells out. Below the limit nothing changes, so this call
        // never removes the mask.
        if (buyCount >= m_BuyCount)
        {
            isBuy = false;
            NGUITools.SetActive(m_MaskObj, true);
            isSell = true;
        }
    }

    public void ShowSoldOut()
    {
        isBuy = false;
        NGUITools.SetActive(m_MaskObj, true);
        isSell = true;
    }

    public void OnClickBuy()
    {
        // Sends only the type and id; isBuy and the other flags are not checked here.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
           ProtocolShop_SendRequest.ShopBuy_request(this.m_Type, m_ShopItemData.Id));
    }

    void SetTitle(EShopType type, ShopHomeData data)
    {
        // Only the VIP shop shows the title, using the home data's VIP level.
        if (type.Get() == (int)EShopType.eShop_Vip)
        {
            NGUITools.SetActive(m_VIPTitle, true);
            m_VipLv.Set(data.VipLevel);
        }
        else
        {
            NGUITools.SetActive(m_VIPTitle, false);
        }
    }

    /// <summary>
    /// Picks the home table that matches the shop type. Any other type, or an id missing from its
    /// table, returns null.
    /// </summary>
    ShopHomeData GetData(EShopType type, int id)
    {
        if (type.Get() == (int)EShopType.eShop_Raid)
        {
            if (DataManager.Instance.ShopHomeBoss.ContainsKey(id))
            {
                return DataManager.Instance.ShopHomeBoss[id];
            }
        }
        else if (type.Get() == (int)EShopType.eShop_Lost)
        {
            if (DataManager.Instance.ShopHomeLostisland.ContainsKey(id))
            {
                return DataManager.Instance.ShopHomeLostisland[id];
            }
        }
        else if (type.Get() == (int)EShopType.eShop_Pvp)
        {
            if (DataManager.Instance.ShopHomePVP.ContainsKey(id))
            {
                return DataManager.Instance.ShopHomePVP[id];
            }
        }
        else if (type.Get() == (int)EShopType.eShop_Vip)
        {
            if (DataManager.Instance.ShopHomeVIP.ContainsKey(id))
            {
                return DataManager.Instance.ShopHomeVIP[id];
            }
        }

        return null;
    }

    public void MakeDestroy()
    {
        NGUITools.Destroy(gameObject);
    }
}
