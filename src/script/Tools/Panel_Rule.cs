using UnityEngine;

/// <summary>
/// Rule_Dlg: the rules of one feature (RuleBtn.ID), the localized text "Rule_" + id.
/// </summary>
public class Panel_Rule : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Content;
    [SerializeField]
    private XUIButton m_CloseBtn;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    public void Set(int id)
    {
        m_Content.text = StringLoc.Loc("Rule_" + id);
    }

    void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
