/*
 * Shows one hireable card in a selectable list: Set stores the hire info and owner ID, fills the
 * card holder, price and name labels, and locks the card with a timer marker while the owner's use
 * time for that slot has not passed. A click goes first through the button's pre-responder, where
 * the onCheckCanSelectEmploy listener can clear PreClickValid, and then through the click
 * delegate, which flips the selection and reports it via onSelectEmply. IsCanClick gates both
 * handlers and is cleared by OnHideClick and SetState.
 */
using UnityEngine;

public class EmployCardItem : MonoBehaviour {
	[SerializeField]
	Cardholder m_CardHolder;
	[SerializeField]
	NGUILabel m_CostLab;
	[SerializeField]
	NGUILabel m_EmployNameLab;
	[SerializeField]
	GameObject m_SelectObj;
	[SerializeField]
	GameObject m_TimeObj;
	XUIButton m_EmployBtn;
	SHireCardInfo m_sHireCardInfo;

	long m_PlayerID;
	bool IsSelectFlag;
	/// <summary>
	/// Starts true so a card with no recorded use can be picked; InitState reassigns it only when a
	/// use record exists for this owner and slot, otherwise the earlier value stays.
	/// </summary>
	bool IsCanClick = true;
	bool m_ShowTimeStateFlag;
	public long PlayerID {
		get {
			return m_PlayerID;
		}
	}

	public delegate bool On_CheckCanSelectEmploy (bool _IsSelect, CardInfo _Info, long _PlayerID);
	public event On_CheckCanSelectEmploy onCheckCanSelectEmploy;

	public delegate void On_SelectEmploy (bool _IsSelect, CardInfo _Info, long _PlayerID);
	public event On_SelectEmploy onSelectEmply;
	void Start () {
		gameObject.GetComponent<XUIButton>().AddClickDelegate (DelegateEmploy);
		gameObject.GetComponent<XUIButton> ().AddPreResponder (EmployResponder);
		Init ();
	}
	
	void Init () {
		
	}
	
	void InitInfo(string _PlayerName) {
		CardInfo tCard = new CardInfo (m_sHireCardInfo.cardInfo, GameEnum.BAG_GuildEmplpy);
		tCard.PlayerID = m_PlayerID;
		m_CardHolder.Set (tCard);
		m_CostLab.text = string.Format (StringLoc.Loc ("UI_EmplpyCost"), m_sHireCardInfo.sellPrice);
		m_EmployNameLab.text = _PlayerName;
		InitState ();
		CheckCanUse ();
	}


	void InitState () {
		// When the caller asked to show the time state, the use check is skipped and the timer
		// marker is left as it is.
		if (!m_ShowTimeStateFlag) {
			bool tFlag = true;
			if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey (m_PlayerID)) {
				SGuildMemberUseInfo tGuildMemberUseInfo = PlayerInfomation.Instance.GuildUseCardMap [m_PlayerID];
				if (tGuildMemberUseInfo.hireMap.ContainsKey (m_sHireCardInfo.cardInfo.slot)) {
					SCardUseInfo tCardUseInfo = tGuildMemberUseInfo.hireMap [m_sHireCardInfo.cardInfo.slot];
					// Example: useTime 1000 and a clock of 999 give false, so the card is locked
					// and the timer shown; at 1001 it unlocks.
					tFlag = SyncTime.GetSystemTimeLong () > tCardUseInfo.useTime;
					IsCanClick = tFlag;
				}
			}
			m_TimeObj.gameObject.SetActive (!tFlag);
		}
	}

	void CheckCanUse () {
	}

	void ChangeState (bool _Flag) {
		IsSelectFlag = _Flag;
		m_SelectObj.SetActive (IsSelectFlag);
	}

	void OnClick () {
	}

	void DelegateEmploy (GameObject _Obj) {
		if (!IsCanClick) {
			return;
		}
		ChangeState (!IsSelectFlag);
		if (onSelectEmply != null) {
			onSelectEmply (IsSelectFlag, m_CardHolder.Card.Info, m_PlayerID);
		}
	}

	void EmployResponder (GameObject _Obj) {
		if (!IsCanClick) {
			return;
		}
		if (onCheckCanSelectEmploy != null) {
			// The listener sees the state the click would produce (!IsSelectFlag); a true answer
			// clears PreClickValid on the clicked button for this click.
			if (onCheckCanSelectEmploy (!IsSelectFlag, m_CardHolder.Card.Info, m_PlayerID)) {
				_Obj.GetComponent<XUIButton> ().PreClickValid = false;
			}
		}
	}

	public void Set (SHireCardInfo _sHireCardInfo, string _PlayerName, long _PlayerID) {
		m_PlayerID = _PlayerID;
		m_sHireCardInfo = _sHireCardInfo;
		InitInfo (_PlayerName);
	}

	public void Set (SHireCardInfo _sHireCardInfo, string _PlayerName, long _PlayerID, bool _ShowTimeStateFlag) {
		// Set before delegating because InitInfo reads it through InitState.
		m_ShowTimeStateFlag = _ShowTimeStateFlag;
		Set (_sHireCardInfo, _PlayerName, _PlayerID);
	}

	public void Set (SHireCardInfo _sHireCardInfo, string _PlayerName, long _PlayerID, bool _ShowTimeStateFlag, bool _Flag) {
		m_ShowTimeStateFlag = _ShowTimeStateFlag;
		Set (_sHireCardInfo, _PlayerName, _PlayerID);
		// SetState runs after the info is filled, so it overrides the lock and timer that
		// InitState chose.
		if (_Flag) {
			SetState ();
		}
	}

	public void OnHideClick () {
		IsCanClick = false;
		IsSelectFlag = false;
		ChangeState (IsSelectFlag);
	}

	public void OnShowState () {
		ChangeState (!IsSelectFlag);
	}

	public bool IsEqual (CardInfo _Info) {
		// Matches by owner and bag slot together, so the same slot under two players counts as two
		// different items.
		return _Info.PlayerID == m_PlayerID && _Info.BagSlot == m_sHireCardInfo.cardInfo.slot;
	}

	public bool IsEqual (long _PlayerID, int _Slot) {
		return _PlayerID == m_PlayerID && _Slot == m_sHireCardInfo.cardInfo.slot;
	}

	public void SetState () {
		IsSelectFlag = false;
		IsCanClick = false;
		m_TimeObj.gameObject.SetActive (true);
	}
}
