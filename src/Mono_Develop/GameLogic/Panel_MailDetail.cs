/*
 * Shows one mail in a popup that scales open, and lets the player claim its attached items, delete
 * it or close it. Set(ID) looks the mail up in PlayerInfomation.Instance.Mails, then fills the
 * item view and the left label. The buttons only send requests. The panel closes itself when
 * MenuObject raises onGetMailItem or onDeleteMailOK with the id of the mail on show, so claiming
 * and deleting finish on the server reply rather than on the click. Handlers subscribed in Start
 * are removed in OnDestroy.
 */
using UnityEngine;

public class Panel_MailDetail : MonoBehaviour
{
    [SerializeField]
    private TweenScale m_TweenPanel;
    [SerializeField]
    private XUIButton m_BgBackBtn;
    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_DeleteBtn;
    [SerializeField]
    private XUIButton m_TakeBtn;
    [SerializeField]
    private MailItem m_MailItem;
    [SerializeField]
    private NGUILabel m_LeftLabel;
    // 栏位排版
    [SerializeField]
    private NGUITable m_Table;

    // 对应信息
    private SMailInfo m_Info;
    // 栏位状态
    private EMailType m_Type=new EMailType(0);

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        OpenScalePanel();
        // These subscriptions are undone in OnDestroy; without that, MenuObject would keep calling
        // into a destroyed panel.
        MenuObject.Instance.onGetMailItem += onGetMailItem;
        MenuObject.Instance.onDeleteMailOK += onDeleteMailOK;
        // The input callback closes with the tween, the same as the background button.
        InputManager.Instance.Register(OnDestroyBackPanel);
        Init();
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(OnDestroyBackPanel);
        MenuObject.Instance.onGetMailItem -= onGetMailItem;
        MenuObject.Instance.onDeleteMailOK -= onDeleteMailOK;
    }

    /// <summary>
    /// 缩放打开面板
    /// </summary>
    private void OpenScalePanel()
    {
        m_TweenPanel.enabled = true;
        // onFinished pins the scale at 1 once the tween ends, so the panel rests at full size.
        m_TweenPanel.onFinished += onFinished;
    }
    
    private void onFinished(NGUITweener _Tween)
    {
        _Tween.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // 按钮注册
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_BgBackBtn.AddClickDelegate(OnDestroyBackDelegate);
        // The delete and take buttons are optional in the prefab and are skipped when unassigned;
        // the two back buttons must be set.
        if (m_DeleteBtn != null)
        {
            m_DeleteBtn.AddClickDelegate(DeleteDelegate);
        }
        if (m_TakeBtn != null)
        {
            m_TakeBtn.AddClickDelegate(TakeDelegate);
        }
    }

    /// <summary>
    /// 初始化信息
    /// </summary>
    private void InitInfo()
    {
        // 信息
        m_MailItem.Set(m_Info);
        m_Type.Set(m_Info.type.Get());
        InitInfoBtnInfo();
        InitBtnInfo();
        // 排版
        if (m_Table != null)
        {
            m_Table.Reposition();
        }
    }

    private void InitInfoBtnInfo()
    {
        if (m_LeftLabel == null)
        {
            return;
        }
        // The label reads UI_TakeReward when the mail carries items and UI_CloseBtn when it has
        // none, matching what BackDelegate does with the same count.
        if (m_MailItem.m_MailInfo.itemVec.Count > 0)            // 如果有道具，则改变按钮描述
        {
            m_LeftLabel.text = StringLoc.Loc("UI_TakeReward");
        }
        else
        {
            m_LeftLabel.text = StringLoc.Loc("UI_CloseBtn");
        }
    }

    /// <summary>
    /// 初始化选择按钮
    /// </summary>
    private void InitBtnInfo()
    {
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    private void ClosePanel()
    {
        // Destroys the dialog without the close tween; used when a server reply ends the panel.
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    /// <summary>
    /// 销毁面板
    /// </summary>
    private void OnDestroyBackPanel()
    {
        // Plays m_TweenPanel as the dialog is destroyed, unlike ClosePanel.
        PanelManagerCtrl.DestroyTweenDialog(gameObject.name, m_TweenPanel);
    }

    /// <summary>
    /// 直接关闭界面
    /// </summary>
    /// <param name="gObj"></param>
    private void OnDestroyBackDelegate(GameObject gObj)
    {
        OnDestroyBackPanel();
    }

    #region Button Delegate

    /// <summary>
    /// 返回
    /// </summary>
    private void BackDelegate(GameObject gObj)
    {
        // With items attached, the back button claims them instead of closing, and the panel stays
        // open until onGetMailItem reports this mail. A reward that needs a guild, while the
        // player has no clan, gets a popup and no request.
        if (IsHaveReward())
        {
            if (PlayerInfoDataTool.IsMailRewardNeedGuild(m_Info) && PlayerInfomation.Instance.Clan == null)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("noClanNoGetReward"), null);
            }
            else
            {
                RequestTool.Request_GetMailAll(m_Info);
            }
        }
        else
        {
            OnDestroyBackPanel();
        }
    }

    /// <summary>
    /// 是否存在可领取的奖励
    /// </summary>
    /// <returns></returns>
    private bool IsHaveReward()
    {
        return m_Info.itemVec.Count > 0;
    }

    /// <summary>
    /// 领取
    /// </summary>
    /// <param name="gObj"></param>
    private void TakeDelegate(GameObject gObj)
    {
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="gObj"></param>
    private void DeleteDelegate(GameObject gObj)
    {
        // The panel is closed by onDeleteMailOK when the reply names this mail id.
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.
            SendMessageByGameProtocol(ProtocolGame_SendRequest.DeleteMail(m_MailItem.m_MailInfo.id));
    }

    #endregion

    /// <summary>
    /// 设定启动Panel相关参数
    /// </summary>
    /// <param name="ID"></param>
    public void Set(long ID)
    {
        // Fills m_Info, which BackDelegate and IsHaveReward read, so this must run before the
        // player can press back.
        m_Info = PlayerInfomation.Instance.Mails[ID];
        InitInfo();
    }
    /// <summary>
    /// 删除了邮件
    /// </summary>
    /// <param name="mailID"></param>
    private void onGetMailItem(long mailID)
    {
        // Fires after a claim; it matches on id so only the mail on show closes, and it closes
        // without the tween.
        if (mailID == m_MailItem.m_MailInfo.id)
        {
            ClosePanel();
        }
    }

    #region Request

    /// <summary>
    /// 请求删除邮件
    /// </summary>
    private void RequestDeleteMail()
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.
            SendMessageByGameProtocol(
            ProtocolGame_SendRequest.DeleteMail(m_MailItem.m_MailInfo.id));
    }

    #endregion
    #region On

    /// <summary>
    /// 删除修改接口
    /// </summary>
    /// <param name="mailID"></param>
    private void onDeleteMailOK(long mailID)
    {
        if (mailID == m_MailItem.m_MailInfo.id)
        {
            ClosePanel();
        }
    }

    #endregion
}
