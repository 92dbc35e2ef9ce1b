using UnityEngine;

/// <summary>
/// Register_Dlg: an account name and password of the game's own accounts (UserType 2).
/// From the start screen, OK logs in with them; opened to upgrade a guest (IsGuest), the guest played now
/// becomes that account and MenuObject's BandingOK tells the screens.
/// </summary>
public class Panel_Register : MonoBehaviour
{
    public bool IsGuest = false;

    [SerializeField]
    private NGUIInput m_UserNameInput;
    [SerializeField]
    private NGUIInput m_PasswordInput;
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;

    void Start()
    {
        m_OkBtn.AddClickDelegate(OkDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    void OkDelegate(GameObject tObj)
    {
        if (m_UserNameInput.text.Length == 0 || m_PasswordInput.text.Length == 0)
            return;

        PlayerInfomation.Instance.UserName = m_UserNameInput.text;
        PlayerInfomation.Instance.Password = m_PasswordInput.text;
        PlayerInfomation.Instance.UserType = 2;
        PlayerInfomation.Instance.IsGuest = false;
        ChargeManager.Instance.PostMessage("register");
        PanelManagerCtrl.DestroyDialog(gameObject.name);

        if (IsGuest)
        {
            MenuObject.Instance.BandingOK();
        }
        else
        {
            Panel_StartNew.LoginType = 1;
            ChargeManager.Instance.Login();
            PanelManagerCtrl.ShowWait();
        }
    }

    void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
