/*
 * Shows the player's guild summary: name and level, member count against the level's cap,
 * liveness, introduction and experience progress. It also routes the guild feature buttons. Start
 * fills in placeholders, wires the buttons, subscribes to ten guild events and requests the guild
 * data. On_ClanInfoUpdate fills the view from the reply, and the other handlers refresh parts of
 * it from PlayerInfomation.Instance.Clan. Member caps and needed experience come from
 * DataManager's ClanData row for the clan's level, and OnDestroy removes the same ten
 * subscriptions.
 */
using UnityEngine;

public class Panel_GuildHome : MonoBehaviour
{
    [SerializeField] private NGUILabel m_NameText;
    [SerializeField] private NGUILabel m_MemberNumText;
    [SerializeField] private NGUILabel m_LivenessText;
    [SerializeField] private NGUILabel m_IntroText;
    [SerializeField] private XUIButton m_DonateBtn;
    [SerializeField] private XUIButton m_LeaderBoardBtn;
    [SerializeField] private XUIButton m_ShopBtn;
    [SerializeField] private XUIButton m_BattlesBtn;
    [SerializeField] private XUIButton m_AuctionBtn;
    [SerializeField] private XUIButton m_FurnanceBtn;
    [SerializeField] private XUIButton m_BossBtn;
    [SerializeField] private GuildBadgeItem m_GuildBadgeItem;
    [SerializeField] private XUIButton m_IntroModifyBtn;
    [SerializeField] private XUIButton m_ExitBtn;
    [SerializeField] private XUIButton m_DismissBtn;
    [SerializeField] private XUIButton m_LevelUpBtn;
    [SerializeField] private NGUILabel m_Exp;
    [SerializeField] private NGUISlider m_ExpSlider;

    private void Start()
    {
        // The name and level shown right away come from the locally held clan. Counts, intro,
        // liveness and experience stay as placeholders until On_ClanInfoUpdate arrives.
        m_NameText.text = string.Format(StringLoc.Loc("tGuildNameText"), PlayerInfomation.Instance.Clan.Level, PlayerInfomation.Instance.Clan.ClanName);
        m_MemberNumText.text = string.Format("{0}/{1}", 0,0);
        m_IntroText.text = string.Empty;
        m_LivenessText.text = string.Empty;
        m_Exp.text = string.Format("{0}/{1}", 0, 0);
        m_ExpSlider.sliderValue = 0;

        m_IntroModifyBtn.AddClickDelegate(MakeClanIntroDelegate);
        m_DonateBtn.AddClickDelegate(DonateDelegate);
        // Forge, PK, shop and boss use pre-responders rather than click delegates, so their
        // handlers can clear PreClickValid when the feature is not unlocked.
        m_FurnanceBtn.AddPreResponder(FurnanceBtnDelegate);
        m_BattlesBtn.AddPreResponder(BattlesBtnDelegate);
        m_AuctionBtn.AddClickDelegate(AuctionBtnDelegate);
        m_LeaderBoardBtn.AddClickDelegate(LeaderBoardBtnDelegate);
        m_DismissBtn.AddClickDelegate(DismissDelegate);
        m_ShopBtn.AddPreResponder(PreShopDelegate);
        m_ExitBtn.AddClickDelegate(ExitDelegate);
        m_BossBtn.AddPreResponder(BossDelegate);
        m_LevelUpBtn.AddClickDelegate(levelUpDelegate);

        // Both level-up events share On_ClanLevelUp, and both member events share On_MemberUpdate.
        // Every subscription here is undone in OnDestroy, not OnDisable, so the handlers keep
        // running while the panel is disabled.
        MenuObject.Instance.onClanUpdate += On_ClanInfoUpdate;
        MenuObject.Instance.onClanLevelUp += On_ClanLevelUp;
        MenuObject.Instance.onClanDonateLevelUp += On_ClanLevelUp;
        MenuObject.Instance.onClanDesUpdate += On_ClanDesUpdate;
        MenuObject.Instance.onClanUpdateMemberJob += On_ClanJobUpdate;
        MenuObject.Instance.onClanNewMember += On_MemberUpdate;
        MenuObject.Instance.onClanRemoveMember += On_MemberUpdate;
        MenuObject.Instance.onGuildExpUpdate += UpdateExp;
        MenuObject.Instance.onGuildLevelUpdate += On_GuildLevelUpdate;
        MenuObject.Instance.onGuild_LivenessUpdate += OnGuild_LivenessUpdate;
        // The wait shown here is closed by HideWait in On_ClanInfoUpdate.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDataRequest());
        PanelManagerCtrl.ShowWait();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onClanUpdate -= On_ClanInfoUpdate;
        MenuObject.Instance.onClanLevelUp -= On_ClanLevelUp;
        MenuObject.Instance.onClanDonateLevelUp -= On_ClanLevelUp;
        MenuObject.Instance.onClanDesUpdate -= On_ClanDesUpdate;
        MenuObject.Instance.onClanUpdateMemberJob -= On_ClanJobUpdate;
        MenuObject.Instance.onClanNewMember -= On_MemberUpdate;
        MenuObject.Instance.onClanRemoveMember -= On_MemberUpdate;
        MenuObject.Instance.onGuildLevelUpdate -= On_GuildLevelUpdate;
        MenuObject.Instance.onGuildExpUpdate -= UpdateExp;
        MenuObject.Instance.onGuild_LivenessUpdate -= OnGuild_LivenessUpdate;
    }

    void LeaderBoardBtnDelegate(GameObject tObj)
    {
        // The leaderboard panel is looked up only after BringIn, then opened on its guild
        // leaderboard.
        PanelManagerCtrl.BringIn("LeaderBoard_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_LeaderBoard>("LeaderBoard_Panel").OpenSpecifyLeaderboard(new LeaderboardType(LeaderboardType._enum.Guild));
    }

    private void DismissDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cClanDismiss"), onDismissConfirm);
    }

    private void PreShopDelegate(GameObject obj)
    {


        // Leaves the press alone when Shop is in the guild's FunctionUnlock keys; otherwise clears
        // PreClickValid on the shop button. The boss, battles and forge handlers below follow the
        // same pattern with their own keys.
        if (PlayerInfomation.Instance.Clan.FunctionUnlock.ContainsKey(GuildFunctionUnlock._enum.Shop)) { }
        else
        {

            m_ShopBtn.PreClickValid = false;
        }

    }

    private void BossDelegate(GameObject obj)
    {
        if (PlayerInfomation.Instance.Clan.FunctionUnlock.ContainsKey(GuildFunctionUnlock._enum.Boss)) { }
        else
        {
            m_BossBtn.PreClickValid = false;
        }

    }

    void onDismissConfirm(PopupEndResult res)
    {
        // Only an OK result sends the dissolve request; any other result does nothing.
        if (res == PopupEndResult.OK)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
                ProtocolGame_SendRequest.GuildTerminate());
            PanelManagerCtrl.ShowWait();
        }
    }

    private void ExitDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cClanExit"), onExitConfirm);
    }

    void onExitConfirm(PopupEndResult res)
    {
        // Same as dismissal: only OK sends the leave request and shows the wait.
        if (res == PopupEndResult.OK)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
                ProtocolGame_SendRequest.GuildExit());
            PanelManagerCtrl.ShowWait();
        }
    }

    private void BattlesBtnDelegate(GameObject obj)
    {
        if (PlayerInfomation.Instance.Clan.FunctionUnlock.ContainsKey(GuildFunctionUnlock._enum.PK))
        {
        }
        else
        {

            m_BattlesBtn.PreClickValid = false;
        }
    }

    private void AuctionBtnDelegate(GameObject obj)
    {
    }

    private void FurnanceBtnDelegate(GameObject obj)
    {
        if (PlayerInfomation.Instance.Clan.FunctionUnlock.ContainsKey(GuildFunctionUnlock._enum.Forge))
        {
        }
        else
        {

            m_FurnanceBtn.PreClickValid = false;
        }
    }

    private void MakeClanIntroDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("GuildIntro_Dlg");
    }

    private void On_MemberUpdate(GuildMemberInfo info)
    {
        // Unlike the other handlers, this one checks that the level has a ClanData row, and it
        // leaves the label unchanged when there is none.
        if (DataManager.Instance.ClanData.ContainsKey(PlayerInfomation.Instance.Clan.Level))
        {
            ClanData data = DataManager.Instance.ClanData[PlayerInfomation.Instance.Clan.Level];
            // Counts the locally held member list rather than the event's info.
            m_MemberNumText.text = string.Format("{0}/{1}", PlayerInfomation.Instance.Clan.MemberList.Count, data.Member);
        }
    }


    private void levelUpDelegate(GameObject obj)
    {
        // Sent without an unlock or permission check here; the outcome arrives through the
        // level-up events.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.GuildLevelUp());
        PanelManagerCtrl.ShowWait();
    }

    private void DonateDelegate(GameObject obj)
    {
        // When Donate is not unlocked, no dialog opens and only an error is logged.
        if (PlayerInfomation.Instance.Clan.FunctionUnlock.ContainsKey(GuildFunctionUnlock._enum.Donate))
        {
            PanelManagerCtrl.ShowDialog("GuildDonate_Dlg");
        }
        else {
            Debug.LogError("Lock");

        }
    }

    private void On_ClanInfoUpdate(GuildProperty info, vectorGuildMemberInfos MemberDataInfos)
    {
        PanelManagerCtrl.HideWait();
        if (PlayerInfomation.Instance.Clan==null)
        {
            // 居然幫你踢掉
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.Move);
            return;
        }

        m_GuildBadgeItem.Set(info.GuildBadge);
        m_NameText.text = string.Format(StringLoc.Loc("tGuildNameText"), info.GuildLevel, info.GuildName);
        // The cap and needed experience come from the row for the locally held clan level, not
        // from info.GuildLevel.
        ClanData data = DataManager.Instance.ClanData[PlayerInfomation.Instance.Clan.Level];
        m_MemberNumText.text = string.Format("{0}/{1}", MemberDataInfos.Count, data.Member);

        
        // An empty description shows the localized default introduction instead.
        if (info.GuildDescription == string.Empty)
        {
            m_IntroText.text = string.Format(StringLoc.Loc("tClanDefaultIntro"));
        }
        else
        {
            m_IntroText.text = info.GuildDescription;
        }

        // Example: GuildExp 250 against NeedExp 1000 shows "250[-]/1000" and sets the slider to
        // 0.25. A NeedExp of 0 shows 0/0 and hides the slider, which also avoids dividing by zero.
        if (data.NeedExp!=0)
        {
            m_Exp.text = string.Format("{0}[-]/{1}", info.GuildExp, data.NeedExp);
            m_ExpSlider.sliderValue = info.GuildExp/(float)data.NeedExp;
        }
        else
        {
            m_Exp.text = string.Format("{0}[-]/{1}", 0, 0);
            m_ExpSlider.gameObject.SetActive(false);
        }
        m_Exp.FitLabel();
        m_LivenessText.text = info.GuildLiveness.ToString();
        // The job-dependent buttons are refreshed with every full update, not only when the
        // job-change event fires.
        On_ClanJobUpdate();
        On_GuildFunctionUnlockUpdate();
    }

    private void On_GuildFunctionUnlockUpdate()
    {
    }

    private void On_ClanJobUpdate()
    {
        // 修改介紹
        if (PlayerInfomation.Instance.Clan.MyJob == 0 || PlayerInfomation.Instance.Clan.MyJob == 1)
        {
            m_IntroModifyBtn.gameObject.SetActive(false);
        }
        else
        {
            m_IntroModifyBtn.gameObject.SetActive(true);
        }

        // Job 3, which that mapping labels tLeader, gets the dismiss button in place of the exit
        // button. Exactly one of the two is shown.
        if (PlayerInfomation.Instance.Clan.MyJob==3)
        {
            m_ExitBtn.gameObject.SetActive(false);
            m_DismissBtn.gameObject.SetActive(true);
        }
        else
        {
            m_DismissBtn.gameObject.SetActive(false);
            m_ExitBtn.gameObject.SetActive(true);
        }
    }

    private void On_ClanLevelUp()
    {
        // Rebuilds name, liveness and member cap from the locally held clan, so the clan's Level
        // must already be updated when the event fires.
        m_NameText.text = string.Format(StringLoc.Loc("tGuildNameText"), PlayerInfomation.Instance.Clan.Level, PlayerInfomation.Instance.Clan.ClanName);
        ClanData data = DataManager.Instance.ClanData[PlayerInfomation.Instance.Clan.Level];
        m_LivenessText.text = PlayerInfomation.Instance.Clan.Liveness.ToString();
        m_MemberNumText.text = string.Format("{0}/{1}", PlayerInfomation.Instance.Clan.MemberList.Count, data.Member);
        UpdateExp();
    }

    private void On_ClanDesUpdate(string Desc)
    {
        if (Desc == string.Empty)
        {
            m_IntroText.text = string.Format(StringLoc.Loc("tClanDefaultIntro"));
        }
        else
        {
            m_IntroText.text = string.Format("{0}", Desc);
        }
    }

    private void On_GuildLevelUpdate()
    {
        m_NameText.text = string.Format(StringLoc.Loc("tGuildNameText"), PlayerInfomation.Instance.Clan.Level, PlayerInfomation.Instance.Clan.ClanName);
        ClanData data = DataManager.Instance.ClanData[PlayerInfomation.Instance.Clan.Level];
        m_MemberNumText.text = string.Format("{0}/{1}", PlayerInfomation.Instance.Clan.MemberList.Count, data.Member);
        m_LivenessText.text = PlayerInfomation.Instance.Clan.Liveness.ToString();
        On_GuildFunctionUnlockUpdate();
        UpdateExp();
    }
    private void OnGuild_LivenessUpdate()
    {
        m_LivenessText.text = PlayerInfomation.Instance.Clan.Liveness.ToString();

    }
    /// <summary>
    /// Same rule as in On_ClanInfoUpdate, but reads the experience from the locally held clan.
    /// </summary>
    private void UpdateExp()
    {
        ClanData data = DataManager.Instance.ClanData[PlayerInfomation.Instance.Clan.Level];

        if (data.NeedExp != 0)
        {
            m_Exp.text = string.Format("{0}[-]/{1}", PlayerInfomation.Instance.Clan.Exp, data.NeedExp);
            m_ExpSlider.sliderValue = PlayerInfomation.Instance.Clan.Exp / (float)data.NeedExp;
        }
        else
        {
            m_Exp.text = string.Format("{0}[-]/{1}", 0, 0);
            m_ExpSlider.gameObject.SetActive(false);
        }
        m_Exp.FitLabel();
    }
}
