/*
 * Shows a scrollable list of guilds the player can browse or search by name. Start subscribes to
 * the menu's search and refresh events, then sends a first refresh request and shows a wait
 * indicator. Each reply hides the indicator and passes its list to Init, which fills the grid.
 * Refresh replies also advance LocalGuildDataCount, which is the offset sent with the next
 * refresh, so repeated refreshes page through the server's guilds and then wrap back to the start.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_GuildJoin : MonoBehaviour {
    [SerializeField]
    private XUIButton m_RefreshBtn ;
    [SerializeField]
    private XUIButton m_SearchBtn ;
    [SerializeField]
    private NGUIInput m_SearchField ;
    [SerializeField]
    private GameObject m_ItemPrefab ;
    [SerializeField]
    private NGUIGrid m_Grid ;
    [SerializeField]
    private NGUIDraggablePanel m_Panel ;

    /// <summary>
    /// Number of guilds received so far through refreshes. It is sent as the offset of the next
    /// refresh request and goes back to 0 once it reaches the server's total.
    /// </summary>
    private int LocalGuildDataCount ;
    List<GuildItem> m_Items = new List<GuildItem>() ;

    void Start() {
        m_RefreshBtn.AddClickDelegate( RefreshDelegate ) ;
        m_SearchBtn.AddClickDelegate( SearchDelegate ) ;
		
		MenuObject.Instance.onSearchClanList +=On_SearchClanList;
		MenuObject.Instance.onRefreshClanList +=On_RefreshResult;

            	CS_Main.Instance.g_commModule.SendMessageByGameProtocol( ProtocolGame_SendRequest.GuildRefreshRequest(2,LocalGuildDataCount) ) ;
		PanelManagerCtrl.ShowWait();

    }
    void OnDestroy() {
		
		MenuObject.Instance.onSearchClanList -=On_SearchClanList;
		MenuObject.Instance.onRefreshClanList -=On_RefreshResult;
    }
    /// <summary>
    /// Reuses existing items by position, creates new ones only past the end and destroys any
    /// surplus. For example, 5 existing items and 3 guilds reuse items 0 to 2 and destroy items 3
    /// and 4.
    /// </summary>
    public void Init( List<GuildInfo> clanList ) {
        int i = 0 ;
        foreach( GuildInfo info in clanList ) {
            GuildItem item = null ;
            if( i < m_Items.Count ) {
                item = m_Items[i] ;
            }
            else {
                GameObject go = Instantiate( m_ItemPrefab ) as GameObject ;
                item = go.GetComponent<GuildItem>() ;
                go.transform.parent = m_Grid.transform ;
                go.transform.localScale = Vector3.one ;
                go.transform.localPosition = Vector3.zero ;
                // The three-digit zero padding makes the names compare in index order, with
                // Item007 before Item010.
                go.name = string.Format( "Item{0:000}", i ) ;
                go.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel ;
				
                m_Items.Add( item ) ;
            }
            item.Set( info ) ;
            Destroy(m_Items[i].GetComponent<NGUIPanel>()) ;
            ++i ;
        }
        // i does not advance here because RemoveAt shifts the next surplus item into slot i.
        while( i < m_Items.Count ) {
            Destroy( m_Items[i].gameObject ) ;
            m_Items.RemoveAt(i) ;
        }

        m_Grid.Reposition() ;
        m_Panel.ResetPosition() ;
    }

    void RefreshDelegate( GameObject obj ) {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol( ProtocolGame_SendRequest.GuildRefreshRequest(2,LocalGuildDataCount) ) ;
	PanelManagerCtrl.ShowWait();
    }
    void SearchDelegate( GameObject obj ) {
        OnSearch() ;
    }
    void OnSearch() {
        // An empty field sends no request and shows no wait indicator.
        if( m_SearchField.text != string.Empty ) {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol( ProtocolGame_SendRequest.GuildSearchRequest(m_SearchField.text) ) ;
	PanelManagerCtrl.ShowWait();
        }
    }

    void On_SearchClanList(List<GuildInfo> playerlist )
    {
	PanelManagerCtrl.HideWait();
	Init(playerlist) ;
    }

    void On_RefreshResult(List<GuildInfo> playerlist,int ServerGuildCount )
    {
	PanelManagerCtrl.HideWait();
        // For example, with 25 guilds on the server and replies of 10, 10 and 5, the offset goes
        // 10, 20 and then 25, which resets it to 0.
        LocalGuildDataCount += playerlist.Count ;
        if (LocalGuildDataCount >= ServerGuildCount)
        {
            LocalGuildDataCount = 0 ;
        }
	Init(playerlist) ;
    }
	
	public void PanelResetPosition()
	{
		m_Panel.ResetPosition();
	}
}
