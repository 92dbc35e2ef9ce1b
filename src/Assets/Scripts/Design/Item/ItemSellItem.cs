/*
 * Shows one bag item's icon, owned count, sell price and description, and forwards clicks on its
 * sell and details buttons to subscribers. Set stores the item, shows both buttons and fills the
 * labels. ClearItemInfo empties the view and drops the stored item, so later clicks raise no
 * event. Start wires the button handlers once.
 */
using UnityEngine;

public class ItemSellItem : MonoBehaviour
{
    public delegate void OnClickBtn(BaseUseItemInfo _Info);
    public event OnClickBtn onRightBtn;
    public event OnClickBtn onLeftBtn;

    [SerializeField]
    BaseBagHolder m_BaseBagItem;

    [SerializeField]
    NGUILabel m_BaseBagNum;

    [SerializeField]
    NGUILabel m_SellLab;

    [SerializeField]
    NGUILabel m_Des;

    [SerializeField]
    XUIButton m_SellBtn;

    [SerializeField]
    XUIButton m_DetailsBtn;

    BaseUseItemInfo m_BaseUseItemInfo;

    void Start()
    {
        Init();
    }


    private void Init()
    {
        InitDelegate();
    }

    private void InitDelegate()
    {
        m_SellBtn.AddClickDelegate(SellDelegate);
        m_DetailsBtn.AddClickDelegate(DetailsDelegate);
    }

    private void InitInfoBaseDetails()
    {
        // If the item ID has no entry in the item data table, the labels and icon keep their
        // previous content, while Set has already shown the buttons.
        if(DataManager.Instance.ItemData.ContainsKey(m_BaseUseItemInfo.ID) == false)
        {
            return;
        }

        UseItemData useItemData = DataManager.Instance.ItemData[m_BaseUseItemInfo.ID];

        // 描述
        m_Des.text = useItemData.Introduction;
        // 出售价格(金钱以外的单独显示也应该调用PlayerInfoDataTool.InittxtFormat***函数)
        m_SellLab.text = string.Format(StringLoc.Loc("UI_SellPirce"), m_BaseUseItemInfo.SellPrice, PlayerInfoDataTool.GetSmallIcon(SmallIconType.Money));

        // 头像
        m_BaseBagItem.Set(m_BaseUseItemInfo);
        // 拥有数量
        m_BaseBagNum.text = string.Format(StringLoc.Loc("UI_Bag_Num"), m_BaseUseItemInfo.Count);
    }

    void SellDelegate(GameObject _Obj)
    {
        // The sell button raises onLeftBtn, and only while an item is stored.
        if(onLeftBtn != null && m_BaseUseItemInfo != null)
        {
            onLeftBtn(m_BaseUseItemInfo);
        }
    }

    void DetailsDelegate(GameObject _Obj)
    {
        // The details button raises onRightBtn, with the same null checks as selling.
        if(onRightBtn != null && m_BaseUseItemInfo != null)
        {
            onRightBtn(m_BaseUseItemInfo);
        }
    }

    public void Set(BaseUseItemInfo _BaseUseItemInfo)
    {
        m_BaseUseItemInfo = _BaseUseItemInfo;
        // The buttons are shown before the lookup, so they appear even when no data entry exists
        // for the ID.
        m_SellBtn.gameObject.SetActive(true);
        m_DetailsBtn.gameObject.SetActive(true);
        InitInfoBaseDetails();
    }

    public void ClearItemInfo()
    {
        m_BaseBagItem.MakeEmpty();
        m_BaseBagNum.text = string.Empty;
        m_SellLab.text = string.Empty;
        m_SellBtn.gameObject.SetActive(false);
        m_DetailsBtn.gameObject.SetActive(false);
        m_Des.text = string.Empty;
        // With the item cleared, both click handlers stop raising their events.
        m_BaseUseItemInfo = null;
    }
}
