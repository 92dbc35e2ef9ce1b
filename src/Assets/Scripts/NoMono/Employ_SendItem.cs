/*
 * Lets the player put a card up for hire: after confirmation it opens the card-set dialog and
 * subscribes to its card choice, and on a choice it shows the wait indicator, sends a set request
 * for the chosen bag slot and closes the dialog.
 */
using UnityEngine;

public class Employ_SendItem : MonoBehaviour {
	[SerializeField]
	XUIButton m_ReceiveBtn;	
	void Start () {
		m_ReceiveBtn.AddClickDelegate (ReveiveDelegate);
	}

	public void Set () {

	}

	void ReveiveDelegate (GameObject _Obj) {
		PanelManagerCtrl.ShowConfirm (StringLoc.Loc ("UI_EmployTips"), PopReveiveDelegate);
	}

	void PopReveiveDelegate (PopupEndResult _Result) {
		if (_Result == PopupEndResult.OK) {
			PanelManagerCtrl.ShowDialog ("EmployCardSet_Dlg");
			Panel_EmployCardSet tPanelEmployCardSet = PanelManagerCtrl.GetDialogComponent<Panel_EmployCardSet> ("EmployCardSet_Dlg");
			tPanelEmployCardSet.onSelectCardDelegate += onSelectCardDelegate;
		}
	}

	void onSelectCardDelegate (CardInfo _Info) {
		PanelManagerCtrl.ShowWait ();
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol (ProtocolGame_SendRequest.SetHireCard (_Info.BagSlot));
		PanelManagerCtrl.DestroyDialog ("EmployCardSet_Dlg");
	}
}
