/*
 * Runs a two-stage panel transition. The first tween plays at Start; when it ends, the one-shot
 * half-finish event fires, PanelManagerCtrl.switchReady is set and the end tween plays. When the
 * end tween ends, the dialog named after this GameObject is destroyed.
 */
using UnityEngine;

public class PanelSwitch : MonoBehaviour
{
    public delegate void on_Finish();
    public event on_Finish onHalfFinish;

    [SerializeField]
    private NGUITweener m_Tween;
    [SerializeField]
    private NGUITweener m_TweenEnd;

    [SerializeField] 
    private bool m_Inverse = false;

    private void Start()
    {
        m_Tween.Play(true);
        m_Tween.onFinished += FadeInDelegate;
    }

    private void FadeInDelegate(NGUITweener tween)
    {
        if (onHalfFinish != null)
        {
            onHalfFinish();
            // Cleared after firing so subscribers run at most once, even if the tween finishes
            // again.
            onHalfFinish = null;
        }
        m_Tween.onFinished -= FadeInDelegate;
        m_TweenEnd.onFinished += FadeOutDelegate;
        PanelManagerCtrl.switchReady = true;
        // m_Inverse flips the direction the end tween plays in.
        m_TweenEnd.Play(!m_Inverse);
    }

    private void FadeOutDelegate(NGUITweener tween)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
