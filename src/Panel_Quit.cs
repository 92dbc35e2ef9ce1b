using UnityEngine;

/// <summary>
/// Quit_Dlg: asks whether to leave the game; OK quits the application, Cancel (or back) closes the question.
/// </summary>
public class Panel_Quit : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_ContentText;
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private XUIButton m_CancelBtn;

    void Start()
    {
        m_ContentText.text = StringLoc.Loc("cQuitGame");
        m_OkBtn.AddClickDelegate(OkDelegate);
        m_CancelBtn.AddClickDelegate(CancelDelegate);
        // Registered in Start and removed in OnDestroy, so the back key closes this dialog only
        // while the dialog exists.
        InputManager.Instance.Register(ICancelDelegate);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(ICancelDelegate);
    }

    void OkDelegate(GameObject tObj)
    {
        Application.Quit();
    }

    void CancelDelegate(GameObject tObj)
    {
        ICancelDelegate();
    }

    /// <summary>
    /// The Cancel button and the back key both end here. The dialog is destroyed by its
    /// GameObject's name.
    /// </summary>
    void ICancelDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
