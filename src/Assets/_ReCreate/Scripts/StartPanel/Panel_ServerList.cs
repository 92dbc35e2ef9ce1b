using UnityEngine;

/// <summary>
/// ServerList_Dlg: the account's servers from the login reply, one ServerListItem each, the server last played marked.
/// Picking one connects to it, as the continue login does with the recent server.
/// </summary>
public class Panel_ServerList : MonoBehaviour
{
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private ServerListItem m_ServerListItem;

    public void Set(JSONArray serverList)
    {
        string recentID = PlayerPrefs.GetString("kRecentServerID");
        foreach (JSONObject server in serverList)
        {
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_ServerListItem.gameObject);
            tObj.name = server["id"].ToString();
            ServerListItem tItem = tObj.GetComponent<ServerListItem>();
            tItem.Set(server, server["id"].ToString() == recentID);
            tItem.onSelectChange = OnSelectServer;
        }
        m_Grid.Reposition();
    }

    private void OnSelectServer(JSONObject server)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        PanelManagerCtrl.ShowWait();

        Panel_SelectServerFail.m_NickName = ServerListItem.GetRoleNickName(server);
        PlayerInfomation.Instance.ServerName = server["name"].ToString();
        PlayerInfomation.Instance.ServerID = server["id"].ToString();
        ChargeManager.Instance.SelectServer(int.Parse(server["id"].ToString()));
    }
}
