/*
 * Dialog for editing the guild introduction. OK sends the typed text to the server and closes the
 * dialog with its tween, while close destroys it directly.
 */
using UnityEngine;

public class Panel_GuildIntro : MonoBehaviour
{
    [SerializeField] private TweenScale m_TweenPanel;

    [SerializeField] private XUIButton m_CloseBtn;
    [SerializeField] private XUIButton m_OkBtn;
    [SerializeField] private NGUIInput m_IntroField;

    private string m_Intro;

    private void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_OkBtn.AddClickDelegate(OkBtnDelegate);
    }

    private void CloseDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    private void OkBtnDelegate(GameObject obj)
    {
        // The text is sent as typed, without a length or empty check. The dialog closes right away
        // instead of waiting for the reply.
        m_Intro = m_IntroField.text;

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.GuildSetDescription(m_Intro));
        PanelManagerCtrl.ShowWait();


        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_TweenPanel);


    }
}
