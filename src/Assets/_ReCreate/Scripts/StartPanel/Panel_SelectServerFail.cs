using UnityEngine;

/// <summary>
/// SelectServerFail_Dlg: the chosen server could not be reached. It names the character kept on that server
/// (m_NickName, set when the server was picked).
/// </summary>
public class Panel_SelectServerFail : MonoBehaviour
{
    public static string m_NickName = string.Empty;

    [SerializeField]
    private NGUILabel m_ContentText;
    [SerializeField]
    private NGUILabel m_NickNameText;
    [SerializeField]
    private XUIButton m_OkBtn;

    void Start()
    {
        m_ContentText.text = StringLoc.Loc("tCannotConnectserver");
        m_NickNameText.text = m_NickName;
        m_OkBtn.AddClickDelegate(OkDelegate);
    }

    void OkDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
