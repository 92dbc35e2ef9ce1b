using UnityEngine;

/// <summary>
/// The waiting confirm box (PopupWait_Dlg): a message box whose Cancel counts the seconds down;
/// Cancel answers Cancel, and left to run out it answers OK.
/// </summary>
public class GUI_PopUpWait : GUI_PopUp
{
    private string m_CancelLabel = string.Empty;
    private float m_EndTime;
    private bool m_Counting;

    public void Set(string cancelText, int timeout)
    {
        m_CancelLabel = cancelText;
        m_EndTime = Time.realtimeSinceStartup + timeout;
        m_Counting = true;
    }

    void Update()
    {
        if (!m_Counting)
            return;
        int left = (int)System.Math.Ceiling(m_EndTime - Time.realtimeSinceStartup);
        if (left <= 0)
        {
            m_Counting = false;
            End(PopupEndResult.OK);
            return;
        }
        SetCancelText(string.Format("{0} ({1})", m_CancelLabel, left));
    }
}
