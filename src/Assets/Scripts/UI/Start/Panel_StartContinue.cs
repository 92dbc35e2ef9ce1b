/*
 * Shows a welcome line with the saved nick name and a continue area with continue and log-out
 * buttons, passing each click to subscribers through events. On Start the continue area is hidden,
 * both buttons are hooked up and the welcome text is filled in. Outside callers show or hide the
 * area with Hide.
 */
using UnityEngine;
public class Panel_StartContinue : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_WelcomTipLab;
    [SerializeField]
    private GameObject m_ContinueObj;
    [SerializeField]
    private XUIButton m_ContinueBtn;
    [SerializeField]
    private XUIButton m_LogOutBtn;

    public delegate void OnLogOutPanel();
    public event OnLogOutPanel onLogOutPanel;
    public delegate void OnSubmitGame();
    public event OnSubmitGame onSubmitGame;
    private bool mFlag = false;

    void Start()
    {
        Init();
    }
    void OnDestroy()
    {
        if (onLogOutPanel != null)
            onLogOutPanel = null;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // The panel starts with the continue area hidden; a caller has to call Hide(true) to show
        // it.
        Hide(false);
        m_ContinueBtn.AddClickDelegate(ContinueDelegate);
        m_LogOutBtn.AddClickDelegate(LogOutDelegate);
        // Gives an empty string when the key was never saved, so the welcome line then shows no
        // name.
        string nick_name = PlayerPrefs.GetString("KNickName");
        m_WelcomTipLab.text = string.Format(StringLoc.Loc("UI_Start_ContinueTips"), nick_name);
    }
    
    /// <summary>
    /// 继续游戏代理
    /// </summary>
    /// <param name="gObj"></param>
    private void ContinueDelegate(GameObject gObj)
    {
        if (onSubmitGame != null)
        {
            onSubmitGame();
        }
    }

    /// <summary>
    /// 切换账号代理
    /// </summary>
    /// <param name="gObj"></param>
    private void LogOutDelegate(GameObject gObj)
    {
        // The area is hidden before listeners are told, so they see the panel already closed.
        Hide(false);
        if (onLogOutPanel != null)
        {
            onLogOutPanel();
        }

    }
    /// <summary>
    /// 隐藏
    /// </summary>
    /// <param name="flag"></param>
    public void Hide(bool flag)
    {
        // mFlag keeps the last visibility asked for through Hide.
        mFlag = flag;
        NGUITools.SetActive(m_ContinueObj, flag);
    }

    /// <summary>
    /// 隐藏而且可以接受事件
    /// </summary>
    public void HideAndCanAccect()
    {
        // Unlike Hide, this leaves mFlag at its earlier value.
        NGUITools.SetActive(m_ContinueObj, false);
    }
}
