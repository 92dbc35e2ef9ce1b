/*
 * Shows one clan join applicant with name and level, and sends an accept or reject request for
 * that account, then shows the wait indicator.
 */
using UnityEngine;

public class GuildApplicantItem : MonoBehaviour {
	[SerializeField]
	XUIButton m_AcceptBtn;
	[SerializeField]
	XUIButton m_RejectBtn;
	[SerializeField]
	NGUILabel m_NameText;
	[SerializeField]
	NGUILabel m_LevelText;
	
	public PlayerInfo Info { get; set; }
	
	void Start () {
		m_AcceptBtn.AddClickDelegate(AcceptDelegate);
		m_RejectBtn.AddClickDelegate(RejectDelegate);
	}
	
	public void Set (PlayerInfo info) {
		Info = info;
		if (m_NameText != null) {
			m_NameText.text = info.Nickname;
		}
		if (m_LevelText != null) {
			m_LevelText.text = string.Format(StringLoc.Loc("fLV"), info.Level);
		}
		// Accept is disabled once the clan's member count reaches the member cap from ClanData for
		// the clan's current level; this lookup needs the player to be in a clan.
		ClanData mClanData = DataManager.Instance.ClanData[PlayerInfomation.Instance.Clan.Level];
		if (PlayerInfomation.Instance.Clan.MemberList.Count >= mClanData.Member) {
			m_AcceptBtn.isEnabled = false;
		}
		else{
			m_AcceptBtn.isEnabled = true;
		}
	}
	
	void AcceptDelegate(GameObject obj) {
		// Info.Account is parsed as a long, so it must hold a number.
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
			ProtocolGame_SendRequest.GuildJoinOfPass(long.Parse(Info.Account)));
		PanelManagerCtrl.ShowWait();
	}
	
	void RejectDelegate(GameObject obj) {
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
			ProtocolGame_SendRequest.GuildJoinOfReject(long.Parse(Info.Account)));
		PanelManagerCtrl.ShowWait();
	}
}
