/*
 * Shows a red marker when any clan member has energy to collect or, for job 1 or above, when
 * applicants are waiting. It rechecks on use-info updates and applicant notifications.
 */
using UnityEngine;

public class GuildMemberRedIconItem : MonoBehaviour {

	[SerializeField]
	private	GameObject	m_Obj;
    private bool m_Flag = false;
	private bool m_ApplyFlag = false;

	// Use this for initialization
	void Start ()
    {
        MenuObject.Instance.onUdpatePlayerUseInfo += new MenuObject.on_UdpatePlayerUseInfo(OnUdpatePlayerUseInfo);
		MenuObject.Instance.onClanApplicant += new MenuObject.voidDelegate(OnApplyRequest);
		Init();
	}
    void OnDestroy()
    {
		MenuObject.Instance.onUdpatePlayerUseInfo -= new MenuObject.on_UdpatePlayerUseInfo(OnUdpatePlayerUseInfo);
		MenuObject.Instance.onClanApplicant -= new MenuObject.voidDelegate(OnApplyRequest);
    }
	void Init()
	{   
		m_Flag = OnReceiveEnergy();
		int applyNum = PlayerInfomation.Instance.Clan.ApplicantList.Count;
		// Below job 1, m_ApplyFlag keeps its previous value, which is false unless it was set
		// earlier.
		if(PlayerInfomation.Instance.Clan.MyJob >= 1)
		{
			if(applyNum > 0)
			{
				m_ApplyFlag = true;
			}
			else
			{
				m_ApplyFlag = false;
			}
		}

		if(m_Obj != null)
        {
            m_Obj.SetActive(m_Flag || m_ApplyFlag);
        }
	}

    void OnUdpatePlayerUseInfo(long PlayerId)
    {
        Init();
    }

	bool OnReceiveEnergy()
	{
		// Stops at the first member with receivable energy.
		foreach (var tValue in PlayerInfomation.Instance.Clan.MemberList)
		{
			bool CanRecv =  PlayerInfoDataTool.CanFriendRecv(tValue.Value.MemberId);
			if(CanRecv)
			{
				return true;
			}
		}
		return false;
	}
	void OnApplyRequest()
	{	
		Init();
	}

}
