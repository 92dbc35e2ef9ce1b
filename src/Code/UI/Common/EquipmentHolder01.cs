/*
 * Hides the m_Empty placeholder when a new item is created and shows it again on MakeEmpty.
 */
using UnityEngine;

public class EquipmentHolder01 : EquipmentHolder
{
    [SerializeField]
    private GameObject m_Empty;

    protected override void InitInfoOther()
    {
        m_Empty.SetActive(false);
    }

    public override void MakeEmpty()
    {
        base.MakeEmpty();
        m_Empty.SetActive(true);
    }
}
