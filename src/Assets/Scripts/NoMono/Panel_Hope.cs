using UnityEngine;
using System;

/// <summary>
/// The energy (hope) tip GUI_Top shows while its hope button is held: the time to the next point and to a full bar
/// (a point every 5 minutes).
/// </summary>
public class Panel_Hope : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NextTime;
    [SerializeField]
    private NGUILabel m_FullTime;

    void Update()
    {
        int missing = PlayerInfomation.Instance.EnergyMax - PlayerInfomation.Instance.Energy;
        TimeSpan next = SyncTime.GetLeftTime(PlayerInfomation.Instance.EnergyUpdateTime);
        if (missing <= 0 || next.TotalSeconds < 0)
        {
            next = TimeSpan.Zero;
        }
        TimeSpan full = missing <= 0 ? TimeSpan.Zero : next + TimeSpan.FromMinutes(5 * (missing - 1));
        m_NextTime.text = string.Format("{0:00}:{1:00}", next.Minutes, next.Seconds);
        m_FullTime.text = string.Format("{0:00}:{1:00}:{2:00}", (int)full.TotalHours, full.Minutes, full.Seconds);
    }
}
