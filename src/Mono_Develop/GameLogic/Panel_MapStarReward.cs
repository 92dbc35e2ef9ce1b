/*
 * Pops up a titled reward list with a confirm button, opening with a scale tween. Awake starts the
 * opening tween, Start wires the buttons, and Set fills the title and the reward holder and
 * decides whether confirm is enabled. Confirm closes the dialog and then raises OnOkClick; tapping
 * the background only closes it.
 */
using UnityEngine;

public class Panel_MapStarReward : MonoBehaviour
{

    [SerializeField]
    private TweenScale m_Tween;
    [SerializeField]
    private NGUILabel m_TitleLab;
    [SerializeField]
    private XUIButton m_RightBtn;
    [SerializeField]
    private XUIButton m_BGBackBtn;

    [SerializeField]
    private BaseBagHolder m_BaseBagHolder;

    public delegate void OnSelectDlgClick();

    /// <summary>
    /// Null when nobody has subscribed; RightDelegate checks for that before raising it.
    /// </summary>
    public event OnSelectDlgClick OnOkClick;
    #region Init

    void Awake()
    {
        // Started in Awake so the tween runs from the first frame, before Start wires the buttons.
        OpenScalePanel();
    }

    void Start()
    {
        Init();
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        InitDelegate();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="reward"></param>
    private void InitInfo(vectorRewardItems reward)
    {
        for (int i = 0; i < reward.Count; i++)
        {
            if (i < reward.Count)
            {
                SRewardItem item = (SRewardItem)reward[i];
                // Each entry is turned into item info from its id and count, and every one is
                // handed to the same m_BaseBagHolder.
                BaseUseItemInfo tInfo = PlayerInfoDataTool.GetInfo(item.itemID, item.count);
                m_BaseBagHolder.Set(tInfo, true);
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="reward"></param>
    private void InitInfo(VectorStarRewardData reward)
    {
        for (int i = 0; i < reward.Count; i++)
        {
            if (i < reward.Count)
            {
            }
        }
    }

    /// <summary>
    /// 初始化按钮
    /// </summary>
    private void InitDelegate()
    {
        m_RightBtn.AddClickDelegate(RightDelegate);
        m_BGBackBtn.AddClickDelegate(CloseDelegate);
    }

    /// <summary>
    /// 初始化标题
    /// </summary>
    /// <param name="_Title"></param>
    private void InitInfoTitle(string _Title)
    {
        m_TitleLab.text = _Title;
    }

    #endregion

    #region Delegate

    /// <summary>
    /// 关闭界面
    /// </summary>
    private void OnPopDelegate()
    {
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_Tween);
    }

    /// <summary>
    /// 打开缩放面板
    /// </summary>
    private void OpenScalePanel()
    {
        m_Tween.enabled = true;
        m_Tween.onFinished += onFinished;
    }

    /// <summary>
    /// 打开面板
    /// </summary>
    /// <param name="_Tween"></param>
    private void onFinished(NGUITweener _Tween)
    {
        // Pins the scale at exactly 1 when the tween finishes.
        _Tween.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    #endregion

    #region Button

    /// <summary>
    /// 关闭按钮
    /// </summary>
    /// <param name="_Obj"></param>
    private void CloseDelegate(GameObject _Obj)
    {
        OnPopDelegate();
    }

    /// <summary>
    /// 确认按钮
    /// </summary>
    /// <param name="_Obj"></param>
    private void RightDelegate(GameObject _Obj)
    {
        // The close is requested before subscribers are called.
        OnPopDelegate();
        if (OnOkClick != null)
        {
            OnOkClick();
        }   
    }

    #endregion

    public void Set(vectorRewardItems reward,
        string _title, bool Flag)
    {
        InitInfoTitle(_title);
        InitInfo(reward);
        // When Flag is false the confirm button is disabled, so only the background closes the
        // dialog and OnOkClick cannot fire.
        m_RightBtn.isEnabled = Flag;
    }
}
