/*
 * Shows a VIP level-up popup. Once the opening scale tween finishes, it fills in the previous and
 * new level numbers and the new level's privilege lines. Closing, from the button or from the back
 * handler registered with InputManager, plays the tween in reverse and then destroys the dialog
 * through PanelManagerCtrl. The registration in Start is matched by UnRegister in OnDestroy.
 */
using UnityEngine;

public class Panel_VipUpgrade : MonoBehaviour
{
    #region 界面
    [SerializeField] private TweenScale m_TweenPanel;
    [SerializeField] private XUIButton m_CloseBtn;
    [SerializeField] private NumItem m_Vip1;
    [SerializeField] private NumItem m_Vip2;
    [SerializeField] private NGUILabel m_Content;
    [SerializeField] private NGUIDraggablePanel m_Panel;
    #endregion

    #region 变量
    #endregion

    #region UNITY回调
    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        // The content is filled only after the opening tween completes, not in Start.
        m_TweenPanel.onFinished += OnFinished;
        InputManager.Instance.Register(DestroyBackPanel);
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(DestroyBackPanel);
    }
    #endregion

    #region 函数

    void OnFinished(NGUITweener _Tween)
    {
        Init();
    }

    void Init()
    {
        // Shows the step up, for example 4 on the left and 5 on the right for a player now at
        // level 5.
        m_Vip1.Set(PlayerInfomation.Instance.VIPLevel - 1);
        m_Vip2.Set(PlayerInfomation.Instance.VIPLevel);
        // The lines are appended to whatever text m_Content already holds. The same rules apply as
        // on the VIP screen: a line is skipped when its value is 0 or less or is 999999.
        var tempVip = DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel];
        SetVipContent(m_Content, "fReplayHardMode", tempVip.BuyLevelAttackNum);
        SetVipContent(m_Content, "fReplayLostIsland", tempVip.LsReset);
        SetVipContent(m_Content, "fLostIslandmultiplier", tempVip.LsReWard);
        if (tempVip.GoldShortTime > 0)
        {
            // Integer division. For example, a GoldShortTime of 150 shows 24 - 2 = 22.
            SetVipContent(m_Content, "fFreePremiumSummon", (24 - tempVip.GoldShortTime / 60));
        }
        if (tempVip.Sweeping == 1)
        {
            m_Content.text = m_Content.text + string.Format(StringLoc.Loc("fPurgeType"), StringLoc.Loc("tPurge")) + "\n";
        }
        else if (tempVip.Sweeping == 2)
        {
            m_Content.text = m_Content.text + string.Format(StringLoc.Loc("fPurgeType"), StringLoc.Loc("tSuperPurge")) + "\n";
        }
        SetVipContent(m_Content, "fRestoreHope", tempVip.BuyHopeNum);
        SetVipContent(m_Content, "fGoldtoSoulCoinExchange", tempVip.TouchStone);
        SetVipContent(m_Content, "fRestoreRaidBossBattles", tempVip.RaidbossNum);
        SetVipContent(m_Content, "tVipMine", tempVip.MineMaxNum);
        // The scroll is reset after the text grows, so the popup opens at the top of the content.
        m_Panel.ResetPosition();
    }
    private void SetVipContent(NGUILabel label, string text, int value)
    {
        if (value > 0 && value != 999999)
        {
            label.text = label.text + string.Format(StringLoc.Loc(text), value) + "\n";
        }
    }

    void CloseBtnDelegate(GameObject tObj)
    {
        // Hides the scroll area at once, so it is not seen during the closing tween.
        NGUITools.SetActive(m_Panel.gameObject, false);
        DestroyBackPanel();
    }
    /// <summary>
    /// If the tween is still present, this locks the camera, reverses the tween over 0.2 seconds
    /// and finishes in TweenClosePanel. Without a tween, the dialog is destroyed immediately.
    /// </summary>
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
            PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        }
    }
    void TweenClosePanel(NGUITweener _Tween)
    {
        // Clearing the tween means any later DestroyBackPanel call goes straight to destruction.
        // Lock(false) here balances the Lock(true) that was set when closing began.
        m_TweenPanel = null;
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        CameraTool.Lock(false);
    }

    #endregion
}
