/*
 * Shows one inventory entry by spawning a child prefab under m_Holder (or this object when none is
 * set). The prefab is an equipment, card or generic bag item, picked from the item's ItemType in
 * DataManager.Instance.ItemData. Every Set overload ends in Set(info, flag), which stores m_Info,
 * clears the previous child and labels with MakeEmpty, and then rebuilds through InitInfo. The
 * ID-based overloads build the info object themselves and turn the count label on. MakeDesaturate
 * and DisDesaturate forward to the spawned child's own component.
 */
using UnityEngine;

public class BaseBagHolder : MonoBehaviour
{
    [SerializeField]
    private Transform m_Holder;
    [SerializeField]
    private NGUILabel m_BaseItemName;
    [SerializeField]
    private NGUILabel m_NumLab;

    /// <summary>
    /// The spawned child object; null means nothing is shown, which is exactly what IsEmpty
    /// reports.
    /// </summary>
    private GameObject m_Obj;
    private BaseUseItemInfo m_Info;

    public string ItemName { get; private set; }

    public int ItemNum { get; private set; }

    public BaseUseItemInfo Info
    {
        get { return m_Info; }
    }

    private void Start()
    {
    }

    /// <summary>
    /// _Flag only decides whether the count label is written. An ID missing from the table logs an
    /// error and spawns nothing, but ItemNum is still copied from the info.
    /// </summary>
    private void InitInfo(bool _Flag)
    {
        if (m_Holder == null)
            m_Holder = gameObject.transform;

        if (DataManager.Instance.ItemData.ContainsKey(m_Info.ID))
        {
            UseItemData itemData = DataManager.Instance.ItemData[m_Info.ID];
            // ItemName starts as the table name. The equipment and card paths overwrite it with
            // the info's own name, and the bag path keeps it.
            ItemName = itemData.Name;
            // Each branch also checks the runtime type of m_Info. If the table type and the info
            // class disagree, nothing is spawned and the holder stays empty.
            if (itemData.ItemType == 13 || itemData.ItemType == 12)
            {
                InitInfoEquipmentInfo(_Flag);
            }
            else if (itemData.ItemType == 1 || itemData.ItemType == 16)
            {
                InitInfoCardInfo(_Flag);
            }
            else
            {
                InitInfo_BagInfo(_Flag);
            }
        }
        else
        {
            Debug.LogError("error ID,not in Prop.txt" + m_Info.ID);
        }
        ItemNum = m_Info.Count;
    }

    private void InitInfoEquipmentInfo(bool _Flag)
    {
        if (m_Info is EquipmentInfo)
        {
            m_Obj = NGUITools.AddChild(m_Holder.gameObject, PrefabManager.Instance.EquipPrefab);
            EquipmentItem item = m_Obj.GetComponent<EquipmentItem>();
            EquipmentInfo info = (EquipmentInfo)m_Info;
            item.Set(info);
            ItemName = info.ItemName;
            if (m_BaseItemName != null)
                m_BaseItemName.text = ItemName;
            InitNum(_Flag);
        }
    }

    private void InitInfoCardInfo(bool _Flag)
    {
        if (m_Info is CardInfo)
        {
            m_Obj = NGUITools.AddChild(m_Holder.gameObject, PrefabManager.Instance.CardPrefab);
            CardItem item = m_Obj.GetComponent<CardItem>();
            CardInfo info = (CardInfo)m_Info;
            item.Set(info);
            ItemName = info.CardName;
            if (m_BaseItemName != null)
                m_BaseItemName.text = ItemName;
            InitNum(_Flag);
        }
    }

    private void InitInfo_BagInfo(bool _Flag)
    {
        if (m_Info is UseItemInfo)
        {
            m_Obj = NGUITools.AddChild(m_Holder.gameObject, PrefabManager.Instance.BagItemPrefab);
            BagItem item = m_Obj.GetComponent<BagItem>();
            UseItemInfo info = (UseItemInfo)m_Info;
            item.Set(info);
            InitNum(_Flag);
            if (m_BaseItemName != null)
                m_BaseItemName.text = ItemName;
        }
    }

    private void InitNum(bool _Flag)
    {
        // A zero count or a false flag leaves the label blank, as MakeEmpty cleared it. Example:
        // Count 5 with the flag on shows "×5".
        if (m_NumLab != null && m_Info.Count != 0 && _Flag)
            m_NumLab.text = string.Format("×{0}", m_Info.Count);
    }

    public void Set(int _ID)
    {
        // Num is 0, so the count label stays blank even though the flag passed on is true.
        Set(_ID, 0);
    }

    public void Set(int _ID, int Num)
    {
        if (!DataManager.Instance.ItemData.ContainsKey(_ID))
            return;

        UseItemData itemData = DataManager.Instance.ItemData[_ID];
        if (itemData.ItemType == 1 || itemData.ItemType == 16)
        {
            CardInfo card = new CardInfo(_ID);
            card.Count = Num;
            Set(card, true);
        }
        else if (itemData.ItemType == 12 || itemData.ItemType == 13)
        {
            // The equipment is built with no owner card.
            EquipmentInfo equipment = new EquipmentInfo(_ID, (CardInfo)null);
            equipment.Count = Num;
            Set(equipment, true);
        }
        else
        {
            UseItemInfo useItem = new UseItemInfo(_ID, Num);
            useItem.Count = Num;
            Set(useItem, true);
        }
    }

    public void Set(int _ID, int Num, int _Level)
    {
        if (!DataManager.Instance.ItemData.ContainsKey(_ID))
            return;

        UseItemData itemData = DataManager.Instance.ItemData[_ID];
        if (itemData.ItemType == 1 || itemData.ItemType == 16)
        {
            CardInfo card = new CardInfo(_ID, _Level);
            card.Count = Num;
            Set(card, true);
        }
        else if (itemData.ItemType == 12 || itemData.ItemType == 13)
        {
            EquipmentInfo equipment = new EquipmentInfo(_ID, _Level, (CardInfo)null);
            equipment.Count = Num;
            Set(equipment, true);
        }
        else
        {
            UseItemInfo useItem = new UseItemInfo(_ID, Num);
            useItem.Count = Num;
            Set(useItem, true);
        }
    }

    /// <summary>
    /// Passes false, so an info set this way never shows a count.
    /// </summary>
    public void Set(BaseUseItemInfo _Info)
    {
        m_Info = _Info;
        // The old child must be destroyed and the labels cleared first. Otherwise repeated Set
        // calls would stack several children under the holder.
        MakeEmpty();
        InitInfo(false);
    }

    public void Set(BaseUseItemInfo _Info, bool _NumFlag)
    {
        m_Info = _Info;
        MakeEmpty();
        InitInfo(_NumFlag);
    }

    public bool IsEmpty()
    {
        return m_Obj == null;
    }

    public void MakeEmpty()
    {
        if (m_Obj != null)
            NGUITools.Destroy(m_Obj);
        m_Obj = null;
        if (m_BaseItemName != null)
            m_BaseItemName.text = string.Empty;
        if (m_NumLab != null)
            m_NumLab.text = string.Empty;
    }

    /// <summary>
    /// Only a CardItem or BagItem component is looked up on the child. If the child lacks it, the
    /// null check skips the call.
    /// </summary>
    public void MakeDesaturate()
    {
        if (m_Obj == null)
            return;

        if (m_Info is CardInfo)
        {
            CardItem card = m_Obj.GetComponent<CardItem>();
            if (card != null)
                card.MakeDesaturate();
        }
        else if (m_Info is UseItemInfo)
        {
            BagItem bagItem = m_Obj.GetComponent<BagItem>();
            if (bagItem != null)
                bagItem.MakeDesaturate();
        }
    }

    public void DisDesaturate()
    {
        if (m_Obj == null)
            return;

        if (m_Info is CardInfo)
        {
            CardItem card = m_Obj.GetComponent<CardItem>();
            if (card != null)
                card.DisDesaturate();
        }
        else if (m_Info is UseItemInfo)
        {
            BagItem bagItem = m_Obj.GetComponent<BagItem>();
            if (bagItem != null)
                bagItem.DisDesaturate();
        }
    }

    public int ItemType()
    {
        // Returns 0 when no info is set or its ID is not in the table.
        if (m_Info == null || !DataManager.Instance.ItemData.ContainsKey(m_Info.ID))
            return 0;
        return DataManager.Instance.ItemData[m_Info.ID].ItemType;
    }
}
