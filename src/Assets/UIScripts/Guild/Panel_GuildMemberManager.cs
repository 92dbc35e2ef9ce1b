/*
 * Detail dialog for one guild member, filled in by Set, with fire, promote, demote, leader
 * handover, chat and close actions. Which actions appear depends on the viewer's job compared with
 * the member's job. Each management action asks for confirmation, then sends a request and shows a
 * wait indicator. The dialog closes and hides the indicator when any clan member is added, updated
 * or removed, and it also closes when the clan is quit. Event subscriptions last from Start until
 * OnDestroy.
 */
using UnityEngine;

public class Panel_GuildMemberManager : MonoBehaviour {
    [SerializeField]
    private NGUILabel m_NameText ;
    [SerializeField]
    private NGUILabel m_LevelText ;
    [SerializeField]
    private NGUILabel m_JobNametext ;
    [SerializeField]
    private NGUILabel m_LoginText ;
    [SerializeField]
    private XUIButton m_FireBtn ;
    [SerializeField]
    private XUIButton m_UpgradeBtn ;
    [SerializeField]
    private XUIButton m_DowngradeBtn ;
    [SerializeField]
    private XUIButton m_HandoverBtn ;
    [SerializeField]
    private XUIButton m_CancelBtn ;
    [SerializeField]
    private XUIButton m_BgBtn ;
    [SerializeField]
    private NGUIGrid m_Grid ;
    [SerializeField]
    private XUIButton m_MailBtn ;
    [SerializeField]
    private XUIButton m_ChatBtn ;
    [SerializeField]
    private PlayerIconItem m_Icon ;
    [SerializeField]
    private TweenScale m_Tween ;
    GuildMemberInfo m_Info ;
    void Start() {
        m_FireBtn.AddClickDelegate( FireDelegate ) ;
        m_UpgradeBtn.AddClickDelegate( UpgradeDelegate ) ;
        m_DowngradeBtn.AddClickDelegate( DowngradeDelegate ) ;
        m_HandoverBtn.AddClickDelegate( HandoverDelegate ) ;
        m_CancelBtn.AddClickDelegate( CancelDelegate ) ;
        m_BgBtn.AddClickDelegate( CancelDelegate ) ;
        m_MailBtn.AddClickDelegate( MailBtnDelegate ) ;
        m_ChatBtn.AddClickDelegate( ChatBtnDelegate ) ;


        MenuObject.Instance.onClanNewMember += On_MemberUpdate ;
        MenuObject.Instance.onClanUpdateMember += On_MemberUpdate ;
        MenuObject.Instance.onClanRemoveMember += On_MemberUpdate ;
        MenuObject.Instance.onClanQuit += On_ClanQuit ;
    }
    void OnDestroy() {
        MenuObject.Instance.onClanNewMember -= On_MemberUpdate ;
        MenuObject.Instance.onClanUpdateMember -= On_MemberUpdate ;
        MenuObject.Instance.onClanRemoveMember -= On_MemberUpdate ;
        MenuObject.Instance.onClanQuit -= On_ClanQuit ;
    }

    public void Set( GuildMemberInfo info ) {
        m_Info = info ;
        m_NameText.text = info.MemberName ;
        m_LevelText.text = info.MemberLevel.ToString() ;
        // MemberLastOnlineTime is treated as seconds since 1970-01-01. The resulting DateTime has
        // no UTC kind, so it is formatted with the localized pattern and no time-zone conversion.
        System.DateTime startTime = new System.DateTime( 1970, 1, 1, 0, 0, 0, 0 ) ;
        m_LoginText.text = string.Format( StringLoc.Loc( "tGuildMemberLastLogin" ), startTime.AddSeconds( info.MemberLastOnlineTime ).ToString( StringLoc.Loc( "fLastLoginTime" ) ) ) ;
        m_Icon.Set( info.MemberFace ) ;
        InitJobName() ;
        int hide = 0 ;
        // Fire is hidden when the viewer's job is below 2 or when the member's job is not lower
        // than the viewer's. For example, viewer 2 with member 1 shows it, and viewer 2 with
        // member 2 hides it. Set only hides or disables buttons and never shows or re-enables
        // them.
        if( PlayerInfomation.Instance.Clan.MyJob < 2 || PlayerInfomation.Instance.Clan.MyJob <= info.MemberJob.Get() ) {
            NGUITools.SetActive( m_FireBtn.gameObject, false ) ;
            ++hide ;
        }
        if( PlayerInfomation.Instance.Clan.MyJob != 3 ) {
            NGUITools.SetActive( m_UpgradeBtn.gameObject, false ) ;
            ++hide ;
            NGUITools.SetActive( m_DowngradeBtn.gameObject, false ) ;
            ++hide ;
        }
        else {
            // Promotion is allowed only up to one step below the viewer. For example, viewer 3
            // with member 1 has a gap of 2 and stays enabled, while member 2 has a gap of 1 and is
            // disabled.
            if( PlayerInfomation.Instance.Clan.MyJob - info.MemberJob.Get() < 2 ) {
                m_UpgradeBtn.isEnabled = false ;
            }
            if( info.MemberJob.Get() == 0 ) {
                m_DowngradeBtn.isEnabled = false ;
            }
        }
        if( PlayerInfomation.Instance.Clan.MyJob != 3 ) {
            NGUITools.SetActive( m_HandoverBtn.gameObject, false ) ;
            ++hide ;
        }
        // Lays out the button grid again after the visibility changes above.
        m_Grid.Reposition() ;
    }

    /// <summary>
    /// Job values other than the four listed leave the label text unchanged. The leader's title is
    /// wrapped in an NGUI color tag.
    /// </summary>
    void InitJobName() {
        if( m_Info.MemberJob.Get() == (int)EGuildJobType.guard ) {
            m_JobNametext.text = StringLoc.Loc( "tGuarder" ) ;
        }
        else if( m_Info.MemberJob.Get() == (int)EGuildJobType.member ) {
            m_JobNametext.text = StringLoc.Loc( "tDemon" ) ;
        }
        else if( m_Info.MemberJob.Get() == (int)EGuildJobType.apply ) {
            m_JobNametext.text = StringLoc.Loc("tGhost");
        }
        else if( m_Info.MemberJob.Get() == (int)EGuildJobType.leader ) {
            m_JobNametext.text = string.Format( "[fcd304]{0}[-]", StringLoc.Loc( "tLeader" ) ) ;
        }
    }
	
    void MailBtnDelegate( GameObject tObj ) {
        ICloseDelegate() ;
    }
    void CancelDelegate( GameObject obj ) {
        ICloseDelegate() ;
    }
    void ICloseDelegate() {
	PanelManagerCtrl.DestroyTweenDialog(gameObject.name,m_Tween) ;
    }
    void FireDelegate( GameObject obj ) {
        PanelManagerCtrl.ShowConfirm( StringLoc.Loc( "cClanFire" ), onFireConfirm ) ;
    }
    void onFireConfirm( PopupEndResult res ) {
        if( res == PopupEndResult.OK ) {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol( ProtocolGame_SendRequest.GuildFireMemberRequest( m_Info.MemberId ) ) ;
            PanelManagerCtrl.ShowWait();
        }
    }
    void UpgradeDelegate( GameObject obj ) {
        PanelManagerCtrl.ShowConfirm( StringLoc.Loc( "cClanUpgrade" ), onUpgradeConfirm ) ;
    }
    void onUpgradeConfirm( PopupEndResult res ) {
        if( res == PopupEndResult.OK ) {
            // Requests the member's current job plus one, so job 1 becomes 2. The downgrade below
            // sends minus one instead.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol( ProtocolGame_SendRequest.GuildSetMemberJob( m_Info.MemberId,(EGuildJobType)( m_Info.MemberJob.Get() + 1 ) ) ) ;
            PanelManagerCtrl.ShowWait();
        }
    }
    void DowngradeDelegate( GameObject obj ) {
        PanelManagerCtrl.ShowConfirm( StringLoc.Loc( "cClanDowngrade" ), onDowngradeConfirm ) ;
    }
    void onDowngradeConfirm( PopupEndResult res ) {
        if( res == PopupEndResult.OK ) {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol( ProtocolGame_SendRequest.GuildSetMemberJob( m_Info.MemberId,(EGuildJobType)( m_Info.MemberJob.Get() - 1 ) ) ) ;
            PanelManagerCtrl.ShowWait();
        }
    }
    void HandoverDelegate( GameObject obj ) {
        PanelManagerCtrl.ShowConfirm( StringLoc.Loc( "cClanHandover" ),onHandoverConfirm ) ;
    }
    void onHandoverConfirm( PopupEndResult res ) {
        if( res == PopupEndResult.OK ) {
            // Unlike fire, promote and demote, handover closes the dialog right after sending
            // instead of waiting for On_MemberUpdate.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol( ProtocolGame_SendRequest.GuildLeaderTransfe( m_Info.MemberId ) ) ;
            PanelManagerCtrl.ShowWait();
            ICloseDelegate() ;
        }
    }
    void AddFriendDelegate( GameObject tObj ) {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol( ProtocolGame_SendRequest.ApplyFriend( m_Info.MemberName ) ) ;
	PanelManagerCtrl.ShowWait();
    }
    void ChatBtnDelegate( GameObject tObj ) {
	ICloseDelegate();
	PanelManagerCtrl.ShowDialog("Chat_Dlg");
	// The chat dialog must be shown before its component can be fetched to preselect the member's
	// name.
	Panel_Chat chatPanel = PanelManagerCtrl.GetDialogComponent<Panel_Chat>("Chat_Dlg");
	chatPanel.OnSelectName(m_Info.MemberName);
    }
    /// <summary>
    /// Reacts to a change to any member, not only m_Info.
    /// </summary>
    void On_MemberUpdate( GuildMemberInfo info ) {
	PanelManagerCtrl.HideWait();
	ICloseDelegate();
    }
    void On_ClanQuit() {
        ICloseDelegate() ;
    }
}
