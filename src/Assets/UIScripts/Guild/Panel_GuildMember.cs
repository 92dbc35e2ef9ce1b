/*
 * Lists the player's guild members, sorted by job, level and name, with bulk get-energy and
 * give-energy buttons and an applicant button. Start wires up the buttons and builds the list.
 * While the component is enabled it listens to the menu's clan events: membership and job changes
 * rebuild the whole list, while member-info and energy results only refresh existing rows.
 * Panel_GuildStart toggles this component with its tab, so changes that arrive while it is
 * disabled appear only at the next rebuild.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_GuildMember : MonoBehaviour {
    [SerializeField]
    private GameObject m_ItemPrefab ;
    [SerializeField]
    private NGUITable m_Grid ;
    [SerializeField]
    private NGUIDraggablePanel m_Panel ;
    [SerializeField]
    private XUIButton m_SendAllBtn ;
    [SerializeField]
    private XUIButton m_GetAllBtn ;
	[SerializeField]
	private XUIButton m_ApplyBtn ;
	[SerializeField]
	private GameObject m_ApplyRedIcon ;
    List<GuildMemberItem> m_Items = new List<GuildMemberItem>() ;
    void Start() {
		// Hidden here. Init's call to OnApplyRequest shows it again for players whose job is at
		// least 1.
		m_ApplyBtn.gameObject.SetActive(false);
		m_ApplyBtn.AddClickDelegate(ApplicientBtnDelegate);
        m_GetAllBtn.AddClickDelegate( GetAllDelegate ) ;
        m_SendAllBtn.AddClickDelegate( SendAllDelegate ) ;

        // With no members, both bulk buttons are hidden. Otherwise UpdateBtnState decides whether
        // each one is enabled.
        if( PlayerInfomation.Instance.Clan.MemberList.Count == 0 ) {
            NGUITools.SetActive( m_GetAllBtn.gameObject, false ) ;
            NGUITools.SetActive( m_SendAllBtn.gameObject, false ) ;
        }
        else {
            NGUITools.SetActive( m_GetAllBtn.gameObject, true ) ;
            NGUITools.SetActive( m_SendAllBtn.gameObject, true ) ;
        }
		Init();
    }

    /// <summary>
    /// Subscriptions exist only while the component is enabled, and each one is matched in
    /// OnDisable. OnEnable runs before Start, so an event can call Init before Start does.
    /// </summary>
    void OnEnable() {
        MenuObject.Instance.onClanNewMember += On_MemberUpdate ;
        MenuObject.Instance.onClanUpdateMember += On_MemberUpdate ;
        MenuObject.Instance.onClanRemoveMember += On_MemberUpdate ;
        MenuObject.Instance.onClanQuit += On_ClanQuit ;
        MenuObject.Instance.onClanUpdateMemberJob += Init ;
        MenuObject.Instance.onClanMemberInfoUpdate += On_ClanMemberInfoUpdate ;
        MenuObject.Instance.onGiveAllEnergyResult += UpdateItems ;
        MenuObject.Instance.onGetAllEnergyResult += UpdateItems ;
        MenuObject.Instance.onUdpatePlayerUseInfo += OnUdpatePlayerUseInfo ;
        MenuObject.Instance.onGiveEnergyResult += OnUdpatePlayerUseInfo ;
        MenuObject.Instance.onGetEnergyResult += OnUdpatePlayerUseInfo ;
        MenuObject.Instance.onClanApplicant += OnApplyRequest ;
    }
    void OnDisable() {
        MenuObject.Instance.onClanNewMember -= On_MemberUpdate ;
        MenuObject.Instance.onClanUpdateMember -= On_MemberUpdate ;
        MenuObject.Instance.onClanRemoveMember -= On_MemberUpdate ;
        MenuObject.Instance.onClanQuit -= On_ClanQuit ;
        MenuObject.Instance.onClanUpdateMemberJob -= Init ;
        MenuObject.Instance.onClanMemberInfoUpdate -= On_ClanMemberInfoUpdate ;
        MenuObject.Instance.onGiveAllEnergyResult -= UpdateItems ;
        MenuObject.Instance.onGetAllEnergyResult -= UpdateItems ;
        MenuObject.Instance.onUdpatePlayerUseInfo -= OnUdpatePlayerUseInfo ;
        MenuObject.Instance.onGiveEnergyResult -= OnUdpatePlayerUseInfo ;
        MenuObject.Instance.onGetEnergyResult -= OnUdpatePlayerUseInfo ;
        MenuObject.Instance.onClanApplicant -= OnApplyRequest ;
    }
    void OnDestroy() {
    }
    /// <summary>
    /// Destroys every row and rebuilds the list from PlayerInfomation.Instance.Clan.MemberList.
    /// Clan must be non-null because OnApplyRequest reads it first. Each row gets a flag that
    /// alternates with the parity of its index.
    /// </summary>
    public void Init() {
		OnApplyRequest();

        foreach( GuildMemberItem var in m_Items ) {
            // Detaching the row before calling Destroy removes it from the table at once, because
            // Destroy takes effect only at the end of the frame. This way the Reposition below
            // lays out only the new rows.
            var.transform.parent = null ;
            Destroy(var.gameObject) ;
        }
        m_Items.Clear() ;
        List<GuildMemberInfo> list = new List<GuildMemberInfo>() ;
        foreach( KeyValuePair<long,GuildMemberInfo> info in PlayerInfomation.Instance.Clan.MemberList ) {
            list.Add( info.Value ) ;
        }
        list.Sort( SortJob ) ;
        int i = 0 ;
		
        foreach( GuildMemberInfo info2 in list ) {
            GameObject go = Instantiate( m_ItemPrefab ) as GameObject ;
            GuildMemberItem item = go.GetComponent<GuildMemberItem>() ;
            go.transform.parent = m_Grid.transform ;
            go.transform.localScale = Vector3.one ;
            go.transform.localPosition = Vector3.zero ;
            go.name = string.Format( "Item{0:000}", i ) ;
            go.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel ;
            item.Set( info2, i % 2 == 0 ) ;
            m_Items.Add( item ) ;
            ++i ;
        }
        m_Grid.Reposition() ;
        UpdateBtnState() ;
    }

    public void ResetPanelPosition() {
        m_Panel.ResetPosition() ;
    }

    void On_MemberUpdate( GuildMemberInfo info ) {
        Init() ;
    }
    /// <summary>
    /// Updates only the first row with a matching id, re-reading its data and keeping the row's
    /// parity flag. An id with no row is ignored.
    /// </summary>
    void On_ClanMemberInfoUpdate( long MemberId ) {
        for( int i = 0 ; i < m_Items.Count ; ++i ) {
            if( m_Items[i].Info.MemberId == MemberId ) {
                m_Items[i].Set( PlayerInfomation.Instance.Clan.MemberList[MemberId],i%2==0 ) ;
                break ;
            }
        }

    }
    void On_ClanQuit() {
	PanelManagerCtrl.HideWait();
	// If the clan is still set, only the wait indicator is hidden.
	if (PlayerInfomation.Instance.Clan == null )
	{
             PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel",SwitchType.None);
             return;
 	}
    }

    void UpdateItems() {
        // Only rows whose member appears in GuildUseCardMap refresh their extra info. The button
        // state is then recomputed over all rows.
        for( int i = 0 ; i < m_Items.Count ; ++i ) {
            long playerId = m_Items[i].Info.MemberId ;
            if( PlayerInfomation.Instance.GuildUseCardMap.ContainsKey( playerId ) ) {
                m_Items[i].InitOtherInfo() ;
            }
        }
        UpdateBtnState() ;
    }
    void OnUdpatePlayerUseInfo( long PlayerId ) {
        UpdateItems() ;
    }

    void BackBtnDelegate( GameObject Obj ) {
        IBackDelegate() ;
    }
    void IBackDelegate() {
        if( PlayerInfomation.Instance.Clan != null ) {
            PanelManagerCtrl.BringIn("GuildHome_Panel",SwitchType.None) ;
        }
        else {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel",SwitchType.None) ;
        }
    }

    /// <summary>
    /// Counts rows that can be collected from (gift state 1) and rows that can be given to. For
    /// example, states 1, 0, 1 give get = 2, which enables Get All.
    /// </summary>
    void UpdateBtnState() {
        int get = 0 ;
        int give = 0 ;
        for( int i = 0 ; i < m_Items.Count ; ++i ) {
            if( m_Items[i].GetGiftState() == 1 ) get++ ;
            if( m_Items[i].GetGiftSend() ) give++ ;
        }
        m_GetAllBtn.isEnabled = get == 0 ? false : true ;
        m_SendAllBtn.isEnabled = give == 0 ? false : true ;
    }

    void GetAllDelegate( GameObject tObj ) {
        PanelManagerCtrl.ShowWait() ;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol( ProtocolGame_SendRequest.GetAllEnergy() ) ;
    }
    void SendAllDelegate( GameObject tObj ) {
        PanelManagerCtrl.ShowWait() ;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol( ProtocolGame_SendRequest.GiveAllEnergy() ) ;
    }

	void ApplicientBtnDelegate(GameObject obj)
	{
		PanelManagerCtrl.ShowDialog("GuildApplicant_Dlg") ;
	}
	
	/// <summary>
	/// Comparison used by List.Sort: higher job first, then higher level, then names in ascending
	/// string.CompareTo order. For example, of two job-2 members at levels 30 and 20, the level-30
	/// member sorts first.
	/// </summary>
	int SortJob(GuildMemberInfo a,GuildMemberInfo b) 
    {
	    if (a.MemberJob.Get() > b.MemberJob.Get())
	    {
		    return -1 ;
	    }
	    else if (a.MemberJob.Get() == b.MemberJob.Get())
	    {
		    if (a.MemberLevel > b.MemberLevel)
		    {
			    return -1 ;
		    }
		    else if (a.MemberLevel == b.MemberLevel)
		    {
			    return a.MemberName.CompareTo(b.MemberName) ;
		    }
		    else if (a.MemberLevel < b.MemberLevel)
		    {
			    return 1 ;
		    }
            
	    }
	    else if (a.MemberJob.Get() < b.MemberJob.Get())
	    {
		    return 1 ;
	    }
	    return 0 ;
    }
	
	/// <summary>
	/// Players with job 1 or above see the applicant button, and its red marker shows only while
	/// ApplicantList is non-empty. Lower jobs get the marker hidden, while the button keeps
	/// whatever state it already had.
	/// </summary>
	void OnApplyRequest()
	{
		int applicantCount = PlayerInfomation.Instance.Clan.ApplicantList.Count;
		if (PlayerInfomation.Instance.Clan.MyJob >=1)
		{
			m_ApplyBtn.gameObject.SetActive(true);
			m_ApplyRedIcon.gameObject.SetActive( applicantCount == 0 ? false: true );
		}
		else
		{
			m_ApplyRedIcon.gameObject.SetActive( false );
		}
	}
}
