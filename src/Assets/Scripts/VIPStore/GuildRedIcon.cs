/*
 * Toggles a guild notification marker when any clan member has energy to receive, or when there
 * are pending join applicants and the player's clan job is at least Member. It re-checks whenever
 * player info is updated or a clan applicant event arrives, and does nothing while the player has
 * no clan.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildRedIcon : MonoBehaviour
{
	[SerializeField]
	private GameObject						m_Obj;

	private bool							m_Flag;
	private bool							m_ApplyFlag;

	public GuildRedIcon() : base()
	{
	}

	private void Start()
	{
		MenuObject.Instance.onUdpatePlayerUseInfo += this.OnUdpatePlayerUseInfo;
		MenuObject.Instance.onClanApplicant += this.OnApplyRequest;
		this.Init();
	}

	private void OnDestroy()
	{
		MenuObject.Instance.onUdpatePlayerUseInfo -= this.OnUdpatePlayerUseInfo;
		MenuObject.Instance.onClanApplicant -= this.OnApplyRequest;
	}

	private void Init()
	{
		if (PlayerInfomation.Instance.Clan == null)
		{
			return;
		}
		this.m_Flag = this.OnReceiveEnergy();
		int count = PlayerInfomation.Instance.Clan.ApplicantList.Count;
		// m_ApplyFlag is only assigned here, so below this job it keeps its previous value.
		if (PlayerInfomation.Instance.Clan.MyJob >= eClanMemberType.Clan_MemberType_Member)
		{
			this.m_ApplyFlag = (count != 0);
		}
		if (this.m_Obj != null)
		{
			this.m_Obj.SetActive(this.m_Flag || this.m_ApplyFlag);
		}
	}

	private void OnUdpatePlayerUseInfo(long PlayerId)
	{
		this.Init();
	}

	private bool OnReceiveEnergy()
	{
		// Stops at the first member whose energy can be received.
		foreach (KeyValuePair<long, GuildMemberInfo> keyValuePair in PlayerInfomation.Instance.Clan.MemberList)
		{
			bool flag = PlayerInfoDataTool.CanFriendRecv(keyValuePair.Value.MemberId);
			if (flag)
			{
				return true;
			}
		}
		return false;
	}

	private void OnApplyRequest()
	{
		this.Init();
	}
}
