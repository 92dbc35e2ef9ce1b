// The receiver of the guild 'myst' war messages (ProtocolGuildMyst_Game_Client_ReceiveCallback): each passes its data
// on to its MenuObject event, as SessionShopClient does for the shop; a failure shows the server's error.
public class SessionGuildMystClient : ProtocolGuildMyst_Game_Client_ICallbackReceiver
{
    /// <summary>
    /// Every *_failed handler below ends here. It first takes down the wait overlay that a panel
    /// shows before it sends a request, then shows a popup with the localized text for the error
    /// code.
    /// </summary>
    void Failed(EServerErrorType ErrorIndex)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex), null);
    }

    /// <summary>
    /// None of the activity times, costs, base score or change-opponent price reaches MenuObject;
    /// the event fires with no arguments.
    /// </summary>
    public void On_GuildMyst_Time_notify(vectorGuildMyst_ActivityTime ActivityTime, vectorGuildInfos_CoolTimeAndCost CoolTimeAndCost, vectorGuildInfos_GamingCost GamingCost, int BaseScore, int ChangeOpponentCostGold)
    {
        MenuObject.Instance.On_GuildMyst_Time_notify();
    }

    /// <summary>
    /// The online count is dropped here as well, and the event fires bare.
    /// </summary>
    public void On_GuildMyst_OnlineCount_notify(int OnlineCount)
    {
        MenuObject.Instance.On_GuildMyst_OnlineCount_notify();
    }

    /// <summary>
    /// Pushed notifications leave the wait overlay alone; only the replies to requests below hide
    /// it.
    /// </summary>
    public void On_GuildMyst_InfoUpdate_notify(GuildMyst_FightInfo Data)
    {
        MenuObject.Instance.On_GuildMyst_InfoUpdate_notify(Data);
    }

    /// <summary>
    /// Each succeed reply hides the wait overlay before it passes its data on, so whatever the
    /// MenuObject listener opens is not left under the overlay.
    /// </summary>
    public void On_GuildMyst_GetInfo_succeed(GuildMyst_FightInfo Data)
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_GetInfo_Succeed(Data);
    }

    public void On_GuildMyst_GetInfo_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    public void On_GuildMyst_GetRankList_Self_succeed(vectorGuildMyst_SelfRank Data)
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_GetRankList_Self_Succeed(Data);
    }

    public void On_GuildMyst_GetRankList_Self_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    public void On_GuildMyst_GetRankList_Guild_succeed(vectorGuildMyst_GuildRank Data)
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_GetRankList_Guild_Succeed(Data);
    }

    public void On_GuildMyst_GetRankList_Guild_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    public void On_GuildMyst_GetRankList_GuildMember_succeed(vectorGuildMyst_GuildMemberRank Data)
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_GetRankList_GuildMember_Succeed(Data);
    }

    public void On_GuildMyst_GetRankList_GuildMember_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    public void On_GuildMyst_SetDefenseCards_succeed()
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_SetDefenseCards_Succeed();
    }

    public void On_GuildMyst_SetDefenseCards_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    public void On_GuildMyst_ReliveCard_succeed(int Slot)
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_ReliveCard_Succeed(Slot);
    }

    public void On_GuildMyst_ReliveCard_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    public void On_GuildMyst_ClearFightCoolTime_succeed()
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_ClearFightCoolTime_Succeed();
    }

    public void On_GuildMyst_ClearFightCoolTime_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    /// <summary>
    /// Only the opponent is passed on, and NextChangeTime is dropped. ChangeOpponent below passes
    /// both values.
    /// </summary>
    public void On_GuildMyst_SearchOpponent_succeed(uint NextChangeTime, GuildMyst_Opponent Opponent)
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_SearchOpponent_Succeed(Opponent);
    }

    public void On_GuildMyst_SearchOpponent_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    public void On_GuildMyst_Gaming_succeed()
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_Gaming_Succeed();
    }

    public void On_GuildMyst_Gaming_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    // the battle itself comes on the battle protocol (On_StartGuildMystPvp)
    public void On_GuildMyst_StartFightPvp_succeed()
    {
        // This reply only clears the wait overlay; no MenuObject event fires for it.
        PanelManagerCtrl.HideWait();
    }

    public void On_GuildMyst_StartFight_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    /// <summary>
    /// The post-fight info goes out through the same event as a pushed info update, so the same
    /// listeners handle both.
    /// </summary>
    public void On_GuildMyst_FightOverPvp_succeed(GuildMyst_FightInfo Data)
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_InfoUpdate_notify(Data);
    }

    public void On_GuildMyst_FightOverPvp_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }

    /// <summary>
    /// Unlike SearchOpponent above, this passes the next change time along with the opponent.
    /// </summary>
    public void On_GuildMyst_ChangeOpponent_succeed(uint NextChangeTime, GuildMyst_Opponent Opponent)
    {
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_GuildMyst_ChangeOpponent_succeed(NextChangeTime, Opponent);
    }

    public void On_GuildMyst_ChangeOpponent_failed(EServerErrorType ErrorIndex) { Failed(ErrorIndex); }
}
