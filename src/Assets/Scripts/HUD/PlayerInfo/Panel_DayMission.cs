/*
 * Rebuilds the whole grid from PlayerInfomation's DailyMissionInfo in three cases: when the dialog
 * opens, when MenuObject sends a new mission list, and when one mission changes. Start subscribes
 * to the two MenuObject events and registers the close with the input manager. OnDestroy undoes
 * all three, so a destroyed dialog is no longer called back.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// DayMission_Dlg: today's missions (PlayerInfomation.DailyMissionInfo), one MissionItem each, built again when the
/// server sends the list or a mission changes; the items go to their targets and claim their rewards.
/// </summary>
public class Panel_DayMission : MonoBehaviour
{
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private MissionItem m_MissionItem;
    [SerializeField]
    private XUIButton m_CloseBtn;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        MenuObject.Instance.onSendMissionList += InitList;
        MenuObject.Instance.onMissionUpdate += OnMissionUpdate;
        InputManager.Instance.Register(ICloseDelegate);
        InitList();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onSendMissionList -= InitList;
        MenuObject.Instance.onMissionUpdate -= OnMissionUpdate;
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    void InitList()
    {
        // The children are gathered into a list first, so the grid's transform is not changed
        // while it is being enumerated.
        List<GameObject> old = new List<GameObject>();
        foreach (Transform child in m_Grid.transform)
        {
            old.Add(child.gameObject);
        }
        foreach (GameObject obj in old)
        {
            NGUITools.Destroy(obj);
        }

        int idx = 0;
        foreach (SDailyMissionTrackInfo info in PlayerInfomation.Instance.DailyMissionInfo.Values)
        {
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_MissionItem.gameObject);
            // Names are zero-padded indices in the order of DailyMissionInfo.Values (000, 001, …),
            // so they sort the same way as the list.
            tObj.name = string.Format("{0:000}", idx++);
            tObj.GetComponent<MissionItem>().Set(info);
        }
        m_Grid.Reposition();
    }

    void OnMissionUpdate(SDailyMissionTrackInfo info)
    {
        // The changed mission is not used: any update rebuilds every item from DailyMissionInfo.
        InitList();
    }

    void CloseDelegate(GameObject tObj)
    {
        ICloseDelegate();
    }

    void ICloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
