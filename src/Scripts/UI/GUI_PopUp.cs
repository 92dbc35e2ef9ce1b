using UnityEngine;

/// <summary>
/// The common message box (Popup_Dlg, PopupS_Dlg, PopupAuto_Dlg): a message with OK, and Cancel when the box has a cancel text;
/// a button closes the box and answers the caller's PopUpEndEvent.
/// </summary>
public class GUI_PopUp : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_ContentText;
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private NGUILabel m_OkText;
    [SerializeField]
    private XUIButton m_CancelBtn;
    [SerializeField]
    private NGUILabel m_CancelText;

    private PopUpEndEvent m_EndEvent;

    void Start()
    {
        m_OkBtn.AddClickDelegate(OkDelegate);
        m_CancelBtn.AddClickDelegate(CancelDelegate);
    }

    public void SetContentText(string text)
    {
        m_ContentText.text = text;
    }

    public void SetOkText(string text)
    {
        m_OkText.text = text;
    }

    public void SetCancelText(string text)
    {
        m_CancelText.text = text;
    }

    public void Show(PopUpEndEvent fun)
    {
        m_EndEvent = fun;
        NGUITools.SetActive(m_CancelBtn.gameObject, m_CancelText.text.Length > 0);
    }

    void OkDelegate(GameObject tObj)
    {
        End(PopupEndResult.OK);
    }

    void CancelDelegate(GameObject tObj)
    {
        End(PopupEndResult.Cancel);
    }

    // closes first: the answer may open the same box again
    protected void End(PopupEndResult result)
    {
        PopUpEndEvent fun = m_EndEvent;
        m_EndEvent = null;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        if (fun != null)
        {
            fun(result);
        }
    }
}
