/*
 * A selectable slot that shows one use item through a bag holder. Set records the item and its
 * position, refills the holder and deselects the slot. MakeEmpty returns it to a null item at
 * position -1.
 */
using UnityEngine;

public class SelectItem : MonoBehaviour
{
    [SerializeField]
    private BaseBagHolder m_Holder;

    [SerializeField]
    private NGUISprite[] m_SelectSprite;

    public bool isSelected;

    /// <summary>
    /// -1 means no slot index. Set assigns the index and MakeEmpty puts it back to -1.
    /// </summary>
    public int Position = -1;

    BaseUseItemInfo m_Info;

    void Start()
    {

    }

    private void OnSelectState(bool _Flag)
    {
        foreach (NGUISprite sprite in m_SelectSprite)
        {
            NGUITools.SetActive(sprite.gameObject, _Flag);
        }
    }

    public virtual void Set(BaseUseItemInfo _Info, int _index)
    {
        Position = _index;
        m_Info = _Info;
        // The holder is emptied before it is filled so nothing from the previous item remains.
        m_Holder.MakeEmpty();
        m_Holder.Set(m_Info);
        Select(false);
    }

    public bool IsEmpty()
    {
        // Emptiness is read from the holder, not from m_Info.
        return m_Holder.IsEmpty();
    }

    public void MakeEmpty()
    {
        m_Info = null;
        Position = -1;
        // Only the flag is cleared here; the highlight sprites keep their current active state.
        isSelected = false;
        m_Holder.MakeEmpty();
    }

    public void Select(bool val)
    {
        OnSelectState(val);
        isSelected = val;
    }

    public int ItemID()
    {
        // An empty slot reports -1 as its item id.
        if (m_Info == null)
        {
            return -1;
        }
        return m_Info.ID;
    }

    public BaseUseItemInfo GetItemInfo()
    {
        return m_Info;
    }

}
