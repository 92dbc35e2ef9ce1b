/*
 * Shows the support dialog. Start wires the close button, then Init wires the bug-report, email,
 * forums and social-page buttons and fills each label with a localized heading and a localized
 * value. Three of the buttons open that same localized value in a browser. Closing shrinks the
 * panel with a tween, and the dialog manager is asked to remove "Support_Dlg" only once the tween
 * finishes.
 */
using UnityEngine;

public class Panel_Support : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_BugReporting;
    [SerializeField]
    private XUIButton m_EmailBtn;
    [SerializeField]
    private XUIButton m_ForumsBtn;
    [SerializeField]
    private XUIButton m_FacebookPageBtn;
    [SerializeField]
    private NGUILabel m_BugReportingText;
    [SerializeField]
    private NGUILabel m_EmailUsText;
    [SerializeField]
    private NGUILabel m_ForumsText;
    [SerializeField]
    private NGUILabel m_FacebookPageText;
    [SerializeField]
    private GameObject m_Composite;    

    // Use this for initialization

    private void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        Init();
    }

    private void Init()
    {
        m_BugReporting.AddClickDelegate(ClickDelegateBugReporting);
        m_EmailBtn.AddClickDelegate(EmailDelegate);
        m_ForumsBtn.AddClickDelegate(ForumsDelegate);
        m_FacebookPageBtn.AddClickDelegate(FacebookPageUsDelegate);

        // Each label shows the same key that its button later opens, so the shown address and the
        // opened one come from one localized entry.
        m_BugReportingText.text = StringLoc.Loc("tBugReporting") + ": [-]" + StringLoc.Loc("tBugReportingWeb");
        m_EmailUsText.text = StringLoc.Loc("tEmailUs") + ": [-]" + StringLoc.Loc("tEmailUsAddress");
        m_ForumsText.text = StringLoc.Loc("tForumsUs") + ": [-]" + StringLoc.Loc("tForumsUsAddress");
        m_FacebookPageText.text = StringLoc.Loc("tFacebookPageUs") + ": [-]" + StringLoc.Loc("tFacebookPageUsAddress");        
    }    

    private void ClickDelegateBugReporting(GameObject _Obj)
    {
        Browser.Open(StringLoc.Loc("tBugReportingWeb"));
    }

    private void EmailDelegate(GameObject _Obj)
    {
    }

    private void ForumsDelegate(GameObject _Obj)
    {
        Browser.Open(StringLoc.Loc("tForumsUsAddress"));
    }

    private void FacebookPageUsDelegate(GameObject _Obj)
    {
        Browser.Open(StringLoc.Loc("tFacebookPageUsAddress"));
    }

    private void CloseDelegate(GameObject _Obj)
    {
        // Scales down to 0.01 over 0.2 seconds; ClosePanel runs only when this tween completes, so
        // the shrink is seen before removal.
        TweenScale Effect = TweenScale.Begin(m_Composite, 0.2f, new Vector3(0.01f, 0.01f, 0.01f));
        Effect.method = NGUITweener.Method.EaseOut;
        Effect.onFinished += ClosePanel;
    }

    private void ClosePanel(NGUITweener tTween)
    {
        // A fixed dialog name is used here, while the summon and sweep panels pass their own
        // object name.
        PanelManagerCtrl.DestroyDialog("Support_Dlg");
    }
}
