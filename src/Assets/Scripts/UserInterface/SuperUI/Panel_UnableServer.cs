/*
 * Pops up when the game can't reach its server and offers links to a support site and a social
 * page, plus a close button. Each link button opens its page through Application.OpenURL. Closing
 * destroys the dialog. OnDestroy then shuts down the communication module and logs out, so every
 * way the panel is destroyed ends the session.
 */
using UnityEngine;

/// <summary>
/// 无法连接服务器的情况弹出面板
/// </summary>
public class Panel_UnableServer : MonoBehaviour
{
    [SerializeField] private XUIButton m_FaceBookBtn;
    [SerializeField] private XUIButton m_SupportBtn;
    [SerializeField] private XUIButton m_CloseBtn;


    // Use this for initialization
    void Start()
    {
        Init();
    }

    /// <summary>
    /// This runs on any destruction of the panel, including the close button, and passes false to
    /// the logout.
    /// </summary>
    void OnDestroy()
    {
        CS_Main.Instance.g_commModule.Shutdown();
        MenuObject.Instance.On_LogOutGame(false);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        m_SupportBtn.AddClickDelegate(SupportDeleagte);
        m_FaceBookBtn.AddClickDelegate(FaceBookDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);

    }

    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }

    void SupportDeleagte(GameObject gObj)
    {
        Application.OpenURL("http://support.studio.example/home");
    }

    void FaceBookDelegate(GameObject gObj)
    {
        Application.OpenURL("https://www.facebook.com/examplegamepage");
    }
}
