using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// DailyRewardReceive_Dlg: one day of the month's sign-in rewards: its reward, and Receive while it can be taken,
/// which asks the server for it (GetDayeReward); Panel_DayReward hears the answer.
/// </summary>
public class Panel_DailyRewardReceive : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_DayText;
    [SerializeField]
    private BaseBagHolder m_Holder;
    [SerializeField]
    private XUIButton m_ReceiveBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;

    private int m_DayID;

    void Start()
    {
        m_ReceiveBtn.AddClickDelegate(ReceiveDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    public void Set(int dayID)
    {
        m_DayID = dayID;
        m_DayText.text = dayID.ToString();
        foreach (KeyValuePair<int, int> item in PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap[dayID])
        {
            m_Holder.Set(item.Key, item.Value);
        }
        m_ReceiveBtn.isEnabled = (int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[dayID - 1]
            == (int)PlayerInfomation.DayRewardStatus.DRS_CAN_GET;
    }

    void ReceiveDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetDayeReward(m_DayID));
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
