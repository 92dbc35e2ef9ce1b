/*
 * Menu of extra options whose buttons open the options, push, support and quit dialogs or start a
 * guest account upgrade. Init shows the bind button only to guest players and moves the grid to
 * fit, and it runs again whenever the binding success event fires.
 */
using UnityEngine;

public class Panel_More : MonoBehaviour
{
    [SerializeField]
    XUIButton m_OptionsBtn;
    [SerializeField]
    XUIButton m_NewBtn;
    [SerializeField]
    XUIButton m_SupportBtn;
    [SerializeField]
    XUIButton m_QuitBtn;
    [SerializeField]
    XUIButton m_BindBtn;
    [SerializeField]
    XUIButton m_PushBtn;

    [SerializeField]
    NGUIGrid m_Grid;

    void Start()
    {
        m_OptionsBtn.AddClickDelegate(OptionsBtnDelegate);
        m_NewBtn.AddClickDelegate(NewBtnDelegate);
        m_SupportBtn.AddClickDelegate(SupportBtnDelegate);
        m_QuitBtn.AddClickDelegate(QuitBtnDelegate);
        m_BindBtn.AddClickDelegate(BindBtnDelegate);
        m_PushBtn.AddClickDelegate(PushDelegate);

        // This subscription is removed in OnDestroy.
        MenuObject.Instance.onBandingOK += onBandingOK;
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onBandingOK -= onBandingOK;
    }
    void onBandingOK()
    {
        Init();
    }
    void Init()
    {
        if (!PlayerInfomation.Instance.IsGuest)
        {
            NGUITools.SetActive(m_BindBtn.gameObject, false);
            // Without the bind button the grid sits at y 550; with it shown the grid sits 120
            // units higher, at 670, before Reposition lays out the buttons.
            m_Grid.gameObject.transform.localPosition = new Vector3(0, 550, 0);
        }
        else
        {
            NGUITools.SetActive(m_BindBtn.gameObject, true);
            m_Grid.gameObject.transform.localPosition = new Vector3(0, 670, 0);
        }
        m_Grid.Reposition();
    }

    void BindBtnDelegate(GameObject tObj)
    {
        ChargeManager.Instance.UpgradeGuest();
    }
    private void PushDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("Push_Dlg");
    }

    void OptionsBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("Options_Dlg");
    }

    void NewBtnDelegate(GameObject tObj)
    {
    }
    void SupportBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("Support_Dlg");
    }
    void QuitBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("Quit_Dlg");
    }
}
