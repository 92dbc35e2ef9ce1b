/*
 * On click, opens the rule dialog and passes it the ID set on this component.
 */
using UnityEngine;

public class RuleBtn : MonoBehaviour {
    public int ID;

	// Use this for initialization
	void Start ()
    {
	
	}
	

    public void OnClick()
    {
        PanelManagerCtrl.ShowDialog("Rule_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_Rule>("Rule_Dlg").Set(ID);
    }
}
