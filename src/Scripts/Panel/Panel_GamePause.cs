/*
 * Runs the in-game pause dialog. Resume closes the dialog and resumes the game, options opens the
 * options dialog, and quit asks for confirmation first. Resume is also registered with
 * InputManager for both normal and tutorial back input, and OnDestroy undoes both registrations. A
 * confirmed quit takes one of two paths: a replay ends locally through a one-frame coroutine,
 * while a live game notifies the server, shows a wait, closes this dialog and ends the game.
 */
using UnityEngine;
using System.Collections;

public class Panel_GamePause : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_ResumeBtn;
    [SerializeField]
    private XUIButton m_QuitBtn;
    [SerializeField]
    private XUIButton m_Option;

    void Start()
    {
        m_ResumeBtn.AddClickDelegate(ResumeDelegate);
        m_QuitBtn.AddClickDelegate(QuitDelegate);
        m_Option.AddClickDelegate(OptionDelegate);
        InputManager.Instance.Register(IResumeDelegate);
        InputManager.Instance.RegisterForTutorial(IResumeDelegate);

        // The quit button is hidden while TutorialState is 10 or below, so only resume and options
        // are available during that stage.
        if (PlayerInfomation.Instance.TutorialState <= 10)
        {
            m_QuitBtn.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IResumeDelegate);
        InputManager.Instance.UnRegisterForTutorial(IResumeDelegate);
    }

    void ResumeDelegate(GameObject obj)
    {
        IResumeDelegate();
    }

    void IResumeDelegate()
    {
        PanelManagerCtrl.DestroyDialog("GamePause_Dlg");
        MainGameUnity.instance.Resume();
    }

    void BackDelegate()
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cQuitGame"), QuitConfirmDelegate);
    }

    void QuitDelegate(GameObject obj)
    {
        BackDelegate();
    }

    void OptionDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("Options_Dlg");
    }

    void QuitConfirmDelegate(PopupEndResult res)
    {
        if (res == PopupEndResult.YesOrOK)
        {
            if (MainGameUnity.instance.isReplay)
            {
                // The coroutine is started by name, so this string must match the DelayClose
                // method. A replay sends nothing to the server.
                StartCoroutine("DelayClose");
            }
            else
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.LeaveGame());
                // QuitTimeout is passed to ShowWait as its callback, and its body is empty.
                PanelManagerCtrl.ShowWait(QuitTimeout);
                PanelManagerCtrl.DestroyDialog("GamePause_Dlg");
                MainGameUnity.instance.End();
            }
        }
    }

    void QuitTimeout(PopupEndResult res)
    {
    }

    IEnumerator DelayClose()
    {
        // Waits one frame and then reports the match end. This dialog is not destroyed on this
        // path.
        yield return null;
        MenuObject.Instance.On_MatchEnd(1, 0, 0, 0, null);
    }
}
