using UnityEngine;

/// <summary>
/// The wait screen (Wait_Dlg): shown while a request is out. Its text appears only after the delay; past the timeout
/// (when above 0) it closes, answers the caller with Cancel and tells MenuObject the wait ran out.
/// </summary>
public class GUI_Wait : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Text;

    private float m_StartTime;
    private float m_Delay;
    private int m_Timeout;
    private PopUpEndEvent m_EndEvent;

    public void Set(string text, int timeout, float delay, PopUpEndEvent fun)
    {
        m_Text.text = text;
        m_Text.enabled = delay <= 0;
        m_Timeout = timeout;
        m_Delay = delay;
        m_EndEvent = fun;
        m_StartTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float waited = Time.realtimeSinceStartup - m_StartTime;
        if (waited >= m_Delay)
        {
            m_Text.enabled = true;
        }
        if (m_Timeout > 0 && waited >= m_Timeout)
        {
            PopUpEndEvent fun = m_EndEvent;
            m_EndEvent = null;
            m_Timeout = 0;
            PanelManagerCtrl.HideWait();
            if (fun != null)
            {
                fun(PopupEndResult.Cancel);
            }
            MenuObject.Instance.OnWaitTimeOut();
        }
    }
}
