/*
 * Shows a small dialog with two localized money amounts filled in by Set. Clicking the close
 * button removes the dialog by name through the panel manager, using its scale tween.
 */
using UnityEngine;

public class Panel_EmployAccumMoney : MonoBehaviour 
{
    //根对象
    [SerializeField]
    private TweenScale  m_TweenPanel;

    [SerializeField]
    private NGUILabel   m_01Lab;
    [SerializeField]
    private NGUILabel   m_02Lab;

    [SerializeField]
    private XUIButton   m_Close;

    private void Start()
    {
        m_Close.AddClickDelegate(CloseDelegate);
    }

    /// <summary>
    /// Each value is the only format argument of its own localized string.
    /// </summary>
    public void Set( int _EmployMoney,int _TimeMoney)
    {
        m_01Lab.text = string.Format(StringLoc.Loc("UI_EmployGuyongMoney"), _EmployMoney);
        m_02Lab.text = string.Format(StringLoc.Loc("UI_EmployTimeMoney"), _TimeMoney);
    }

    private void CloseDelegate(GameObject _Obj)
    {
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_TweenPanel);
    }
}
