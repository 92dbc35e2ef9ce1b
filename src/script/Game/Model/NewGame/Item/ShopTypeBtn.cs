/*
 * A button that opens the shop panel on the shop type chosen in the inspector. Start copies the
 * serialized SShopType into an EShopType by integer value, hooks the click and sets the label to
 * that type's money icon. Clicking opens the shop panel; for the lost-island shop, the lost-island
 * panel comes back when the shop's back action fires.
 */
using UnityEngine;

[RequireComponent(typeof(XUIButton))]
public class ShopTypeBtn : MonoBehaviour
{
    public enum SShopType
    {
        eShop_empty,

        eShop_Raid,

        eShop_Lost,

        eShop_Pvp,

        eShop_Vip,

        eShop_Guild,

        eShop_max,
    }
    public SShopType m_SShopType;
    [SerializeField]
    private NGUILabel m_ShopLabel;

    private XUIButton m_Btn;

    public EShopType m_ShopType = new EShopType();
    
    void Start()
    {
        m_Btn = gameObject.GetComponent<XUIButton>();
        Init();
    }

    void Init()
    {
        // The enum is stored by its integer, so eShop_Pvp becomes 3.
        m_ShopType.Set((int)m_SShopType);
        m_Btn.AddClickDelegate(ShopDelegate);
        if (m_ShopLabel != null)
        {
            m_ShopLabel.text = string.Format("{0}", PlayerInfoDataTool.GetShopTypeMoneyIcon(m_ShopType));
        }
    }

    void ShopDelegate(GameObject _Obj)
    {
        // The empty and max values open nothing.
        if (m_ShopType.Get() == (int)EShopType.eShop_empty || m_ShopType.Get() == (int)EShopType.eShop_max)
        {
            return;
        }
        PanelManagerCtrl.BringIn("Shop_Panel",SwitchType.None);
        Panel_Shop _Panel = PanelManagerCtrl.GetPanelComponent<Panel_Shop>("Shop_Panel");
        _Panel.OpenShop(m_ShopType.Get());
        if (m_ShopType.Get() == (int)EShopType.eShop_Lost)
        {
            // The handler is added on each lost-shop click; this class never removes it.
            _Panel.onBackDelegate += OnLostBack;
        }
    }

    void OnLostBack()
    {
        PanelManagerCtrl.BringIn("HomeLostIsLand_Panel",SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_HomeLostisland>("HomeLostIsLand_Panel").Set();
        
    }
}
