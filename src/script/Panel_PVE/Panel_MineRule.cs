/*
 * Shows a rules dialog whose text is set through Set. The background and OK buttons both close it:
 * the scale tween plays backwards with the camera locked until it finishes, or, with no tween, the
 * dialog is destroyed at once.
 */
using UnityEngine;

public class Panel_MineRule : MonoBehaviour
{
    [SerializeField]
    TweenScale m_TweenPanel;
    [SerializeField]
    XUIButton m_BgCloseBtn;
    [SerializeField]
    XUIButton m_OkBtn;

    [SerializeField]
    NGUILabel m_Content;

	void Start ()
    {
        m_BgCloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_OkBtn.AddClickDelegate(CloseBtnDelegate);
	}
	void Update () 
    {
		
	}

    public void Set(string content)
    {
        m_Content.text = content;
    }
    void CloseBtnDelegate(GameObject tObj)
    {
        DestroyBackPanel();
    }
    void DestroyBackPanel()
    {
        if (m_TweenPanel != null)
        {
            CameraTool.Lock(true);
            m_TweenPanel.duration = 0.2f;
            m_TweenPanel.Play(false);
            m_TweenPanel.onFinished += TweenClosePanel;
        }
        else
        {
            PanelManagerCtrl.DestroyDialog(gameObject.name);
        }
    }
    void TweenClosePanel(NGUITweener _Tween)
    {
        // With the field cleared, a repeat close destroys the dialog directly.
        m_TweenPanel = null;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        CameraTool.Lock(false);
    }
}
