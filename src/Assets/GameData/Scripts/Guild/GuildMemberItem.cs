/*
 * One guild member row with a manage button and buttons to send and receive energy. Set fills the
 * labels, then InitOtherInfo works out the gift state and which energy buttons are enabled from
 * PlayerInfoDataTool and GuildUseCardMap. Energy results and use-info updates rerun InitOtherInfo,
 * and GetGiftState and GetGiftSend expose its result.
 */
using UnityEngine;

public class GuildMemberItem : MonoBehaviour {

    [SerializeField]
    private GameObject      m_BgObj;

    [SerializeField]
    private NGUILabel       m_NameText;
    [SerializeField]
    private NGUILabel       m_LevelText ;
    [SerializeField]
    private NGUILabel       m_JobNametext;
    [SerializeField]
    private NGUILabel       m_DonateText;
    [SerializeField]
    private XUIButton       m_Btn;
    [SerializeField]
    private XUIButton       m_SendBtn;
    [SerializeField]
    private XUIButton       m_ReceiveBtn;
    [SerializeField]
    private NGUILabel		m_LastLogin;

	/// <summary>
	/// 1 means energy can be received now and 3 means the receive limit is reached; the value is
	/// left unchanged when neither applies.
	/// </summary>
	private int m_GiftState;
	private bool m_CanSend;

    public GuildMemberInfo Info
    {
        get;
        set;
    }

    void Start()
    {
        if (m_Btn != null)
        {
            m_Btn.AddClickDelegate(new NGUIEventListener.VoidDelegate(ShowGuildMenuDelegate));
        }

        m_SendBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(SendDelegate));
        m_ReceiveBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(ReceiveDelegate));

        MenuObject.Instance.onGiveEnergyResult += new MenuObject.on_GiveEnergyResult(onGiveEnergyResult);
        MenuObject.Instance.onGetEnergyResult += new MenuObject.on_GetEnergyResult(onGetEnergyResult);
        MenuObject.Instance.onUdpatePlayerUseInfo += new MenuObject.on_UdpatePlayerUseInfo(OnUdpatePlayerUseInfo);
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGiveEnergyResult -= new MenuObject.on_GiveEnergyResult(onGiveEnergyResult);
        MenuObject.Instance.onGetEnergyResult -= new MenuObject.on_GetEnergyResult(onGetEnergyResult);
        MenuObject.Instance.onUdpatePlayerUseInfo -= new MenuObject.on_UdpatePlayerUseInfo(OnUdpatePlayerUseInfo);
    }

    public void Set(GuildMemberInfo info, bool IsShowBg)
    {
        Info = info;
        m_BgObj.SetActive(IsShowBg);
        m_NameText.text = info.MemberName;
        m_LevelText.text = string.Format("{0}", info.MemberLevel);
        m_DonateText.text = info.MemberDedicate.ToString();
		// Seconds since 1970 are added to an Unspecified DateTime, so no time-zone shift is
		// applied before the localized format.
		m_LastLogin.text = string.Format("{0}", new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Unspecified).AddSeconds(info.MemberLastOnlineTime).ToString(StringLoc.Loc("fLastLoginTime")));
        InitJobName();
        InitOtherInfo();
    }

    void InitJobName()
    {
        // Job values 0 to 3 each pick a localized title, with 3 wrapped in an NGUI color tag; any
        // other value leaves the old text.
        if (Info.MemberJob.Get() == 2)
        {
            m_JobNametext.text = StringLoc.Loc("tGuarder");
        }
        else if (Info.MemberJob.Get() == 1)
        {
            m_JobNametext.text = StringLoc.Loc("tDemon");
        }
        else if (Info.MemberJob.Get() == 0)
        {
            m_JobNametext.text = StringLoc.Loc("tGhost");
        }
        else if(Info.MemberJob.Get() == 3)
        {
            m_JobNametext.text = string.Format("[fcd304]{0}[-]", StringLoc.Loc("tLeader"));
        }
    }

    void ShowGuildMenuDelegate(GameObject obj)
    {
        // The player's own row is detected by name and opens no manager dialog.
        if(Info.MemberName == PlayerInfomation.Instance.NickName)
        {
            return;
        }
        PanelManagerCtrl.ShowDialog("GuildMemberManager_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_GuildMemberManager>("GuildMemberManager_Dlg").Set(Info);
    }

	void SendDelegate(GameObject tObj)
	{
        PanelManagerCtrl.ShowWait();
		// Sends SendEnergyHopeNum to this member; the wait overlay is shown before the request.
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GiveEnergy(Info.MemberId,GameEnum.SendEnergyHopeNum));
	}

	void ReceiveDelegate(GameObject tObj)
	{
		// State 1 requests the energy, state 3 only explains the cap in a popup, and other states
		// do nothing.
		if(m_GiftState == 1)
		{
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetEnergy(Info.MemberId));
		}
		else if(m_GiftState == 3)
		{
			PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tCanRecvMaxCountHope"),GameEnum.GetEnergyMax),null);
		}
	}

    void OnUdpatePlayerUseInfo(long PlayerId)
    {
        InitOtherInfo();
    }

	void onGiveEnergyResult(long PlayerId)
	{
        // Only the row of the member who received energy refreshes.
        if (Info.MemberId.Equals(PlayerId))
        {
            InitOtherInfo();
        }
	}

	void onGetEnergyResult(long PlayerId)
	{
        // Get results and use-info updates refresh every row, whatever player id they carry.
        InitOtherInfo();
	}

	public void InitOtherInfo()
	{
		#region CanRecv 可领取
		bool CanRecv =  PlayerInfoDataTool.CanFriendRecv(Info.MemberId);
		if(CanRecv)
		{
			m_GiftState = 1;
			m_ReceiveBtn.isEnabled = true;
		}
		else
		{
			bool CanRecvMaxCount = false;
            if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(Info.MemberId))
            {
                // State 3 needs a record with recvValue above zero, a recvTime still in the future
                // and RecvHopeNum at or above GetEnergyMax; the button stays enabled so the click
                // can show why.
                CanRecvMaxCount = PlayerInfomation.Instance.GuildUseCardMap[Info.MemberId].recvValue > 0 && SyncTime.GetSystemTimeLong() < PlayerInfomation.Instance.GuildUseCardMap[Info.MemberId].recvTime &&
                                  (!(PlayerInfomation.Instance.RecvHopeNum < GameEnum.GetEnergyMax));
            }

			if(CanRecvMaxCount)
			{
				m_GiftState = 3;
				m_ReceiveBtn.isEnabled = true;
			}
			else
			{
				m_ReceiveBtn.isEnabled = false;
			}
		}
		#endregion

		#region CanSend 可发送

		// With no record for the member, sending is allowed; with one, it waits until the current
		// time passes sendTime.
		bool CanSendTime = true; //发送 倒计时
        if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(Info.MemberId))
        {
            CanSendTime = SyncTime.GetSystemTimeLong() > PlayerInfomation.Instance.GuildUseCardMap[Info.MemberId].sendTime;
        }

		// The player can never send to themselves.
		if(PlayerInfomation.Instance.CharacterID == Info.MemberId)
		{//自已
			CanSendTime = false;
		}

		if(CanSendTime == true)
		{
			m_SendBtn.isEnabled = true;
		}
		else
		{
			m_SendBtn.isEnabled = false;
		}

        m_CanSend = CanSendTime;
		
		#endregion
	}

	public int GetGiftState()
	{
		return m_GiftState;
	}

	public bool GetGiftSend()
	{
		return m_CanSend;
	}


}
