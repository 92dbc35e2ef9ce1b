/*
 * Shows one item slot. Given an item ID and an amount (or a CardInfo), it looks the ID up in
 * DataManager's item table and picks one of three prefabs by item type. It spawns that prefab
 * under the holder transform and fills the optional name and count labels. Each Set call first
 * runs MakeEmpty to destroy the previous child and clear the labels, then InitInfo rebuilds the
 * slot, so one slot can be reused for different items. The spawned child is kept in m_Obj, which
 * IsEmpty checks.
 */
using UnityEngine;

public class BaseBagItem : MonoBehaviour
{
    [SerializeField]
    private Transform m_Holder;
    [SerializeField]
    private NGUILabel m_BaseItemName;
    [SerializeField]
    private NGUILabel m_BaseItemNum;

    private GameObject m_Obj;

    public string ItemName { get; private set; }

    public int ItemID { get; private set; }

    public int ItemNum { get; private set; }

    public int ItemLevel { get; private set; }

    /// <summary>
    /// Falls back to this object's own transform when no holder is assigned. Types 12 and 13 take
    /// the equipment path, 1 and 16 the card path, and every other type the generic bag path. An ID
    /// missing from the table only logs an error and leaves no child spawned, so IsEmpty then
    /// returns true.
    /// </summary>
    private void InitInfo()
    {
        if (m_Holder == null)
            m_Holder = gameObject.transform;

        if (DataManager.Instance.ItemData.ContainsKey(ItemID))
        {
            UseItemData itemData = DataManager.Instance.ItemData[ItemID];
            ItemName = itemData.Name;
            if (itemData.ItemType == 13 || itemData.ItemType == 12)
            {
                InitInfoEquipmentInfo();
            }
            else if (itemData.ItemType == 1 || itemData.ItemType == 16)
            {
                InitInfoCardInfo();
            }
            else
            {
                InitInfo_BagInfo();
            }
        }
        else
        {
            Debug.LogError("error ID,not in Prop.txt" + ItemID);
        }
    }

    private void InitInfoEquipmentInfo()
    {
        m_Obj = NGUITools.AddChild(m_Holder.gameObject, PrefabManager.Instance.EquipPrefab);
        EquipmentInfo info = new EquipmentInfo(ItemID, ItemLevel, ItemNum, (CardInfo)null);
        m_Obj.GetComponent<EquipmentItem>().Set(info);
        ItemName = info.ItemName;
        if (m_BaseItemName != null)
            m_BaseItemName.text = info.ItemName;
        // The equipment path shows the count from EquipmentInfo rather than ItemNum, and a zero
        // count leaves the label blank.
        if (m_BaseItemNum != null && info.Count != 0)
            m_BaseItemNum.text = string.Format("×{0}", info.Count);
    }

    private void InitInfoCardInfo()
    {
        m_Obj = NGUITools.AddChild(m_Holder.gameObject, PrefabManager.Instance.CardPrefab);
        CardItem item = m_Obj.GetComponent<CardItem>();
        CardInfo info = new CardInfo(ItemID, ItemLevel);
        item.Set(info);
        ItemName = info.CardName;
        if (m_BaseItemName != null)
            m_BaseItemName.text = info.CardName;
        if (m_BaseItemNum != null && ItemNum != 0)
            m_BaseItemNum.text = string.Format("×{0}", ItemNum);
    }

    private void InitInfo_BagInfo()
    {
        m_Obj = NGUITools.AddChild(m_Holder.gameObject, PrefabManager.Instance.BagItemPrefab);
        BagItem item = m_Obj.GetComponent<BagItem>();
        item.Set(ItemID, ItemNum);
        if (m_BaseItemName != null)
            m_BaseItemName.text = ItemName;
        if (m_BaseItemNum != null && ItemNum != 0)
            m_BaseItemNum.text = string.Format("×{0}", NumFormat(ItemNum));
    }

    private string NumFormat(int _Num)
    {
        if (_Num > 999999)
            return _Num / 1000 + "K";
        return _Num.ToString();
    }

    public virtual void Set(int _ID, int _Value)
    {
        ItemID = _ID;
        ItemNum = _Value;
        // The ID-only overload always uses level 1.
        ItemLevel = 1;
        MakeEmpty();
        InitInfo();
    }

    public void Set(CardInfo _Info)
    {
        ItemID = _Info.ID;
        ItemNum = _Info.Count;
        ItemLevel = _Info.Level;
        MakeEmpty();
        InitInfo();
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
        if (m_BaseItemNum != null)
            m_BaseItemNum.text = string.Empty;
    }
}
