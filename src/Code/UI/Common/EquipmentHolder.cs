/*
 * Hosts one EquipmentItem together with optional name and level labels. Set reuses the current
 * item when EqualsIcon matches, refreshing only its data. Otherwise it destroys the item and
 * instantiates a new one from PrefabManager's equipment prefab, reset to the holder's local
 * origin. The parameterless InitInfoOther is a hook for subclasses.
 */
using UnityEngine;

public class EquipmentHolder : MonoBehaviour
{
    [SerializeField]
    private Transform m_Holder;
    [SerializeField]
    private NGUILabel m_EquipName;
    [SerializeField]
    private NGUILabel m_Level;

    private EquipmentItem m_Equipment;

    public EquipmentItem Equipment
    {
        get { return m_Equipment; }
    }

    private void Start()
    {
    }

    public virtual void Set(EquipmentInfo info)
    {
        if (m_Equipment != null)
        {
            // Reuse path: it skips both the icon reload and the parameterless hook.
            if (m_Equipment.EqualsIcon(info))
            {
                m_Equipment.SetInfo(info);
                InitInfoOther(info);
                return;
            }
            Object.Destroy(m_Equipment.gameObject);
            m_Equipment = null;
        }

        GameObject equipObj = Object.Instantiate(PrefabManager.Instance.EquipPrefab) as GameObject;
        if (m_Holder == null)
            equipObj.transform.parent = gameObject.transform;
        else
            equipObj.transform.parent = m_Holder;
        equipObj.transform.localPosition = Vector3.zero;
        equipObj.transform.localScale = Vector3.one;
        equipObj.transform.localRotation = Quaternion.identity;

        m_Equipment = equipObj.GetComponent<EquipmentItem>();
        m_Equipment.Set(info);
        InitInfoOther(info);
        // The subclass hook runs only when a new item was created.
        InitInfoOther();
    }

    private void InitInfoOther(EquipmentInfo _Info)
    {
        if (m_EquipName != null)
            m_EquipName.text = _Info.ItemName;
        if (m_Level != null)
            m_Level.text = string.Format(StringLoc.Loc("UI_Level"), _Info.Level);
    }

    protected virtual void InitInfoOther()
    {
    }

    public virtual void MakeEmpty()
    {
        if (m_Equipment != null)
        {
            Object.Destroy(m_Equipment.gameObject);
            m_Equipment = null;
        }
        if (m_EquipName != null)
            m_EquipName.text = string.Empty;
        if (m_Level != null)
            m_Level.text = string.Empty;
    }

    public void OnResetIcon()
    {
        if (m_Equipment != null && m_Equipment.Info != null)
            m_Equipment.OnResetIcon();
    }
}
