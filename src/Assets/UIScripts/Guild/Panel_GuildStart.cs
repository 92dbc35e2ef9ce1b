/*
 * Guild screen that switches between the home, member, employ-card and history sub-panels using
 * four tab checkboxes. Start hides the top bar if it is showing, registers the back handler with
 * InputManager, and hooks up the tabs and the clan-quit event. OnDestroy removes those
 * registrations. Back returns to Home_Panel, and quitting the clan leads to GuildHomeEmpty_Panel.
 */
using UnityEngine;

public class Panel_GuildStart : MonoBehaviour {
    [SerializeField]
    private XUIButton m_BackBtn ;
    [SerializeField]
    private Panel_GuildMember m_GuildMemberPanel ;
    [SerializeField]
    private Panel_GuildHome m_GuildHomePanel ;
    [SerializeField]
    private Panel_HomeEmployCard m_HomeEmployCardPanel ;
    [SerializeField]
    private Panel_GuildHistory m_GuildHistoryPanel ;
    [SerializeField]
    private NGUICheckbox[] m_Tabs ;

    void Start() {
        if( Panel_Top.Instance != null && !Panel_Top.Instance.m_IsHide ) {
            Panel_Top.Instance.Hide( 0f ) ;
        }
        InputManager.Instance.Register( IBackDelegate ) ;
        m_BackBtn.AddClickDelegate( BackBtnDelegate ) ;
        m_Tabs[0].onStateChange += tabGuildHomeDelegate ;
        m_Tabs[1].onStateChange += tabGuildMemberDelegate ;
        m_Tabs[2].onStateChange += tabGuildEmployDelegate ;
        m_Tabs[3].onStateChange += tabGuildHistoryDelegate ;

        MenuObject.Instance.onClanQuit += On_ClanQuit ;
    }
    void OnDestroy() {
        InputManager.Instance.UnRegister( IBackDelegate ) ;
        MenuObject.Instance.onClanQuit -= On_ClanQuit ;
    }


    void BackBtnDelegate( GameObject obj ) {
        IBackDelegate() ;
    }
    void IBackDelegate() {
        PanelManagerCtrl.BringIn("Home_Panel",SwitchType.None) ;
    }

    /// <summary>
    /// An inactive sub-panel is moved 9000 units along x rather than deactivated, and its component
    /// is disabled. For the member panel, this toggles its event subscriptions.
    /// </summary>
    void tabGuildHomeDelegate( bool val ) {
        if( val ) {
            m_GuildHomePanel.gameObject.transform.localPosition = new Vector3( 0, 0, 0 ) ;
            m_GuildHomePanel.enabled = true ;
        }
        else {
            m_GuildHomePanel.gameObject.transform.localPosition = new Vector3( 9000, 0, 0 ) ;
            m_GuildHomePanel.enabled = false ;
        }
    }
    void tabGuildMemberDelegate( bool val ) {
        if( val ) {
            m_GuildMemberPanel.gameObject.transform.localPosition = new Vector3( 0, 0, 0 ) ;
            m_GuildMemberPanel.enabled = true ;
            // Scrolls the member list back to its start every time the tab opens.
            m_GuildMemberPanel.ResetPanelPosition() ;
        }
        else {
            m_GuildMemberPanel.gameObject.transform.localPosition = new Vector3( 9000, 0, 0 ) ;
            m_GuildMemberPanel.enabled = false ;
        }
    }
    void tabGuildEmployDelegate( bool val ) {
        if( val ) {
            m_HomeEmployCardPanel.gameObject.transform.localPosition = new Vector3( 0, 0, 0 ) ;
            m_HomeEmployCardPanel.enabled = true ;
        }
        else {
            m_HomeEmployCardPanel.gameObject.transform.localPosition = new Vector3( 9000, 0, 0 ) ;
            m_HomeEmployCardPanel.enabled = false ;
        }
    }
    void tabGuildHistoryDelegate( bool val ) {
        if( val ) {
            m_GuildHistoryPanel.gameObject.transform.localPosition = new Vector3( 0, 0, 0 ) ;
            m_GuildHistoryPanel.enabled = true ;
            m_GuildHistoryPanel.ResetPanel() ;
        }
        else {
            m_GuildHistoryPanel.gameObject.transform.localPosition = new Vector3( 9000, 0, 0 ) ;
            m_GuildHistoryPanel.enabled = false ;
        }
    }

    void On_ClanQuit() {
	PanelManagerCtrl.HideWait();
	// If the clan is still present, only the wait indicator is hidden.
	if (PlayerInfomation.Instance.Clan == null )
	{
             PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel",SwitchType.None);
             return;
 	}
    }


}
