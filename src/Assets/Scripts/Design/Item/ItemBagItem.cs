/*
 * Builds a scrollable bag grid of card fragments and inventory items and filters which ones are
 * shown by a bag type. Start launches a coroutine that adds one holder per frame, fragments first
 * and then the player's item bag. The very first holder created is checked and its click handler
 * is run, so something is selected as soon as the grid fills. Set switches the filter over
 * existing holders, and new holders read m_Type as they are created. Clicks and FindNextItem raise
 * onBagCardClick for fragments and onBagUseitemClick for items. The Reset methods remove a holder
 * by bag slot after it is sold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemBagItem : MonoBehaviour
{
    public delegate void On_BagCardClick(CardInfo _Info);
    public event On_BagCardClick onBagCardClick;

    public delegate void On_BagUseitemClick(UseItemInfo _Info);
    public event On_BagUseitemClick onBagUseitemClick;

    /// <summary>
    /// Filter values stored in m_Type; the field defaults to 0, so the bag shows everything until
    /// Set is called.
    /// </summary>
    public const int Bag_All_Type = 0;
    public const int Bag_Material_Type = 1;
    public const int Bag_Item_Type = 2;
    public const int Bag_CardSlit_Type = 3;

    [SerializeField]
    NGUIGrid m_Grid;

    [SerializeField]
    NGUIDraggablePanel m_Panel;

    [SerializeField]
    BaseBagHolder m_ItemPrefab;

    int m_Type;

    /// <summary>
    /// Item types that count as material, looked up by key only; the values are not read.
    /// </summary>
    private Dictionary<int, int> m_DicMaterialType = new Dictionary<int, int>();

    private List<BaseBagHolder> m_CardSplitList = new List<BaseBagHolder>();

    private List<BaseBagHolder> m_BaseBagList = new List<BaseBagHolder>();

    void Start()
    {
        Init();
    }

    private void Init()
    {
        InitType();
        StartCoroutine(InitItemStartCor());
    }

    private void InitType()
    {
        // Only type 11 is treated as material, so the Material filter shows type 11 items and the
        // Item filter shows all others.
        m_DicMaterialType.Add(11, 11);
    }

    private IEnumerator InitItemStartCor()
    {
        // Waits one frame before adding children.
        yield return null;

        // 加载卡牌碎片
        m_CardSplitList.Clear();

        // Shared by both loops: if there are no fragments, the first inventory item gets the
        // initial selection instead.
        bool Flag = true;

        List<CardInfo> cardSplitList = CardTool.GetDemonsSplit();
        for (int i = 0; i < cardSplitList.Count; i++)
        {
            CardInfo info = cardSplitList[i];
            GameObject item = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab.gameObject);
            BaseBagHolder baseItem = item.GetComponent<BaseBagHolder>();
            NGUICheckbox checkBox = item.GetComponent<NGUICheckbox>();
            // Gives every holder the grid as radio root, so checking one unchecks the others.
            checkBox.radioButtonRoot = m_Grid.transform;
            item.AddComponent<NGUIDragPanelContents>();
            baseItem.Set(info, true);
            m_CardSplitList.Add(baseItem);
            item.GetComponent<XUIButton>().AddClickDelegate(CardSlpitDelegate);

            if(Flag)
            {
                Flag = false;
                checkBox.isChecked = true;
                // Runs the click handler directly so listeners get the first fragment without a
                // user click.
                CardSlpitDelegate(item);
            }

            // Visibility uses the current m_Type, which may already have been changed by Set while
            // this coroutine was still running.
            if (m_Type == Bag_All_Type || m_Type == Bag_CardSlit_Type)
            {
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }

            // Repositions and yields after every holder, so the grid grows over several frames
            // instead of in one long frame.
            m_Grid.Reposition();

            yield return null;
        }

        // 读取道具
        m_BaseBagList.Clear();
        foreach(var data in PlayerInfomation.Instance.ItemBagData)
        {
            GameObject item = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab.gameObject);
            BaseBagHolder baseItem = item.GetComponent<BaseBagHolder>();
            NGUICheckbox checkBox = item.GetComponent<NGUICheckbox>();
            checkBox.radioButtonRoot = m_Grid.transform;
            item.AddComponent<NGUIDragPanelContents>();
            baseItem.Set(data.Value, true);
            m_BaseBagList.Add(baseItem);
            item.GetComponent<XUIButton>().AddClickDelegate(ItemSlpitDelegate);

            if (Flag)
            {
                Flag = false;
                checkBox.isChecked = true;
                ItemSlpitDelegate(item);
            }

            // Type 11 items show under All or Material; other items show under All or Item;
            // fragments are never matched here.
            if (m_Type == Bag_All_Type || (m_Type == Bag_Item_Type && !IsMaterialType(baseItem)) || (m_Type == Bag_Material_Type && IsMaterialType(baseItem)))
            {
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
            m_Grid.Reposition();

            yield return null;
        }
        yield return null;
        // A final reposition one frame after the last holder.
        m_Grid.Reposition();
    }

    private bool IsMaterialType(BaseBagHolder _Item)
    {
        return m_DicMaterialType.ContainsKey(_Item.ItemType());
    }

    void CardSlpitDelegate(GameObject _Obj)
    {
        BaseBagHolder item = _Obj.GetComponent<BaseBagHolder>();
        if (item != null && onBagCardClick != null)
        {
            // The cast assumes holders in m_CardSplitList were Set with a CardInfo; nothing is
            // raised when there are no subscribers.
            onBagCardClick((CardInfo)item.Info);
        }
    }

    void ItemSlpitDelegate(GameObject _Obj)
    {
        BaseBagHolder item = _Obj.GetComponent<BaseBagHolder>();
        if (item != null && onBagUseitemClick != null)
        {
            onBagUseitemClick((UseItemInfo)item.Info);
        }
    }

    /// <summary>
    /// Reapplies the filter to every existing holder, then resets the grid layout and scrolls the
    /// panel back to its start.
    /// </summary>
    public void Set(int _type)
    {
        m_Type = _type;
        if(m_Type == Bag_All_Type)
        {
            for(int i = 0; i < m_CardSplitList.Count; i++)
            {
                m_CardSplitList[i].gameObject.SetActive(true);
            }
            for (int i = 0; i < m_BaseBagList.Count; i++)
            {
                m_BaseBagList[i].gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < m_CardSplitList.Count; i++)
            {
                m_CardSplitList[i].gameObject.SetActive(m_Type == Bag_CardSlit_Type);
            }
            for (int i = 0; i < m_BaseBagList.Count; i++)
            {
                BaseBagHolder item = m_BaseBagList[i];
                if (m_Type == Bag_Item_Type)
                {
                    if (IsMaterialType(item) == false)
                    {
                        item.gameObject.SetActive(true);
                    }
                    else
                    {
                        item.gameObject.SetActive(false);
                    }
                }
                else if (m_Type == Bag_Material_Type)
                {
                    if (IsMaterialType(item) == true)
                    {
                        item.gameObject.SetActive(true);
                    }
                    else
                    {
                        item.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Any value other than 0 to 3 leaves both lists hidden, since fragments show
                    // only for Bag_CardSlit_Type.
                    item.gameObject.SetActive(false);
                }
            }
        }
        m_Grid.Reposition();
        m_Panel.ResetPosition();
    }

    /// <summary>
    /// Removes only the first fragment whose bag slot matches; the break right after Remove keeps
    /// the loop from running on a shifted list.
    /// </summary>
    public void ResetCardSplitSellItem(int _BagSlot)
    {
        for(int i = 0; i < m_CardSplitList.Count; i++)
        {
            BaseBagHolder card = m_CardSplitList[i];
            if (card.Info.BagSlot == _BagSlot)
            {
                m_CardSplitList.Remove(card);
                // Unity's Destroy takes effect at the end of the frame, so the holder is detached
                // first to keep the following Reposition from still laying it out.
                card.gameObject.transform.parent = null;
                Destroy(card.gameObject);
                break;
            }
        }
        m_Grid.Reposition();
    }

    public void ResetItemSellItem(int _Baglost)
    {
        for (int i = 0; i < m_BaseBagList.Count; i++)
        {
            BaseBagHolder card = m_BaseBagList[i];
            if (card.Info.BagSlot == _Baglost)
            {
                m_BaseBagList.Remove(card);
                card.gameObject.transform.parent = null;
                Destroy(card.gameObject);
                break;
            }
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// Picks the first inventory holder whether or not it is material, which matches the All
    /// filter.
    /// </summary>
    private bool FindNextItem_AllItem()
    {
        if(m_BaseBagList.Count > 0)
        {
            ItemSlpitDelegate(m_BaseBagList[0].gameObject);
            return true;
        }
        return false;
    }

    private bool FindNextItem_CardSlpit()
    {
        if (m_CardSplitList.Count > 0)
        {
            CardSlpitDelegate(m_CardSplitList[0].gameObject);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns m_Type when a holder was reported to listeners and -1 when nothing fits. Under All,
    /// fragments come first; for example, with no fragments but three items, the first item is
    /// reported and 0 is returned.
    /// </summary>
    public int FindNextItem()
    {
        if(m_Type == Bag_All_Type)
        {
            if (FindNextItem_CardSlpit())
            {
                return m_Type;
            }
            if (FindNextItem_AllItem())
            {
                return m_Type;
            }
        }
        else if (m_Type == Bag_CardSlit_Type)
        {
            if (FindNextItem_CardSlpit())
            {
                return m_Type;
            }
        }
        else if (m_Type == Bag_Material_Type)
        {
            for (int i = 0; i < m_BaseBagList.Count; i++)
            {
                BaseBagHolder item = m_BaseBagList[i];
                if (IsMaterialType(item))
                {
                    ItemSlpitDelegate(item.gameObject);
                    return m_Type;
                }
            }
        }
        else if (m_Type == Bag_Item_Type)
        {
            for (int i = 0; i < m_BaseBagList.Count; i++)
            {
                BaseBagHolder item = m_BaseBagList[i];
                if (IsMaterialType(item) == false)
                {
                    ItemSlpitDelegate(item.gameObject);
                    return m_Type;
                }
            }
        }
        return -1;
    }
}
