/*
 * Receives the server's replies and broadcasts for guilds, guild auctions and guild dungeons,
 * expeditions and mines, and keeps the client's cached copy of that data current. Each On_ method
 * gets the decoded message and writes the result into the shared PlayerInfomation.Instance state:
 * Clan, ExpeditionData, ExpeditionTaskData, MineinfoSimpleVec and related fields. In most handlers
 * that write comes first, and the menu is told to redraw through MenuObject.Instance afterwards,
 * so the menu reads data that is already updated. Replies to the player's own requests usually
 * close the wait indicator through PanelManagerCtrl.HideWait and, on failure, show the localized
 * server error in a popup. Most guild handlers do nothing while Clan is null.
 */
using System.Collections.Generic;

namespace ClientCSharp.Logic
{
internal partial class SessionGameClient : ProtocolGame_ICallbackReceiver
{
    #region 公会类回调

    /// <summary>
    /// 请求加入公会
    /// </summary>
    public void On_GuildJoinPassSucceed(long ObjectId)
    {
        // The wait indicator is closed before the clan check, so it also goes away when no clan is
        // cached and the rest of the method is skipped.
        PanelManagerCtrl.HideWait();
        LogManager.Log_Debug("On_GuildJoinPassSucceed " + ObjectId);

        // With a cached clan, the approved id is removed from ApplicantList and the applicant
        // panel is rebuilt through On_ClanApplicant; the member list is not touched here.
        if (PlayerInfomation.Instance.Clan != null)
        {
            PlayerInfomation.Instance.Clan.ApplicantList.Remove(ObjectId);
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), null);
            MenuObject.Instance.On_ClanApplicant();
        }
    }
    /// <summary>
    /// Failure pattern shared by most request replies in this class: log the error name, close the
    /// wait indicator, then show the localized error text in a popup that has no callback.
    /// </summary>
    public void On_GuildJoinPassFailed(EServerErrorType errorIndex)
    {
        LogManager.Log_Debug("On_GuildJoinPassFailed " + errorIndex.GetString());
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null); 
    }
    public void On_GuildJoinRejectSucceed(long ObjectId)
    {
        LogManager.Log_Debug("On_GuildJoinRejectSucceed " + ObjectId);
        PanelManagerCtrl.HideWait();

        // Rejecting an applicant updates local state exactly as approving does: the id leaves
        // ApplicantList and the applicant panel is refreshed.
        if (PlayerInfomation.Instance.Clan != null)
        {
            PlayerInfomation.Instance.Clan.ApplicantList.Remove(ObjectId);
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), null);
            MenuObject.Instance.On_ClanApplicant();
        }
    }
    public void On_GuildJoinRejectFailed(EServerErrorType errorIndex)
    {
        LogManager.Log_Debug("On_GuildJoinRejectFailed " + errorIndex.GetString());
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }

    /// <summary>
    /// 有会员登级升级
    /// </summary>
    public void On_GuildMemberUpdate_Lv(long MemberId, uint MemberLv)
    {
        LogManager.Log_Debug("On_GuildMemberUpdate_Lv" + MemberId + "MemberLv" + MemberLv);

        // Member updates apply only when a clan is cached and the id is already in MemberList; an
        // unknown id is ignored and the menu is not notified.
        if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
        {
            PlayerInfomation.Instance.Clan.MemberList[MemberId].MemberLevel = MemberLv;

            // When the updated member is the local character, the clan's own self fields are
            // updated as well, so the member row and the player's own level stay the same.
            if (PlayerInfomation.Instance.Clan != null && MemberId == PlayerInfomation.Instance.CharacterID)
            {
                PlayerInfomation.Instance.Clan.UpdateMemberLevel(MemberLv);
            }
            // The menu is refreshed for this one member id only, after both cached copies hold the
            // new value.
            MenuObject.Instance.On_ClanMemberInfoUpdate(MemberId);
  
        }
    }

    /// <summary>
    /// 会员公会贡献度累积
    /// </summary>
    public void On_GuildMemberUpdate_Dedicate(long MemberId, uint MemberDedicate)
    {
        LogManager.Log_Debug("On_GuildMemberUpdate_Dedicate" + MemberId + "MemberDedicate" + MemberDedicate);
       
        if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
        {
            // Same flow as the level update, for contribution: the member row is written first,
            // then the self copy if the id is the local character.
            PlayerInfomation.Instance.Clan.MemberList[MemberId].MemberDedicate = MemberDedicate;
            if (PlayerInfomation.Instance.Clan != null && MemberId == PlayerInfomation.Instance.CharacterID)
            {
                PlayerInfomation.Instance.Clan.UpdateMemberDedicate(MemberDedicate);
            }

            MenuObject.Instance.On_ClanMemberInfoUpdate(MemberId);
        }
    }

    /// <summary>
    /// 会长任命会员职位
    /// </summary>
    public void On_GuildMemberUpdate_Job(long MemberId, EGuildJobType MemberJob)
    {
        LogManager.Log_Debug("On_GuildMemberUpdate_Job" + MemberId + "MemberJob" + MemberJob);
        if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
        {
            // Same flow for job changes; UpdateJob keeps the clan's copy of the player's own job
            // in step with the member row.
            PlayerInfomation.Instance.Clan.MemberList[MemberId].MemberJob = MemberJob;
            if (PlayerInfomation.Instance.Clan != null && MemberId == PlayerInfomation.Instance.CharacterID)
            {
                PlayerInfomation.Instance.Clan.UpdateJob(MemberJob);
            }
            MenuObject.Instance.On_ClanMemberInfoUpdate(MemberId);
        }
    }
    
    /// <summary>
    /// 新会员加入
    /// </summary>
    public void On_GuildNewMemberCame(GuildMemberInfo MemberData)
    {
        // The indexer assignment either adds or replaces, so a repeated notice for the same
        // MemberId overwrites the earlier entry instead of failing.
        if (PlayerInfomation.Instance.Clan != null)
        {
            PlayerInfomation.Instance.Clan.MemberList[MemberData.MemberId] = MemberData;
            MenuObject.Instance.On_ClanNewMember(MemberData);
        }
    }

    /// <summary>
    /// 会员退出
    /// </summary>
    public void On_GuildMemberLeave(long MemberId)
    {
        if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
        {
            // The entry is read before it is removed because On_ClanRemoveMember is handed the
            // departed member's full info, not just the id.
            GuildMemberInfo info = PlayerInfomation.Instance.Clan.MemberList[MemberId];
            PlayerInfomation.Instance.Clan.MemberList.Remove(MemberId);
            MenuObject.Instance.On_ClanRemoveMember(info);
        }
    }

    /// <summary>
    /// 会长开除会员
    /// </summary>
    public void On_GuildMemberFire(long MemberId)
    {
        LogManager.Log_Debug("On_GuildMemberFire" + MemberId + "PlayerInfomation.Instance.CharacterID" + PlayerInfomation.Instance.CharacterID); 

        // The self check runs before any Clan null check. When the local character is the one
        // fired, the clan is cleared and On_ClanQuit runs, even if no member list is cached.
        if (PlayerInfomation.Instance.CharacterID == MemberId)
        { 
            PlayerInfomation.Instance.Clan = null; 
            MenuObject.Instance.On_ClanQuit(); 
        } 
        else if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
        { 
            GuildMemberInfo info = PlayerInfomation.Instance.Clan.MemberList[MemberId]; 
            PlayerInfomation.Instance.Clan.MemberList.Remove(MemberId); 
            MenuObject.Instance.On_ClanRemoveMember(info); 
        }
    }

    /// <summary>
    /// 有新应征者
    /// </summary>
    public void On_GuildNewApplicantCame(GuildApplicantInfo ApplicantData)
    {
        if (PlayerInfomation.Instance.Clan != null)
        {
            // Applicants are keyed by PlayerId and wrapped in a PlayerInfo; a second notice for
            // the same player replaces the first entry.
            PlayerInfomation.Instance.Clan.ApplicantList[ApplicantData.PlayerId] = new PlayerInfo(ApplicantData);
            MenuObject.Instance.On_ClanApplicant();
        }
    }

    /// <summary>
    /// 应征者失效
    /// </summary>
    public void On_GuildApplicantInvalid(long ApplicantId)
    {
        LogManager.Log_Debug("On_GuildApplicantInvalid" + ApplicantId);

        if (PlayerInfomation.Instance.Clan != null)
        {
            // The applicant panel is refreshed whether or not the id was in the list.
            PlayerInfomation.Instance.Clan.ApplicantList.Remove(ApplicantId);
            MenuObject.Instance.On_ClanApplicant();
        }
    }

    /// <summary>
    /// 请求加入公会成功通知
    /// </summary>
    public void On_GuildJoinPassed(GuildProperty SelfGuildInfo, vectorGuildMemberInfos MemberData)
    {
        LogManager.Log_Debug("On_GuildJoinPassed");
        // Both branches rebuild Clan from the server's property and member list. A player who
        // already had a clan gets a full clan-view refresh through On_ClanUpdate; a player without
        // one gets the join-approved flow through On_ClanRequestPass.
        if (PlayerInfomation.Instance.Clan != null)
        {
            PlayerInfomation.Instance.Clan = new MyClanInfo(SelfGuildInfo, MemberData);
            MenuObject.Instance.On_ClanUpdate(SelfGuildInfo, MemberData);
        }
        else
        {
            PlayerInfomation.Instance.Clan = new MyClanInfo(SelfGuildInfo, MemberData);
            MenuObject.Instance.On_ClanRequestPass();
        }
    }

    /// <summary>
    /// 设置加入公会条件
    /// </summary>
    public void On_GuildSetJoinMinLevelSucceed()
    {
    }

    public void On_GuildSetJoinMinLevelFailed(EServerErrorType errorIndex)
    {
        // Shows the localized error text in a popup with no callback.
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null); 
    }

    public void On_GuildSetDescriptionSucceed()
    {
        PanelManagerCtrl.HideWait();
    }
    public void On_GuildSetDescriptionFailed(EServerErrorType errorIndex)
    {
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }

    /// <summary>
    /// 公会更新最低加入等级
    /// </summary>
    public void On_GuildJoinMinLevel_Update(uint Level)
    {
    }


    /// <summary>
    /// 公会更新昭示
    /// </summary>
    public void On_GuildDescription_Update(string Desc)
    {
        // The new description is handed straight to the menu; it is not stored in Clan here.
        MenuObject.Instance.On_ClanDesUpdate(Desc);
    }

    /// <summary>
    /// 获取公会历程结果
    /// </summary>
    public void On_GuildDynamicResults(vectorGuildDynamicInfos Dynamic)
    {
        LogManager.Log_Debug("On_GuildDynamicResults " + Dynamic.Count);
        // The history list is passed to the menu as received; only its Count is logged.
        MenuObject.Instance.On_RequestClanHistory(Dynamic);
 
    }

    /// <summary>
    /// 公会捐献成功
    /// </summary>
    public void On_GuildDonateSucceed(int DonateId)
    {
        // Donation success is applied only when a clan is cached. The donation time comes from
        // SyncTime, the chosen DonateId is kept, and the local character's member row copies
        // MyDedicate, so the list shows the clan's own contribution value.
        if (PlayerInfomation.Instance.Clan != null)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), null);
            PlayerInfomation.Instance.Clan.MyDonateTime = (int)SyncTime.GetSystemTimeLong();
            PlayerInfomation.Instance.Clan.DonateId = DonateId;
            if (PlayerInfomation.Instance.Clan.MemberList.ContainsKey(PlayerInfomation.Instance.CharacterID))
            {
                PlayerInfomation.Instance.Clan.MemberList[PlayerInfomation.Instance.CharacterID].MemberDedicate = (uint)PlayerInfomation.Instance.Clan.MyDedicate;
            }
            MenuObject.Instance.On_ClanDonateLevelUp();
         }
 
    }

    /// <summary>
    /// 公会捐献失败
    /// </summary>
    public void On_GuildDonateFailed(EServerErrorType errorIndex)
    {
        LogManager.Log_Error("On_GuildDonateFailed " + errorIndex.GetString());
        // Two shortfalls get dedicated purchase prompts: missing gold goes to On_NoEnoughGold and
        // missing diamonds to On_NoEnoughCoin. Any other error falls back to the localized popup.
        if (errorIndex.Get() == eServerError.Server_NO_ENOUGH_GOLD)
        {
            MenuObject.Instance.On_NoEnoughGold();
        }
        else if (errorIndex.Get() == eServerError.Server_NO_ENOUGH_DIAMOND)
        {

MenuObject.Instance.On_NoEnoughCoin();
            
        }
            else

            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }
    }


    /// <summary>
    /// 会长解散公会
    /// </summary>
    public void On_GuildTerminateSucceed()
    {
        // Success only closes the wait indicator. In this class, clan state is cleared only in
        // On_GuildTerminateNotify.
        PanelManagerCtrl.HideWait();
    }
    public void On_GuildTerminateFailed(EServerErrorType errorIndex)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }

    /// <summary>
    /// 公会解散接收者
    /// </summary>
    public void On_GuildTerminateNotify()
    {
        LogManager.Log_Debug("On_GuildTerminateNotify");
        // Setting Clan to null turns the Clan-guarded handlers in this class into no-ops until a
        // new clan is assigned, for example by On_GuildJoinPassed.
        PlayerInfomation.Instance.Clan = null;
        MenuObject.Instance.On_ClanQuit();
    }

    /// <summary>
    /// 会长升级公会
    /// </summary>
    public void On_GuildLevelUpSucceed()
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), null);
    }
    public void On_GuildLevelUpFailed(EServerErrorType errorIndex)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }

    public void On_GuildLevelUpNotify(int GuildLevel, int CostLiveness)
    {
        // Only the new level is stored; CostLiveness is not applied here, and the liveness value
        // arrives through the liveness notices instead.
        if (PlayerInfomation.Instance.Clan != null)
        {
            PlayerInfomation.Instance.Clan.Level = GuildLevel;
            MenuObject.Instance.On_ClanLevelUp();
        }
    }

    /// <summary>
    /// 公会活跃值广播
    /// </summary>
    public void On_GuildMemberBehaviorNotify(long MemberId, uint MemberDedicate, uint GuildLiveness)
    {
        LogManager.Log_Debug("On_GuildMemberBehaviorNotifyMemberDedicate" + MemberDedicate + "GuildLiveness" + GuildLiveness);
        if (PlayerInfomation.Instance.Clan != null)
        {
            // Guild liveness is updated for any MemberId, but the member's contribution is written
            // only if that member is in MemberList. The donation and liveness views are refreshed
            // in both cases.
            PlayerInfomation.Instance.Clan.Liveness = GuildLiveness;

            if (PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
            {
                PlayerInfomation.Instance.Clan.MemberList[MemberId].MemberDedicate = MemberDedicate;
                MenuObject.Instance.On_ClanMemberInfoUpdate(MemberId);
            }
            MenuObject.Instance.On_ClanDonateLevelUp();
            MenuObject.Instance.On_UpdateLiveness();
        }
    }

    /// <summary>
    /// 会长转让职位
    /// </summary>
    public void On_GuildLeaderTransfeSucceed()
    {
        // Success only closes the wait indicator; the job swap itself is applied when
        // On_GuildLeaderTransfeNotify arrives.
        PanelManagerCtrl.HideWait();
    }

    public void On_GuildLeaderTransfeFailed(EServerErrorType errorIndex)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    } 

    /// <summary>
    /// 会长转让公会通知，设置后会员之间职位交换信息
    /// </summary>
    public void On_GuildLeaderTransfeNotify(long BeforeLeaderId, long NowLeaderId)
    {
        if (PlayerInfomation.Instance.Clan != null)
        {
            // Both ids are indexed directly, with no ContainsKey check, so both must already be in
            // MemberList. For example, with leader A and new leader B, B's job becomes chairman
            // and A's becomes normal.
            PlayerInfomation.Instance.Clan.MemberList[NowLeaderId].MemberJob.Set(GuildJob.JOB_TYPE_GUILD_CHAIRMAN);
            PlayerInfomation.Instance.Clan.MemberList[BeforeLeaderId].MemberJob.Set(GuildJob.JOB_TYPE_NORMAL);

            // The local player's MyJob is kept in step when they are either side of the transfer;
            // if they are neither, only the member rows change.
            if (BeforeLeaderId == PlayerInfomation.Instance.CharacterID)
            {
                PlayerInfomation.Instance.Clan.MyJob =GuildJob.JOB_TYPE_NORMAL;
            }

            if (NowLeaderId == PlayerInfomation.Instance.CharacterID)
            {
                PlayerInfomation.Instance.Clan.MyJob = GuildJob.JOB_TYPE_GUILD_CHAIRMAN;
            }

            MenuObject.Instance.On_ClanUpdateMemberJob();
        }
    }

     /// <summary>
    /// 获取公会大副本进度列表
    /// </summary>
    public void On_GuildGetPveProgressSucceed(vectorGuildPveProgress DataArray, mapIntInt CompletePveMapId, int BuyGuildPveCount)
    {
    }
    public void On_GuildGetPveProgressFailed(EServerErrorType errorIndex)
    {
        // Shows the localized error text in a popup with no callback.
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }

    /// <summary>
    /// 开始公会副本
    /// </summary>
    public void On_GuildStartPveSucceed(int MapId)
    {
        LogManager.Log_Debug("On_GuildStartPveSucceed " + MapId);
        // GameType and MapID are set before LoadScene is called; the wait indicator is not closed
        // on this path.
        PlayerInfomation.Instance.GameType = PlayType.PVE_MAP_GUILD;
        PlayerInfomation.Instance.MapID = MapId;
        UIManager.LoadScene("Menu_Battle");
    }

    public void On_GuildStartPveFailed(EServerErrorType errorIndex)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }

    /// <summary>
    /// 副本胜利通知
    /// </summary>
    public void On_GuildWinPve(vectorGuildPveWinRewards Rewards)
    {

        // Only the reward count is logged; no reward is stored or shown here.
        LogManager.Log_Error("On_GuildWinPve" + Rewards.Count);
    }

    /// <summary>
    /// 重置公会副本成功
    /// </summary>
    public void On_GuildResetPveSucceed(int MapId, int CostLiveness)
    {
    }

    public void On_GuildResetPveFailed(EServerErrorType errorIndex)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }

    /// <summary>
    /// 更新公会副本通关进度通知
    /// </summary>
    public void On_GuildPveCompleteNotify(long MemberId, int MapId)
    {
        if (PlayerInfomation.Instance.Clan != null)
        {
            // CurrentMapID takes the MapId of the latest completion notice from any member;
            // MemberId is not used.
            PlayerInfomation.Instance.Clan.CurrentMapID = MapId;
        }
    }
    public void On_GuildPveResetNotify(long MemberId, int MapId)
    {
    }
    #endregion
    #region 公会拍卖

    public void On_GuildGetAuctionItemListSucceed(vectorGuildAuctionItems ItemArray)
    {
        LogManager.Log_Debug("On_GuildGetAuctionItemListSucceed " + ItemArray.Count);
        // The auction list is forwarded to the menu as received, with no local copy kept.
        MenuObject.Instance.On_RequestClanMarket(ItemArray);
    }

    public void On_GuildGetAuctionItemListFailed(EServerErrorType errorIndex)
    {
        LogManager.Log_Debug("On_GuildGetAuctionItemListFailed " + errorIndex.GetString());
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }
 

    public void On_GuildAuctionPriceSucceed(long ItemId, int Price, long MemberId)
    {
        // The bid price is subtracted from MyDedicate, so a bid is paid from the local
        // contribution balance: MyDedicate 500 and Price 120 leave 380.
        PlayerInfomation.Instance.Clan.MyDedicate -= Price;
        LogManager.Log_Debug("On_GuildAuctionPriceSucceed" + ItemId);
        PanelManagerCtrl.HideWait();
    }

    public void On_GuildAuctionPriceFailed(long ItemId, EServerErrorType errorIndex)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }

    /// <summary>
    /// 广播更新公会活跃值
    /// </summary>
    public void On_GuildLivenessUpdateNotify(int NewLiveness)
    {
        LogManager.Log_Debug("On_GuildLivenessUpdateNotify" + NewLiveness);
        // The int from the server is cast to the uint Liveness field, and the clan-level view is
        // redrawn through On_ClanLevelUp.
        PlayerInfomation.Instance.Clan.Liveness = (uint)NewLiveness;
        MenuObject.Instance.On_ClanLevelUp();
    }

    /// <summary>
    /// 公会物品拍卖加价广播
    /// </summary>
    public void On_GuildAuctionItemNewPriceNotify(long ItemId, int NewPrice, long MemberId)
    {
        LogManager.Log_Debug("On_GuildAuctionItemNewPriceNotify" + NewPrice + "  " + ItemId);
        // A bid broadcast is forwarded with item, price and bidder; no local state changes.
        MenuObject.Instance.On_GuildAuctionItemNewPrice(ItemId, NewPrice, MemberId);
    }

    public void On_GuildRemoveApplicantInfo(long ObjectId)
    {
        LogManager.Log_Debug("On_GuildRemoveApplicantInfo" + ObjectId);

        if (PlayerInfomation.Instance.Clan != null)
        {
            // Same as an invalid applicant: the id leaves ApplicantList and the applicant panel is
            // refreshed.
            PlayerInfomation.Instance.Clan.ApplicantList.Remove(ObjectId);
            MenuObject.Instance.On_ClanApplicant();
        }
    }
    #endregion 

    #region 公会副本
    public void On_GuildPveRankings_succeed(int PveMapId, vectorGuildPveRankings Rankings)
    {
        LogManager.Log_Debug("On_GuildPveRankings_succeed" + Rankings.Count);
        PanelManagerCtrl.HideWait();
        // The rankings are passed on together with the map id they belong to, so the menu can
        // match them to the requested map.
        MenuObject.Instance.On_ClanPveLeaderBoardRequestOk(PveMapId, Rankings);
    }
    public void On_GuildPveRankings_failed(EServerErrorType errorIndex)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }

    public void On_GuildPveMapDataUpdate(int PveMapId, int AttackCount, long Progress)
    {
    }

    public void On_GuildPveOverPrize(int Dedicate)
    {
    }
    #endregion 

    #region 公会拍卖
    public void On_GuildAuctionGetItemCount_succeed(int Count)
    {
        PanelManagerCtrl.HideWait();

        // The count goes to the menu only on success; the failure reply below only closes the wait
        // indicator and logs.
        MenuObject.Instance.On_GuildAuctionGetItemCount(Count);
    }

    public void On_GuildAuctionGetItemCount_failed(EServerErrorType errorIndex)
    {
        PanelManagerCtrl.HideWait();
        LogManager.Log_Debug("On_GuildAuctionGetItemCount_failed");
    }
    
    #endregion 


    public void On_Guild_SendMailToAll_succeed()
    {
        PanelManagerCtrl.HideWait();
        // The menu gets its own success callback so it can react after the mail to all members is
        // sent.
        MenuObject.Instance.On_Guild_SendMailToAll_succeed();
    }

    public void On_Guild_SendMailToAll_failed(EServerErrorType errorIndex)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
    }

    public void On_Guild_BuyPveFightCount_succeed(int HasBuyCount)
    {
    }

    public void On_Guild_BuyPveFightCount_failed(EServerErrorType errorIndex)
    {
    }

    public void On_GuildLevelUpdate(int Level, int Exp, mapIntInt UnlockFunction)
    {
        // A level notice replaces Level, Exp and the FunctionUnlock map together, then asks the
        // menu to redraw.
        PlayerInfomation.Instance.Clan.Level = Level;
        PlayerInfomation.Instance.Clan.Exp = Exp;
        PlayerInfomation.Instance.Clan.FunctionUnlock = UnlockFunction; 

        MenuObject.Instance.On_GuildLevelUpdate();
    }
    public void On_GuildExpUpdate(int Exp)
    {
        // Only Exp changes here; the level stays as it is until On_GuildLevelUpdate arrives.
        PlayerInfomation.Instance.Clan.Exp = Exp;
           
        MenuObject.Instance.On_GuildExpUpdate();
    }

    #region Expedition
    public void On_ResetExpeditionResult(EServerErrorType result)
    {
        // The reset result is always shown as a popup of its localized text, whatever the result
        // code.
        LogManager.Log_Debug(string.Format("On_ResetExpeditionResult:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
    }

    public void On_AcceptExpeditionResult(EServerErrorType result)
    {
        LogManager.Log_Debug(string.Format("On_AcceptExpeditionResult:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));
        // The menu receives the raw result so it decides how an accept success or failure is
        // shown.
        PanelManagerCtrl.HideWait();
        MenuObject.Instance.On_AcceptExpeditionResult(result);
    }

    public void On_SubmitExpeditionResult(EServerErrorType result)
    {
        LogManager.Log_Debug(string.Format("On_SubmitExpeditionResult:{0}", result.Get()));
        PanelManagerCtrl.HideWait();
        // A result code of zero takes the success path; any other code shows the localized error.
        if (result.Get() == 0)
        {
            MenuObject.Instance.On_SubmitExpeditionOk();
        }
        else
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }
    }

    public void On_CancelExpeditionResult(EServerErrorType result)
    {
        LogManager.Log_Debug(string.Format("On_CancelExpeditionResult:{0}", result.Get()));
        PanelManagerCtrl.HideWait();
        // Shows the localized text for the result code whether it is zero or not.
        if (result.Get() == 0)
        { 
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }
        else
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }
    }

    public void On_SendExpeditionData(MapExpeditionReset expeditionData, SExpeditionTaskDB expeditionTaskData)
    {
        LogManager.Log_Debug("On_SendExpeditionData,expeditionTaskData count:" + expeditionTaskData.taskMap.Count);
        // The full snapshot replaces both cached references; later expedition updates change these
        // objects in place.
        PlayerInfomation.Instance.ExpeditionData = expeditionData;
        PlayerInfomation.Instance.ExpeditionTaskData = expeditionTaskData;
    }

    public void On_UpdateExpeditionData(SExpeditionReset expeditionData)
    {
        LogManager.Log_Debug("On_UpdateExpeditionData");

        if (PlayerInfomation.Instance.ExpeditionData != null)
        {
            // Reset entries are keyed by star; a known star is overwritten and a new star is
            // added. The menu is notified only when a snapshot exists.
            if (PlayerInfomation.Instance.ExpeditionData.ContainsKey(expeditionData.star))
            {
                PlayerInfomation.Instance.ExpeditionData[expeditionData.star] = expeditionData;
            }
            else
            {
                PlayerInfomation.Instance.ExpeditionData.Add(expeditionData.star, expeditionData);
            }

            MenuObject.Instance.On_UpdateExpeditionData(expeditionData);
        }
    }

    public void On_UpdateExpeditionTask(EOpreateType opType, SExpeditionTask taskData)
    {
        LogManager.Log_Debug("On_UpdateExpeditionData" + opType.Get() + "taskData:" + taskData.taskUUID);

        // Without a task snapshot, the update is dropped and the menu is not notified.
        if (PlayerInfomation.Instance.ExpeditionTaskData == null)
        {
            return;
        }

        // REMOVE deletes the task only if its taskUUID is present; an unknown uuid changes
        // nothing.
        if (opType.Get() == (int)EOpreateType.REMOVE)
        {
            if (PlayerInfomation.Instance.ExpeditionTaskData.taskMap.ContainsKey(taskData.taskUUID))
            {
                PlayerInfomation.Instance.ExpeditionTaskData.taskMap.Remove(taskData.taskUUID);
            }
        }
        else if (opType.Get() == (int)EOpreateType.ADD)
        {
            // ADD and UPDATE both insert or overwrite, so an ADD for an existing uuid replaces it
            // and an UPDATE for a missing uuid creates it.
            if (PlayerInfomation.Instance.ExpeditionTaskData.taskMap.ContainsKey(taskData.taskUUID))
            {
                PlayerInfomation.Instance.ExpeditionTaskData.taskMap[taskData.taskUUID] = taskData;
            }
            else
            {
                PlayerInfomation.Instance.ExpeditionTaskData.taskMap.Add(taskData.taskUUID, taskData);
            }
        }
        else if (opType.Get() == (int)EOpreateType.UPDATE)
        {
            if (PlayerInfomation.Instance.ExpeditionTaskData.taskMap.ContainsKey(taskData.taskUUID))
            {
                PlayerInfomation.Instance.ExpeditionTaskData.taskMap[taskData.taskUUID] = taskData;
            }
            else
            {
                PlayerInfomation.Instance.ExpeditionTaskData.taskMap.Add(taskData.taskUUID, taskData);
            }
        }

        // The menu is notified for every op type, including ones none of the branches handle,
        // which leave taskMap unchanged.
        MenuObject.Instance.On_UpdateExpeditionTask(opType, taskData);
    }

    public void On_GetExpeditionRewardResult(EServerErrorType result, itemInfoSimple reward)
    {
        LogManager.Log_Error("On_GetExpeditionRewardResult:" + EServerErrorTypeLoc.GetLocalizedString(result) + "reward:" + reward);
        PanelManagerCtrl.HideWait();
        // A zero result hands the reward to the menu; any other code only shows the localized
        // error.
        if (result.Get() == 0)
        {
            MenuObject.Instance.On_GetExpeditionRewardResult(reward);
        }
        else
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }
    }

    public void On_UpdateFriendCardExpeditiondTime(string friendAccount, long expeditionUsedTime)
    {
        LogManager.Log_Debug(string.Format("On_UpdateFriendCardExpeditiondTime  Account:{0} expeditionUsedTime:{1}", friendAccount, expeditionUsedTime));

        // Every friend entry is checked against the account with string equality; for each match
        // that has a LeadCard, its expedition time is updated.
        foreach (KeyValuePair<string, PlayerInfo> kvp in PlayerInfomation.Instance.FriendDict)
        {
            string key = kvp.Key;
            PlayerInfo playerInfo = kvp.Value;
            if (key.Equals(friendAccount))
            {
                if (playerInfo.LeadCard != null)
                {
                    // The long time value from the server is cast to int before it is passed to
                    // UpdateExpeditionTime.
                    playerInfo.UpdateExpeditionTime((int)expeditionUsedTime);
                }
                else
                {
                    LogManager.Log_Debug("On_UpdateFriendCardExpeditiondTime Dont have LeadCard");
                }
            }
        }
    }

    public void On_UpdateExpeditionStarReward(EExpeditionStarRewardType rewardType, mapIntInt starRewardMap)
    {
        LogManager.Log_Error(string.Format("On_UpdateExpeditionStarReward   rewardType:{0}, starRewardMapNum:{1}", rewardType.Get(), starRewardMap.Count));
        if (PlayerInfomation.Instance.ExpeditionTaskData != null)
        {
            // The reward type picks which record the map replaces; types other than DAY and WEEK
            // are ignored.
            if (rewardType.Get() == (int)(EExpeditionStarRewardType.DAY))
            {
                PlayerInfomation.Instance.ExpeditionTaskData.dayStarRec = starRewardMap;
            }
            else if (rewardType.Get() == (int)(EExpeditionStarRewardType.WEEK))
            {
                PlayerInfomation.Instance.ExpeditionTaskData.weekStarRec = starRewardMap;
            }
        }
    }

    public void On_UpdateExpeditionRewardRecord(mapIntInt dayRec, mapIntInt weekRec)
    {
        LogManager.Log_Error(string.Format("On_UpdateExpeditionRewardRecord "));
        if (PlayerInfomation.Instance.ExpeditionTaskData != null)
        {
            // Both day and week records are replaced together, but only when a task snapshot
            // exists.
            PlayerInfomation.Instance.ExpeditionTaskData.dayStarRec = dayRec;
            PlayerInfomation.Instance.ExpeditionTaskData.weekStarRec = weekRec;
        }
    }


    public void On_UpdateExpeditionStarNum(int dayStarNum, int weekStarNum)
    {
        LogManager.Log_Error("On_UpdateExpeditionStarNum dayStarNum:" + dayStarNum + "    weekStarNum:" + weekStarNum);
        if (PlayerInfomation.Instance.ExpeditionTaskData != null)
        {
            // The star counts are stored only when a task snapshot exists, but the menu is
            // refreshed either way.
            PlayerInfomation.Instance.ExpeditionTaskData.dayStarNum = dayStarNum;
            PlayerInfomation.Instance.ExpeditionTaskData.weekStarNum = weekStarNum;
        }

        MenuObject.Instance.On_UpdateExpeditionStarNum();
    }
    #endregion

    #region Mine
    public void On_releaseMineExploreProtectResult(EServerErrorType result, long mineID)
    {
        // The result and mine id are only logged; no state or UI changes.
        LogManager.Log_Debug(string.Format("On_releaseMineExploreProtectResult: MineID:{0} ", mineID.ToString()));
    }

    public void On_updatemineOwnerStatus(EServerErrorType result)
    {
        // The result text is always shown in a popup after the wait indicator closes.
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
    }

    public void On_requestMineHoleStatusResult(long mineID, int isValid)
    {
        LogManager.Log_Debug(string.Format("On_requestMineHoleStatusResult: MineID:{0} isValid{1}", mineID.ToString(), isValid.ToString()));
        PanelManagerCtrl.HideWait();

        // Only isValid equal to 1 reaches the menu; any other value just closes the wait
        // indicator.
        if (isValid == 1)
        {
            MenuObject.Instance.On_RequestMineHoleStatusResult(mineID);
        }
    }

    public void On_updateMineHoleSimpleInfo(mineOperateType operateType, MineHoleSimpleInfo mineinfo)
    {
        LogManager.Log_Debug(string.Format("On_updateMineHoleSimpleInfo MineOperateType:{0}", operateType.GetString()));

        // The first entry with the same mineID is removed before the op type is checked. UPDATE
        // therefore becomes remove plus append, and DEL stays a removal: for a list of mines 7 and
        // 9, an UPDATE for 7 leaves 9, new 7.
        for (int i = 0, l = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < l; i++)
        {
            MineHoleSimpleInfo mine = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];

            if (mine.mineID == mineinfo.mineID)
            {
                PlayerInfomation.Instance.MineinfoSimpleVec.RemoveAt(i);
                break;
            }
        }

        // ADD appends after the removal above, so a duplicate ADD still leaves a single entry for
        // that mine.
        if (operateType.Get() == (int)mineOperateType_SUB.MINEOPERATETYPE_MINEADD)
        {
            PlayerInfomation.Instance.MineinfoSimpleVec.Add(mineinfo);
            MenuObject.Instance.On_UpdateMineHoleSimpleInfo(OperationResponse.Add, mineinfo);
        }
        else if (operateType.Get() == (int)mineOperateType_SUB.MINEOPERATETYPE_MINEDEL)
        {
            // DEL only notifies the menu, because the entry was already removed above.
            MenuObject.Instance.On_UpdateMineHoleSimpleInfo(OperationResponse.Remove, mineinfo);
        }
        else if (operateType.Get() == (int)mineOperateType_SUB.MINEOPERATETYPE_MINEUPDATE)
        {
            PlayerInfomation.Instance.MineinfoSimpleVec.Add(mineinfo);
            MenuObject.Instance.On_UpdateMineHoleSimpleInfo(OperationResponse.Update, mineinfo);
        }
    }

    public void On_updateMineHoleManageInfo(PlayerManageMineHoleInfo ManageMineInfoSimple)
    {
        LogManager.Log_Debug(string.Format("On_updateMineHoleManageInfo"));
        // 管理矿洞需要的该服务器返回的所有信息都保存起来,管理矿洞
        PlayerInfomation.Instance.ManageMineInfoSimple = ManageMineInfoSimple;

        MenuObject.Instance.On_updateMineHoleManageInfo();
    }

    public void On_exploreMineResult(EServerErrorType result, vectorMineHoleSimpleInfo mineIDList)
    {
        LogManager.Log_Debug(string.Format("On_exploreMineResult: {0},Count:{1}", EServerErrorTypeLoc.GetLocalizedString(result),mineIDList.Count));
       
        // Each returned mine's remaining time is logged before the result is checked.
        for (int i = 0; i < mineIDList.Count; i++)
        {
            MineHoleSimpleInfo mineinfo = (MineHoleSimpleInfo)mineIDList[i];
            LogManager.Log_Debug("Mine left Time:" + mineinfo.mineLeftTime);
        }
        PanelManagerCtrl.HideWait();

        // The mine-count limit gets its own localized message instead of the generic server error
        // text.
        if (result.Get() == eServerError.SERVER_MINE_CREATE_MINENUMISUP)
        {
            PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("eMineHole_Limit_Number")), null); 
        }
        else if (result.Get() != 0)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null); 
        }
        else
        {
            MenuObject.Instance.On_exploreMineResult(mineIDList); 
        }
        // Every non-zero result, including the mine-count limit, also triggers On_exploreMineFail
        // after the popup.
        if (result.Get() != 0) MenuObject.Instance.On_exploreMineFail();
    }


    public void On_getMineResourcesResutl(long mineID, int itemID, int count)
    {
        LogManager.Log_Debug(string.Format("On_getMineResourcesResutl,mineID: {0},itemID:{1}, count:{2}", mineID, itemID, count)); 
       
        PanelManagerCtrl.HideWait();
        // The loop stops at the first cached mine with this id; if none matches, no request is
        // sent.
        for (int i = 0, l = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < l; i++)
        {
            MineHoleSimpleInfo mine = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];

            if (mine.mineID == mineID)
            {
                // The abort request's flag is true when the cached owner nickname equals the local
                // player's NickName, and false otherwise.
                if (mine.mineOwnerNick.Equals(PlayerInfomation.Instance.NickName))
                {
                    CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(mineID, true));
                }
                else
                {
                    CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(mineID, false));
                }
                break;
            }
        }

        // The mine is removed from the cached info afterwards, whether or not a matching entry was
        // found above.
        PlayerInfoDataTool.RemoveMineInfo(mineID);
    }
    #endregion
}
}
