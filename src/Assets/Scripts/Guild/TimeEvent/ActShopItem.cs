/*
 * Shows one event-shop entry looked up by its Id in DataManager.Instance.ShopEventData, with its
 * original and current price, purchases against the limit, and a buy button that sends the entry's
 * position and Id. Set must run before a click, since BuyDelegate reads m_ShopItem.
 */
using UnityEngine;

public class ActShopItem : MonoBehaviour 
{
	[SerializeField]
	private BaseBagItem m_Item;

	[SerializeField]
	private NGUILabel m_Price1;

	[SerializeField]
	private NGUILabel m_Price2;

	[SerializeField]
	private NGUILabel m_Num;

	[SerializeField]
	private XUIButton m_BuyBtn;

    private EventShopItem m_ShopItem;

	void Start () 
	{
		m_BuyBtn.AddClickDelegate(BuyDelegate);
	}

	void Update () 
	{
	
	}

    public void Set(EventShopItem shopItem)
    {
        m_ShopItem = shopItem;
        ShopEventData shopData = DataManager.Instance.ShopEventData[shopItem.Id];
        m_Item.Set(shopData.ItemID, shopData.Count);
        string price = string.Empty;
        // Maps the currency type to a tag prefix used by both price labels; an unlisted type
        // leaves the prefix empty.
        switch (shopData.MoneyType)
        {
            case (int)EmShopSpecial.ST_GOLD:
                price = "[coin]";
                break;
            case (int)EmShopSpecial.ST_MONEY:
                price = "[gold]";
                break;
            case (int)EmShopSpecial.ST_ARENACOIN:
                price = "[AC]";
                break;
            case (int)EmShopSpecial.ST_GUILDCOIN:
                price = "[BM]";
                break;
            case (int)EmShopSpecial.ST_LMCOIN:
                price = "[LM]";
                break;
            default:
                break;
        }
        m_Price1.text = price + shopData.OrigPrice;
        m_Price2.text = price + shopData.Money;
        m_Num.text = shopItem.BuyCount + "/" + shopData.BuyCount;
        // Reaching or passing the limit disables buying, e.g. at 3/3; nothing here enables the
        // button again.
        if (shopItem.BuyCount >= shopData.BuyCount)
        {
            m_BuyBtn.isEnabled = false;
        }
    }

    void BuyDelegate(GameObject tObj)
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EventShop_buy(m_ShopItem.Postion, m_ShopItem.Id));
    }
}
