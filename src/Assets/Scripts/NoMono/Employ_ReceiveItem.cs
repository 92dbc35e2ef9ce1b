/*
 * Shows one of the player's own cards placed for hire: Set fills the card, the earned money and
 * the time since placement, and Update refreshes the money at most once per MinSetTime seconds.
 * The receive button asks for confirmation only once MinSetTime seconds have passed since setTime,
 * then sends an unset request for the card's slot and shows the wait indicator.
 */
using UnityEngine;

public class Employ_ReceiveItem : MonoBehaviour {
	SHireCardInfo m_SHireCardInfo;
	[SerializeField]
	Cardholder m_Cardholder;
	[SerializeField]
	XUIButton m_ReceiveBtn;
	[SerializeField]
	NGUILabel m_UseMoney;
	[SerializeField]
	NGUILabel m_UseTime;

	long lastTime;
	/// <summary>
	/// Used both as the Update refresh interval and as the minimum seconds between placing a card
	/// and receiving it.
	/// </summary>
	int MinSetTime = 1800;

	public SHireCardInfo Info {
		get {
			return m_SHireCardInfo;
		}
	}

	void Start () {
		Init ();
	}

	void Update () {
		// lastTime starts at 0, so the first Update refreshes at once and later ones only after
		// another MinSetTime seconds.
		if (SyncTime.GetSystemTimeLong () > lastTime + MinSetTime) {
			lastTime = SyncTime.GetSystemTimeLong ();
			UpdateReceiveMoney ();
		}
	}

	void Init (){
		m_ReceiveBtn.AddClickDelegate (ReceiveDelegate);
	}

	void InitInfo () {
		m_Cardholder.Set (new CardInfo (m_SHireCardInfo.cardInfo, GameEnum.BAG_CARD));
		UpdateReceiveMoney ();
		InitTime ();
	}

	void InitTime () {
		// setTime and the synced clock are both read as seconds since 1970, so subTime is how long
		// the card has been placed; a setTime in the future shows zero.
		System.DateTime oldTime = new System.DateTime (1970,1,1,0,0,0,0, System.DateTimeKind.Unspecified).AddSeconds(m_SHireCardInfo.setTime);
		double curTime = SyncTime.GetSystemTimeLong ();
		System.DateTime tCurDateTime = new System.DateTime (1970, 1, 1);

		System.TimeSpan subTime = tCurDateTime.AddSeconds (curTime).Subtract (oldTime);
		string tStr = string.Empty;
		if (subTime.TotalMilliseconds <= 0) {
			tStr = string.Format (StringLoc.Loc ("tLeftTime03"), 0, 0, 0);
		} else if (subTime.TotalDays > 1) {
			tStr = string.Format (StringLoc.Loc ("tLeftTimeDay03"), (int)subTime.TotalDays, subTime.Hours , subTime.Minutes);
		} else if (subTime.TotalHours > 1) {
			tStr = string.Format (StringLoc.Loc ("tLeftTimeHour03"), (int)subTime.TotalHours, subTime.Minutes , subTime.Seconds);
		} else {
			tStr = string.Format (StringLoc.Loc ("tLeftTimeHour03"), (int)subTime.TotalHours, subTime.Minutes , subTime.Seconds);
		}
		m_UseTime.text = tStr;
	}

	void UpdateReceiveMoney () {
		Debug.Log ("m_SHireCardInfo.sellMoney" + m_SHireCardInfo.sellMoney + ":" + CardTool.GetEmployTimeMoney (m_SHireCardInfo));
		// The shown total is the time-based earnings from CardTool plus the stored sellMoney.
		m_UseMoney.text = string.Format (StringLoc.Loc ("UI_EmplpyAccumMoney"), CardTool.GetEmployTimeMoney(m_SHireCardInfo) + m_SHireCardInfo.sellMoney);
	}

	void ReceiveDelegate (GameObject _Obj) {
		if (SyncTime.GetSystemTimeLong() >= m_SHireCardInfo.setTime + MinSetTime) {
			PanelManagerCtrl.ShowConfirm (StringLoc.Loc ("UI_Employ_ReceiveTips"), PopReceiveDelegate);
		} else {
			PanelManagerCtrl.ShowPopup (StringLoc.Loc ("UI_EmoloyMinSetTime"), null);
		}
	}

	void PopReceiveDelegate (PopupEndResult _Result) {
		if (_Result == PopupEndResult.OK) {
			Debug.LogError ("setTime:" + m_SHireCardInfo.setTime + " :" + (SyncTime.GetSystemTimeLong () - m_SHireCardInfo.setTime) + ":" + m_SHireCardInfo.timePrice);
			PanelManagerCtrl.ShowWait ();
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol (ProtocolGame_SendRequest.UnsetHireCard (m_SHireCardInfo.cardInfo.slot));
		}
	}

	public void Set (SHireCardInfo _SHireCardInfo) {
		m_SHireCardInfo = _SHireCardInfo;
		InitInfo ();
	}

	public bool IsEquals (int _Slot) {
		return m_SHireCardInfo.cardInfo.slot == _Slot;
	}
}
