/*
 * A row in the guild search list showing name, badge, level and member count, with a join button.
 * Set fills the row and then On_LevelUp decides whether joining is allowed. The same check reruns
 * on level-up and when a join request for this guild succeeds.
 */
using UnityEngine;

public class GuildItem : MonoBehaviour {

    [SerializeField]
    private NGUILabel      m_NameText;
    [SerializeField]
    private XUIButton      m_JoinBtn;
    [SerializeField]
    private NGUILabel      m_MemberNumText;
    [SerializeField]
    private NGUILabel      m_LevelText;
    [SerializeField]
    private GuildBadgeItem m_GuildBadgeItem;
    private bool m_GuildIsFull;

    public GuildInfo Info
    {
        get;
        set;
    }

	void Start () 
    {
        m_JoinBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(joinDelegate));
        MenuObject.Instance.onLevelUp += new MenuObject.voidDelegate(On_LevelUp);
        MenuObject.Instance.onGuildJoinSucceed += new MenuObject.on_GuildJoinSucceed(OnGuildJoinSucceed);		
	}

    void OnDestroy()
    {
        MenuObject.Instance.onLevelUp -= new MenuObject.voidDelegate(On_LevelUp);
        MenuObject.Instance.onGuildJoinSucceed -= new MenuObject.on_GuildJoinSucceed(OnGuildJoinSucceed);
    }

    public void Set(GuildInfo info)
    {
        Info = info;
        m_NameText.text = info.GuildName;
        m_NameText.FitLabel();
        m_GuildBadgeItem.Set(info.GuildBadge);
		ClanData ClanLv = DataManager.Instance.ClanData[info.GuildLevel];
		// The cap comes from ClanData for the guild's level; 20 members with a cap of 20 count as
		// full.
		if ( info.GuildMumberCount >= ClanLv.Member )
        {
		    m_MemberNumText.text = string.Format("{0}/{1}[-]", info.GuildMumberCount, ClanLv.Member);
            m_JoinBtn.isEnabled = false;
            m_GuildIsFull = true;
        }
        else
        {
			m_MemberNumText.text = string.Format("{0}/{1}[-]", info.GuildMumberCount, ClanLv.Member);
            m_JoinBtn.isEnabled = true;
            m_GuildIsFull = false;
        }
		m_LevelText.text = string.Format(StringLoc.Loc("UI_Lv"), info.GuildLevel );
        // On_LevelUp overrides the enablement set above and adds the OpenGuild and pending-request
        // checks.
        On_LevelUp();
    }

	void On_LevelUp()
	{
		// Joining needs the guild feature open, a free slot and no join request already sent.
		if(PlayerInfoDataTool.OpenGuild() && !m_GuildIsFull && !Info.HasJoinRequest)
		{
			m_JoinBtn.isEnabled = true;
		}
		else
		{
			m_JoinBtn.isEnabled = false;
		}
	}

    void OnGuildJoinSucceed(long GuildId)
    {
        if (Info.GuildId == GuildId)
        {
            // A successful request disables the button for this guild only.
            Info.HasJoinRequest = true;
            On_LevelUp();
        }
    }

    void joinDelegate(GameObject obj)
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildJoinRequest(Info.GuildId));
        PanelManagerCtrl.ShowWait();
        // The guild id is kept in CurrentJoinClanID when the request is sent.
        PlayerInfomation.Instance.CurrentJoinClanID = Info.GuildId;
    }

}
