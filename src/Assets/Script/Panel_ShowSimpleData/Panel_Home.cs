/*
 * Runs the home screen. On Start it makes sure the shared top bar is shown and wires seven menu
 * buttons, each of which opens a panel or dialog by name through PanelManagerCtrl. It also
 * subscribes to MenuObject events for experience, VIP and portrait changes. The player's name, VIP
 * level, level text and portrait are read from PlayerInfomation.Instance once in Init, and the
 * last three are re-read whenever their event fires. OnDestroy removes every subscription, so the
 * MenuObject singleton stops holding handlers of this panel once it is gone.
 */
using UnityEngine;

public class Panel_Home : MonoBehaviour {


    [SerializeField]
    private Panel_SceneTitle m_Title;//场景标题

    [SerializeField]
    private PlayerIconItem m_PlayerIcon;//玩家头像
    [SerializeField]
    private NGUILabel m_Level;//玩家等级 
    [SerializeField]
    private NumItem m_VipLevel;//VIP等级
    [SerializeField]
    private NGUILabel m_Username;//玩家名字

    // 菜单
    [SerializeField]
    private XUIButton m_LeaderBoardBtn;//领导版按钮
    [SerializeField]
    private XUIButton m_DayRewardBtn;//每日礼包按钮
    [SerializeField]
    private XUIButton m_RechargeBtn;//充值按钮
    [SerializeField]
    private XUIButton m_InviteBtn;//邀請按鈕
    [SerializeField]
    private XUIButton m_GiftBtn;//礼品码按钮
    [SerializeField]
    private XUIButton m_EventBtn;//活动匯按钮
    [SerializeField]
    private XUIButton m_DetailInfoBtn;//个详情按钮


    private void Start()
    {
        // Panel_Top may not exist. Only when it does is it shown again if hidden and then reset
        // for a panel that has no background of its own.
        if(Panel_Top.Instance != null)
        {
            //如果沒啓用再啓用
            if( Panel_Top.Instance.m_IsHide )
            {
                Panel_Top.Instance.Show(0);
            }
            
            Panel_Top.Instance.OnNewPanelNoShowBgInit();
        }
        m_LeaderBoardBtn.AddClickDelegate(LeaderBoardBtnDelegate);
        m_DayRewardBtn.AddClickDelegate(DayRewardBtnDelegate);
        m_RechargeBtn.AddClickDelegate(RechargeBtnDelegate);
        m_InviteBtn.AddClickDelegate(InviteBtnDelegate);
        m_GiftBtn.AddClickDelegate(GiftBtnDelegate);
        m_EventBtn.AddClickDelegate(EventBtnDelegate);
        m_DetailInfoBtn.AddClickDelegate(DetailInfoBtnDelegate);
        
        // Each of these three subscriptions has a matching removal in OnDestroy. If one is added
        // here without its removal, MenuObject keeps a handler on a destroyed panel.
        MenuObject.Instance.onExpUpdate += OnExpUpdate;
        MenuObject.Instance.onUpdateVIPinfo += OnVIPUpdateLevel;
		MenuObject.Instance.onSetPortraitOK += OnUpdateIcon;
        // Init fills the labels from the current player data. Later changes reach the labels only
        // through the events subscribed above.
        Init();
    }

    private void OnDestroy()
    {

        MenuObject.Instance.onExpUpdate -= OnExpUpdate;
        MenuObject.Instance.onUpdateVIPinfo -= OnVIPUpdateLevel;
		MenuObject.Instance.onSetPortraitOK -= OnUpdateIcon;
    }


    private void Init()
    {
        InitPlayerInfomation();
    }

    private void InitPlayerInfomation()
    {
        m_Username.text = PlayerInfomation.Instance.NickName.ToString();
		OnVIPUpdate();
		OnExpUpdate();
		OnUpdateIcon();
    }

	/// <summary>
	/// A VIP level-up event refreshes the badge and also opens the upgrade dialog. The first fill
	/// in InitPlayerInfomation calls OnVIPUpdate directly, so no dialog appears when the screen
	/// opens.
	/// </summary>
	private void OnVIPUpdateLevel()
	{
		OnVIPUpdate();
		
		PanelManagerCtrl.ShowDialog("VipUpgrade_Dlg");
	}

	private void OnUpdateIcon()
	{
		m_PlayerIcon.Set(PlayerInfomation.Instance.PortraitId);
	}

	private void OnVIPUpdate()
	{
		m_VipLevel.Set(PlayerInfomation.Instance.VIPLevel);
	}  

	private void OnExpUpdate()
	{
		// The localized "UI_Top_Level" string is a format template, and the level is inserted at
		// {0}. For example, a template "Lv.{0}" with level 12 gives "Lv.12".
		m_Level.text = string.Format( StringLoc.Loc("UI_Top_Level"), PlayerInfomation.Instance.Level.ToString());
    }
  



    #region 菜单

    /// <summary>
    /// Full panels are switched with BringIn, while dialogs such as daily reward, invite and player
    /// info open over this panel through ShowDialog.
    /// </summary>
    void LeaderBoardBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.BringIn("LeaderBoard_Panel" , SwitchType.None);
    }

    void DayRewardBtnDelegate(GameObject tObj)
    {
        

        PanelManagerCtrl.ShowDialog("DailyReward_Dlg");
    }

    void RechargeBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.BringIn("VIP_Panel", SwitchType.None);
    }

    void  InviteBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("Invite_Dlg");
    }

    void GiftBtnDelegate(GameObject tObj)
    {
        
    }

    void EventBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.BringIn("Activity_Panel" , SwitchType.None);
    }

    void DetailInfoBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("PlayerInformation_Dlg");
    }
    #endregion
}
