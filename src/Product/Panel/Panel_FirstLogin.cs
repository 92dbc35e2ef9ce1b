/*
 * Drives the first-login screen: it proposes a random nickname, sends an account-creation or
 * rename request, optionally sends a friend invite code, then loads the battle menu and starts the
 * tutorial. Start subscribes to MenuObject login and invite events and OnDestroy removes them.
 * Pressing send while logged out sends the name request and shows a wait indicator. The later
 * login event sends the invite code if one was typed, or enters the game. Invite success also
 * enters the game, and invite failure re-enables the send button.
 */
using UnityEngine;
using ProtobufDLL.Core;

public class Panel_FirstLogin : MonoBehaviour
{
    [SerializeField]
    private NGUIInput   m_Input;

    [SerializeField]
    private XUIButton   m_SendBtn;

    [SerializeField]
    private XUIButton   m_ResetNameBtn;

    [SerializeField]
    private NGUIInput m_InputInviteFriend;

    /// <summary>
    /// Set by SetRename; when true, ClickDelegate sends RenameNickname instead of
    /// UserCreateAccount.
    /// </summary>
    private bool isRename = false;

    private void Start()
    {
        MenuObject.Instance.onUserLoginOK += On_LoginOK;
        MenuObject.Instance.onNicknameUpdate += On_RenameOK;
        MenuObject.Instance.onInviteOK += On_InputOK;
		MenuObject.Instance.onInviteFail += On_InputFail;

        // The back input returns to Start_Panel.
        InputManager.Instance.Register(IBackDelegate);

        Init();
    }

    private void OnDestroy()
    {
        MenuObject.Instance.onUserLoginOK -= On_LoginOK;
        MenuObject.Instance.onNicknameUpdate -= On_RenameOK;
        MenuObject.Instance.onInviteOK -= On_InputOK;
		MenuObject.Instance.onInviteFail -= On_InputFail;

        InputManager.Instance.UnRegister(IBackDelegate);
    }

    private void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("Start_Panel",SwitchType.None);
    }
	
	private void Init()
	{
        m_SendBtn.AddClickDelegate(ClickDelegate);
        m_ResetNameBtn.AddClickDelegate(ResetNameDelegate);
        InitName();
	}

    private void InitName()
    {
        string _str = DataManager.Instance.rRandomNameData.RandomNewName();
        m_Input.text = _str;
    }

    public void SetRename()
    {
        isRename = true;
    }

	private void On_InputOK()
	{
        ChargeManager.Instance.PostMessage ("create_username");
		PanelManagerCtrl.HideWait();

        // Fixes the map id before the Menu_Battle scene loads.
        PlayerInfomation.Instance.MapID = 10000;

		UIManager.LoadScene("Menu_Battle");
		TutorialManager.Instance.StartTutorial(PlayerInfomation.Instance.TutorialState);
		ChargeManager.Instance.PostMessage ("tutor_start");

	}

	private void On_InputFail()
	{
		m_SendBtn.isEnabled = true;
	}

    private void ClickDelegate(GameObject obj)
    {
        if (PlayerInfomation.Instance.IsLoggedIn == false)
        {
            string _RuleName2 = m_Input.text;
            // A name shorter than four characters, such as "abc", shows the too-short popup and
            // sends nothing.
            if(_RuleName2.Length < 4)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(EServerErrorType.
                      RenameTooShort));
                return ;
            }
            if (isRename)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RenameNickname(_RuleName2));
                PanelManagerCtrl.ShowWait();
            }
            else
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.UserCreateAccount(_RuleName2));
                PanelManagerCtrl.ShowWait();
            }
        }
        else
        {
            // Once logged in, pressing send only handles the invite code, and an empty code skips
            // straight to entering the game.
            string _RuleName2 = ReturnInputInviteFriend();
            if ( _RuleName2 == string.Empty)
            {
                On_InputOK();
            }
            else
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.InviteFriendCode(_RuleName2));
                PanelManagerCtrl.ShowWait();
            }
        }
    }

    private void ResetNameDelegate(GameObject obj)
    {
        InitName();
    }

    private void On_LoginOK()
    {
        // A missing invite field or empty text means no invite to send.
        if(m_InputInviteFriend == null || m_InputInviteFriend.text == string.Empty)
        {
            On_InputOK();
        }else
        {
            // While the invite request is pending, both the name input and the send button are
            // disabled, but On_InputFail re-enables only the button.
            m_Input.enabled = false;

            string _RuleName2 = ReturnInputInviteFriend();
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.InviteFriendCode(_RuleName2));
            m_SendBtn.isEnabled = false;
        }
    }

    private string ReturnInputInviteFriend()
    {
        // Returns an empty string when the field is unassigned, so callers can compare with
        // string.Empty.
        string tStr = string.Empty;
        if(m_InputInviteFriend != null)
        {
            tStr = m_InputInviteFriend.text;
        }
        
        return tStr;
    }

    private void On_RenameOK()
    {
    }
}
