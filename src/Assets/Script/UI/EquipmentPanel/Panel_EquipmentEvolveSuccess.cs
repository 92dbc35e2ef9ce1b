/*
 * Shows the result of an equipment evolve: the new equipment in a holder, and a comparison row of
 * old and new values for each property the new equipment has. The close button and the input
 * manager's back callback both remove the dialog by name. The callback is registered in Start and
 * unregistered in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_EquipmentEvolveSuccess : MonoBehaviour
{
    [SerializeField]
    private List<CompareCardInfo_Single>    m_CardInfoSingleList;

    [SerializeField]
    private EquipmentHolder                 m_EquipmentHolder;

    [SerializeField]
    private GameObject                      m_Content;

    [SerializeField]
    private XUIButton                       m_CloseBtn;

    private void Start()
    {
        InputManager.Instance.Register(OnPopCloseDelegate);

        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    private void OnDestroy()
    {
        InputManager.Instance.UnRegister(OnPopCloseDelegate);
    }

    private void InitInfo(EquipmentInfo _OldInfo, EquipmentInfo _NewInfo)
    {
        int idx = 0;
        // Loops over the row slots, so only property indices below the row count are checked. A
        // value above 0.000001 counts as present, which treats tiny floating point residues as
        // zero.
        for (int i = 0, imax = m_CardInfoSingleList.Count; i < imax; i++)
        {
            if (_NewInfo.GetPropInfo(i) > 0.000001)
            {
                m_CardInfoSingleList[i].gameObject.SetActive(true);
                m_CardInfoSingleList[idx].Set(CardTool.PropDesInfo(i),
                    _OldInfo.GetPropInfoFormat(i), _NewInfo.GetPropInfoFormat(i));

                // ((idx + 1) % 2 == 1) holds for even idx, so the 1st, 3rd, ... filled rows hide
                // their background and the others show it.
                m_CardInfoSingleList[idx].HideBG(
                    ((idx + 1) % 2 == 1) ? true : false);

                idx++;
            }
        }

        // Rows from idx onward got no property and are turned off.
        for (int i = idx, imax = m_CardInfoSingleList.Count; i < imax; i++)
        {
            m_CardInfoSingleList[i].gameObject.SetActive(false);
        }
    }

    private void CloseDelegate(GameObject _Obj)
    {
        OnPopCloseDelegate();
    }

    private void OnPopCloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    /// <summary>
    /// The holder shows only the new equipment; the old info supplies just the "before" values of
    /// the comparison rows.
    /// </summary>
    public void Set(EquipmentInfo _OldInfo, EquipmentInfo _NewInfo)
    {
        m_EquipmentHolder.Set(_NewInfo);

        InitInfo(_OldInfo, _NewInfo);
    }
}
