/*
 * Drives the top bar: energy, its refill countdown, gold and coin labels, plus buttons for chat,
 * touch stone, recharge, buying energy and a hope panel shown while held. Start subscribes four
 * handlers to MenuObject's update events and OnDestroy removes the same four, so the labels follow
 * changes made elsewhere; the countdown is recomputed every frame in Update.
 */
using UnityEngine;

public class GUI_Top : MonoBehaviour {
	[SerializeField]
	NGUILabel m_EnergyTime;
	[SerializeField]
	NGUILabel m_Energy;
	[SerializeField]
	NGUILabel m_Gold;
	[SerializeField]
	NGUILabel m_Coin;
	[SerializeField]
	XUIButton m_ChatBtn;
	[SerializeField]
	XUIButton m_TouchStoneBtn;
	[SerializeField]
	XUIButton m_GoldRechargeBtn;

	[SerializeField]
	XUIButton m_HopeBtn;
	[SerializeField]
	XUIButton m_AddHopeBtn;
	[SerializeField]
	GameObject m_HopeObj;
	
	public static GUI_Top Instance;
	void Start () {
		m_ChatBtn.AddClickDelegate (ChatDelegate);
		m_GoldRechargeBtn.AddClickDelegate (GoldRechargeBtnDelegate);
		m_HopeBtn.AddPressDelegate (HopePressDelegate);
		m_AddHopeBtn.AddClickDelegate (AddHopeDelegate);
		m_TouchStoneBtn.AddClickDelegate (TouchStoneDelegate);

		MenuObject.Instance.onEnergyUpdate += onEnergyUpdate;
		MenuObject.Instance.onMoneyUpdate += onMoneyUpdate;
		MenuObject.Instance.onLocCoinUpdate += onLocCoinUpdate;
		MenuObject.Instance.onLocCoinReset += onLocCoinReset;
		Init ();
	}

	void OnDestroy () {
		MenuObject.Instance.onEnergyUpdate -= onEnergyUpdate;
		MenuObject.Instance.onMoneyUpdate -= onMoneyUpdate;
		MenuObject.Instance.onLocCoinUpdate -= onLocCoinUpdate;
		MenuObject.Instance.onLocCoinReset -= onLocCoinReset;
	}

	void Update () {
		onEnergyTimeUpdate ();
	}

	void ChatDelegate (GameObject tObj) {
		PanelManagerCtrl.ShowDialog ("Chat_Dlg");
	}

	void TouchStoneDelegate (GameObject tObj) {
		PanelManagerCtrl.ShowDialog ("TouchStone_Dlg");
	}

	void GoldRechargeBtnDelegate (GameObject tObj) {
		PanelManagerCtrl.BringIn ("VIP_Panel", SwitchType.None);
	}

	void HopePressDelegate (GameObject obj, bool val) {
		// The hope object is active and its Panel_Hope enabled only while the button is held down.
		if (val) {
			m_HopeObj.SetActive(true);
			m_HopeObj.GetComponent<Panel_Hope>().enabled = true;
		} else {
			m_HopeObj.SetActive(false);
			m_HopeObj.GetComponent<Panel_Hope>().enabled = false;
		}
	}

	void AddHopeDelegate (GameObject obj) {
		OnPopUpEnergy ();
	}

	void OnPopUpEnergy () {
		PlayerInfoDataTool.VIP_Check (new CVIPType (9), new System.Collections.Generic.Dictionary<string, int> ());
	}

	void Init () {
		InitPlayerInfomation ();
	}

	void InitPlayerInfomation () {
		onEnergyUpdate ();
		onMoneyUpdate ();
	}

	void onEnergyTimeUpdate () {
		// At full energy the countdown shows a fixed 05:00; below that it shows the time left
		// until EnergyUpdateTime, or 00:00 once that time has passed.
		if (PlayerInfomation.Instance.Energy >= PlayerInfomation.Instance.EnergyMax) {
			m_EnergyTime.text = string.Format ("05:00");
		} else {
			string tStr = SyncTime.Now.ToString ("HH:mm");
			System.TimeSpan tSpan = SyncTime.GetLeftTime (PlayerInfomation.Instance.EnergyUpdateTime);
			if (tSpan.TotalSeconds < 0) {
				tStr = "00:00";
			} else {
				// Only Minutes and Seconds are shown, so a wait of 1 hour 2 minutes 5 seconds
				// reads 02:05.
				tStr = string.Format ("{0:00}:{1:00}", tSpan.Minutes, tSpan.Seconds);
			}
			m_EnergyTime.text = tStr;
		}
	}

	void onMoneyUpdate () {
		m_Gold.text = PlayerInfomation.Instance.Gold.ToString();
		m_Coin.text = PlayerInfomation.Instance.Coin.ToString();
	}

	void onEnergyUpdate () {
		m_Energy.text = PlayerInfomation.Instance.Energy.ToString() + "/" + PlayerInfomation.Instance.EnergyMax.ToString();
	}

	/// <summary>
	/// Shows the coin value pushed by the event rather than the stored Coin; onLocCoinReset puts
	/// the stored value back.
	/// </summary>
	void onLocCoinUpdate (int _Coin) {
		m_Coin.text = _Coin.ToString ();
	}

	void onLocCoinReset () {
		onMoneyUpdate ();
	}
}
