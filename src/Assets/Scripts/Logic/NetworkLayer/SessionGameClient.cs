/*
 * Handles the server-to-client callbacks of the game protocol for one session, in a partial class
 * that implements ProtocolGame_ICallbackReceiver. Most reply handlers clear the waiting indicator
 * through PanelManagerCtrl, test the EServerErrorType against SE_OK or a numeric code, and then
 * either notify MenuObject.Instance or show a localized error popup. Player state is written into
 * the PlayerInfomation.Instance singleton before the matching MenuObject refresh call, so the UI
 * reads the new values. Login runs in order: On_RequestTokenResult sends UserLogin, On_UserLoginOK
 * records the account, and On_UpdateAccountDetailsInfo fills the profile and sends a batch of
 * follow-up requests. Several handlers read values from TempData.GlobalDatas under fixed keys and
 * expect those keys to be filled when the reply arrives; many other handlers only log or do
 * nothing.
 */
using System;
using ClientCSharp;

namespace ClientCSharp.Logic
{
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        /// <summary>
        /// Static, so it is shared by every SessionGameClient instance; it starts as null, and
        /// On_UserNeedRecoverFightResult runs it only when a caller has assigned it and the server
        /// reports true.
        /// </summary>
        public static reconnectSucessDelegate RecoverFightCall = null;
        /// <summary>
        /// Joins the three guid parts with hyphens in worldID-gameID-serialID order; for example,
        /// worldID 1, gameID 2 and serialID 345 give "1-2-345".
        /// </summary>
        public string ConvertGuidToString(ItemGuid guid)
        {
            // Convert.ToString on the numeric fields uses plain decimal digits, so the parts carry
            // no separators or padding.
            string tempStr = Convert.ToString(guid.worldID) + "-" + Convert.ToString(guid.gameID) + "-" + Convert.ToString(guid.serialID);
            return tempStr;
        }
        /// <summary>
        /// Treats data as a count of seconds since 1970-01-01 and returns it as local time,
        /// formatted with the current culture's default DateTime.ToString.
        /// </summary>
        public string ConvertTimeToString(long data)
        {
            DateTime TempTime = DateTime.MinValue;

            // The epoch is converted to local time first and the seconds are added afterwards; for
            // example, data 3600 gives the local time of 1970-01-01 01:00 UTC.
            TempTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(data);
            return TempTime.ToString();
        }
        //////////////////////////////////////////////////////////////////////////
        // shop
        public void On_BuyItemResult(EServerErrorType reason)
        {
            // Logs the raw error name before any UI work, so the log entry is written on both
            // outcomes.
            LogManager.Log_Debug(string.Format("On_BuyItemResult {0}",reason.GetString()));
            // Clears the waiting indicator before branching, so it is gone whether the purchase
            // succeeded or failed.
            PanelManagerCtrl.HideWait();
            // On success the menu is told before the success sound plays; any other code plays the
            // failure sound and shows the localized reason.
            if (reason.Get() == EServerErrorTypeDef.SE_OK)
            {
                MenuObject.Instance.On_BuyItemOK();
                SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
            }
            else
            {
                SoundManager.Instance.uiSounds.Play("MW-SFX-UI-Failure", SoundManager.Instance.gameObject);
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }
        /// <summary>
        /// Shows only the localized reason; unlike the purchase handler, it makes no HideWait call.
        /// </summary>
        public void On_SwapItemFailed(EServerErrorType reason)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
        }
        //////////////////////////////////////////////////////////////////////////
        // skill
        public void On_SkillCooldownNotiry(byte bagID, uint slot, int skillID)
        {
            // Only logs the skill id; bagID and slot are not used.
            LogManager.Log_Debug(string.Format("On_SkillCooldownNotiry {0}", skillID));
        }
        public void On_SpeedUpSkillCooldownResult(EServerErrorType result, byte srcbagID, uint srcslot, int skillID, ESkillSpeedUpType speedUpType, long cooldownTime)
        {
            // Logs the result name before the wait indicator is cleared.
            LogManager.Log_Debug(string.Format("On_SpeedUpSkillCooldownResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            // Any nonzero code counts as a failure here, and the early return leaves the success
            // path with no further work beyond the HideWait call above.
            if (result.Get() != 0)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
                return;
            }
        }
        /// <summary>
        /// Empty body; it exists to satisfy the callback interface, and the same applies to the
        /// other empty handlers below.
        /// </summary>
        public void On_UpdateSkillTrainNum(int num)
        {
        }
        public void On_UpdateSkillCooldownNum(int num)
        {
            LogManager.Log_Debug(string.Format("On_UpdateSkillCooldownNum {0}", num));
        }
        public void On_UpdateCardSetCollectInfoMap(CardSetCollectInfoMap cardsetInfos)
        {
            // Only logs the number of entries in the map; the card set data itself is not stored
            // here.
            LogManager.Log_Debug(string.Format("On_UpdateCardSetCollectInfoMap {0}", cardsetInfos.Count));
        }
        public void On_UpdateCardSetCollectInfo(SCardSetCollectInfo cardsetInfo)
        {
            LogManager.Log_Debug(string.Format("On_UpdateCardSetCollectInfo {0}", cardsetInfo.ID));
        }
        public void On_UpdateCardCollectInfoMap(CardCollectInfoMap cardInfos)
        {
            // Logs the entry count only, just as the card set map handler does.
            LogManager.Log_Debug(string.Format("On_UpdateCardCollectInfoMap {0}", cardInfos.Count));
        }
        public void On_UpdateCardCollectInfo(SCardCollectInfo cardInfo)
        {
            LogManager.Log_Debug(string.Format("On_UpdateCardCollectInfo {0}", cardInfo.ID));
        }
        /// <summary>
        /// The popup is shown for every reason code, success included, and the ID argument is not
        /// used.
        /// </summary>
        public void On_GetCardSetRewardResult(int ID, EServerErrorType reason)
        {
            // Clears the wait indicator before the popup so that the popup is not left behind a
            // spinner.
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
        }
        public void On_UseItemResult(int ItemID, EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_UseItemResult {0}", reason.GetString()));
            // Both branches show the localized reason; HideWait is called only on the non-OK
            // branch, so on success the wait indicator is left as it is.
            if (reason.Get() == EServerErrorTypeDef.SE_OK)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
                PanelManagerCtrl.HideWait();
            }

        }
        public void On_UpdateBossRevengeScore(uint bossRevengeScore)
        {
        }
        public void On_SetPlayerTutorialResult(uint tutorial)
        {
            // Writes to the console only; the tutorial value is not stored.
            Console.WriteLine("On_SetPlayerTutorialResult");
        }
        public void On_UpdateElementPowerInfo(SElementPowerInfo elementPower)
        {
        }
        public void On_UpdateSmallGameTicket(uint ticket)
        {
            // The ticket count is written to the console and is not kept anywhere.
            Console.WriteLine("On_UpdateSmallGameTicket ticket : {0}",ticket);
        }
        public void On_UpdatePvpContinueWin(int pvpcontinuewin, long pvpcontinueTime)
        {
        }
        public void On_UpdateTournamentScore(int tournamentscore)
        {
        }
        public void On_UpdateEventPoint(int eventPoint)
        {
        }
        public void On_UpdateEventMapID(int eventMapID)
        {
        }
        /// <summary>
        /// Clears the wait indicator first, then routes one specific error code to its own menu
        /// handler.
        /// </summary>
        public void On_CreateMissionGameFailed(EServerErrorType errType)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug(string.Format("On_JoinRoomFailed, reason:{0}", errType.GetString()));
            // Code 195 goes to On_PVEMaxCountShowPopUp rather than to the generic localized popup;
            // every other code shows the localized reason.
            if (errType.Get() == 195)
            {
                MenuObject.Instance.On_PVEMaxCountShowPopUp();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errType), null);
            }
        }
        /// <summary>
        /// A nonzero code shows the reason; zero ends the match through the menu.
        /// </summary>
        public void On_LeaveGameResult(EServerErrorType errType)
        {
            LogManager.Log_Debug(string.Format("On_LeaveGameResult, reason:{0}", errType.GetString()));
            PanelManagerCtrl.HideWait();
            if (errType.Get() != 0)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errType), null);
            }
            else
            {
                // On success the menu gets On_MatchEnd with the fixed arguments 1, 0, 0, 0 and
                // null.
                MenuObject.Instance.On_MatchEnd(1, 0, 0 ,0,null);
            }
        }
        public void On_CreateSmallGameOK(vectorInt cardList, int ticketID, ESmallGameType gametype)
        {
        }
        public void On_CreateSmallGameFailed(EServerErrorType reason)
        {
        }
        public void On_StartCombatFailed(EServerErrorType reason)
        {
        }
        public void On_OnCombatStart(int mapID)
        {// 不需要写弹出的信息，因为在创建战斗的时候以及有了，所以不需要继续调用弹出窗口的代码了
            // Only writes the map id to the console.
            Console.WriteLine("On_OnCombatStart, mapID:{0}",mapID);
        }

        /// <summary>
        /// This overload and the one below differ only in their parameters; the protocol calls
        /// whichever one matches the reply it decoded.
        /// </summary>
        public void On_CreateSmallGameResult(EServerErrorType reason)
        {
            Console.WriteLine("On_CreateSmallGameResult, reason:{0}", reason.GetString());
        }
        /// <summary>
        /// The card list and game type are received but not used.
        /// </summary>
        public void On_CreateSmallGameResult(EServerErrorType reason, vectorInt cardList, ESmallGameType gametype)
        {
        }
        public void On_StartSmallGameResult(EServerErrorType reason)
        {
            // Console output only; no UI is updated for this result.
            Console.WriteLine("On_StartSmallGameResult, reason:{0}", reason.GetString());
        }
        public void On_FlipCardResult(byte endFlag, byte rewardID, int resultID, EFlipCardResult result)//UI相关戳牌结果
        {
            Console.WriteLine("On_FlipCardResult");
        }
        public void On_EndSmallGame(int endFlag, int rewardID)//小游戏节束 UI相关
        {
            Console.WriteLine("On_EndSmallGame");
        }
        /// <summary>
        /// A second overload of On_FlipCardResult with a card index; its body is empty, unlike the
        /// byte-based overload above.
        /// </summary>
        public void On_FlipCardResult(ushort CardIndex, int resultID, EFlipCardResult resultFlag)
        {
        }
        public void On_QuitSmallGameResult(EServerErrorType reason)
        {
            Console.WriteLine("On_QuitSmallGameResult, reason:{0}", reason.GetString());
        }
        public void On_ExchangeSuperRareCardResult(EServerErrorType result, int cardID)
        {
        }
        /// <summary>
        /// Turns an incoming chat line into a ChatMessage and passes it both to the saved history
        /// and to the menu.
        /// </summary>
        public void On_ChatResponse(EChatType chatType, SChatSenderInfo senderInfo, string chatMsg)
        {
            LogManager.Log_Debug(string.Format("On_ChatResponse {0} {1}", chatType.Get(),chatMsg));
            // A single ChatMessage instance is built and shared by the history list and the menu
            // call.
            ChatMessage msg = new ChatMessage(chatType, senderInfo, chatMsg);
           // The message is appended to SavedChatInfo before the menu is notified, so the history
           // already holds it when On_ChatResponse runs.
           PlayerInfomation.Instance.SavedChatInfo.Add(msg);
            MenuObject.Instance.On_ChatResponse(msg);
        }
        public void On_ChatFailed(EServerErrorType reason)
        {
            // Shows the reason with no HideWait call.
            PanelManagerCtrl.ShowPopup( EServerErrorTypeLoc.GetLocalizedString(reason), null);
        }
        public void On_UpdateUserFirstFlag(uint firstflag)
        {
        }
        public void On_WakeCardResult(EServerErrorType reason)
        {
            
            // Only logs the result to the console.
            Console.WriteLine("On_WakeCardResult, reason:{0}", reason.GetString());
        }
        public void On_updatePopularity(int popularity)
        {
        }
        public void On_SpeedUpCardPvPCooldownResult(EServerErrorType result)
        {
        }

        //////////////////////////////////////////////////////////////////////////
        //friend
        public void On_IncreaseFriendMaxNumResult(int num, EServerErrorType result)
        {
        }
        //////////////////////////////////////////////////////////////////////////////
        //mail
        public void On_GetMailKarmaResult(long mailID, EServerErrorType result)
        {
        }
        public void On_GetMailCrystalResult(long mailID, EServerErrorType result)
        {
        }
        /////////////////////////////////////////////////////////////////////////////////////
        //rank
        public void On_RequestEventRankResult(int rank)
        {
        }
        public void On_RequestBossRankResult(long bossDBID, int rank)
        {
        }
        public void On_RequestWorldBossRankResult(long bossDBID, int rank)
        {
        }

        //////////////////////////////////////////////////////////////////////////
        // boss battle
        public void On_GetBossListResult(SBossInfo curBoss, SBossInfo nextBoss)
        { //　如果伊斯 的话，leftHp 是0.那么 就显示下一个boss
            // Logs both bosses' ids and remaining HP before choosing which one to show.
            LogManager.Log_Debug(string.Format("On_GetBossListResult ID:{0} LeftHP:{1} NextBossID:{2} NextBossLeftHp:{3}", curBoss.bossID, curBoss.leftHP,nextBoss.bossID,nextBoss.leftHP));

            // A leftHP of zero or below, negative values included, counts as defeated; for
            // example, curBoss with leftHP 0 and nextBoss with id 7 sends boss 7 to the menu.
            if (curBoss.leftHP <= 0)
            {
                // Only the local parameter is reassigned; the menu receives the chosen SBossInfo
                // either way.
                curBoss = nextBoss;
            }
            MenuObject.Instance.On_GetWorldBoss(curBoss);
        }
        public void On_NewBossNotify(SBossInfo bossInfo)
        {
            // Logged at error level as bossID_startTime; the notification does nothing else.
            LogManager.Log_Error("On_NewBossNotify:" + bossInfo.bossID+"_"+bossInfo.startTime);
        }
     
        public void On_BossOverNotify(long bossDBID)
        {
        }
        public void On_CreateFriendBossResult(EServerErrorType result)
        {
        }
        public void On_CreateBossRevengeResult(EServerErrorType result)
        {
        }
        public void On_UpdateBossEnergy(int bossEnergy, uint bossEnergyTime)
        {
        }
        public void On_UpdateBossAttackHP(long bossDBID, long hp)
        {
        }
        /// <summary>
        /// Starts a boss battle on success, routes one code to the gold prompt, and shows the
        /// reason for any other code.
        /// </summary>
        public void On_KillBossResult(long bossDBID, EServerErrorType result, EBossAttackType bossAttackType)
        {
            // The log text uses the localized message rather than the raw code name.
            LogManager.Log_Debug("On_KillBossResult" +EServerErrorTypeLoc.GetLocalizedString(result)+" "+bossDBID);
            PanelManagerCtrl.HideWait();
            // The game type and map id are written before LoadScene, so the battle scene reads the
            // boss settings when it loads.
            if (result.Get() == EServerErrorTypeDef.SE_OK)
            {
                // The enum is cast to int because GameType is stored as an int.
                PlayerInfomation.Instance.GameType = (int)Logic.GameTypeDef.GAMETYPE_BOSS;
                PlayerInfomation.Instance.MapID = 0;   // not a map: BossEnd_Dlg returns home for MapID 0
                // The scene is loaded by name, so the string must match a scene known to
                // UIManager.
                UIManager.LoadScene("Menu_Battle");

            }else if ( result.Get() ==  37)
            {
                // Code 37 goes to On_NoEnoughGold instead of the generic popup.
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
        public void On_RequestBossLeaderboardOK(ELeaderboardType leaderboardType, long bossDBID, vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP)
        {
            // Only a fixed log line is written; the leaderboard contents are not logged.
            LogManager.Log_Debug("On_RequestBossLeaderboardOK");
            // bossDBID is dropped; the menu receives only the leaderboard type, entries, rank and
            // attack HP.
            MenuObject.Instance.On_GetBossLeaderboard(leaderboardType, leadboard, rank, bossAttackHP);
        }
        public void On_RequestBossLeaderboardFailed(ELeaderboardType leaderboardType, long bossDBID, EServerErrorType result)
        {
            // Failure shows the reason without clearing the wait indicator.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }

        public void On_RequestWorldBossLeaderboardOK(ELeaderboardType leaderboardType, long bossDBID, vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP)
        {
            LogManager.Log_Debug("On_RequestWorldBossLeaderboardOK");
            // Uses the same menu entry point as the regular boss leaderboard, so both kinds are
            // told apart only by leaderboardType.
            MenuObject.Instance.On_GetBossLeaderboard(leaderboardType, leadboard, rank, bossAttackHP);
        }
        public void On_RequestWorldBossLeaderboardFailed(ELeaderboardType leaderboardType, long bossDBID, EServerErrorType result)
        {
            // Shows the reason only; bossDBID and the leaderboard type are not used.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }
        
        ///////////////////////////////////////////////////////////////////////////
        // day reward
        public void On_RequestDayRewardOK(SDayReward rewardSerial, SDayReward rewardAccumulate, int collecD, vectorInt itemVec)
        {
        }
        public void On_RequestDayRewardFailed(EServerErrorType reason)
        {
        }
        public void On_TakeAllDayRewarItemAck(EServerErrorType reason)
        {
        }
        public void On_dayRewardRandomItemOK(mapIntInt itemResultMap)
        {
        }
        public void On_GetDayRewardResult(EServerErrorType reason)
        {
        }
        public void On_SelectDayRewardNTF(int DayRewardNum)
        {
        }

        //////////////////////////////////////////////////////////////////////////
        //extra battlefield
        public void On_RevengePvPOpponentResult(EServerErrorType reason)
        {
        }

		/// <summary>
		/// Parameterless delegate type with no return value, used as the type of RecoverFightCall.
		/// </summary>
		public delegate void reconnectSucessDelegate();
        /// <summary>
        /// errType is ignored; the recovery callback depends only on the flag and on whether a
        /// callback is assigned.
        /// </summary>
        public void On_UserNeedRecoverFightResult(bool flag, EServerErrorType errType)
        {
            // The null check keeps the call from throwing when no recovery handler has been set.
            if (flag && RecoverFightCall != null)
                RecoverFightCall();
        }
        public void On_UserNotifyInBattle(bool flag)
        {
        }
        public void On_Pong()
        {
            // Forwards the heartbeat reply to CS_Main so it can track connection liveness.
            CS_Main.Instance.OnPong();
        }
        public void On_ExtendResult(EServerErrorType result, EExtendType extendtype)
        {
        }
        public void On_SendExtendInfoList(mapExtendInfos extendinfolist)
        {
            
        }
        public void On_SendExtendInfo(SExtendInfo extendinfo)
        {
        }
        public void On_RequestEventLeaderboardOK(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard, long leadboardTime, int leadboardNum)
        {
        }
        public void On_RequestEventLeaderboardFailed(ELeaderboardType leaderboardType, EServerErrorType result)
        {
        }

        public void On_UpdateCurrentEvent(SEventData eventData, vectorEventPointReward rewardVec, bool isValid)
        {
        }

        public void On_UpdateCurrentBossEvent(SEventData eventData, bool isValid)
        {
        }
        //////////////////////////////////////////////////////////////////////////
        // user
        public void On_UpdateFriendNickname(string friendAccount, string nickname)
        {
        }
        public void On_SendMissionControlMap(mapMissionControl missionControlMap)
        {
        }
        public void On_UpdateMissionControl(SMissionControlInfo missionControl, bool isOver)
        {
        }
        public void On_SendPlayerMissionInfo(mapMissionTrack missionMap)
        {
        }
        public void On_UpdateMissionInfo(SMissionTrackInfo missionTrackInfo)
        {
        }
        public void On_UpdateMissionLeftNum(long missionDBID, int leftNum)
        {
        }

        public void On_AcceptMissionResult(long missionDBID, EServerErrorType result)
        {
        }
        
        public void On_CommitMissionResult(long missionDBID, EServerErrorType result)
        {
        }
        
        public void On_CancelMissionResult(long missionDBID, EServerErrorType result)
        {
        }
        public void On_InviteFriendCodeResult(EServerErrorType result)
        {
        }
        public void On_ProcessPlaynomicsResult(SPlaynomics playernomicsData, EServerErrorType result)
        {
        }
        public void On_SendPlayerPlaynomicsData(SPlayerPlaynomics playnomicsData)
        {
        }

        public void On_UpdateAccountFriendCodeInfo(uint usedfriendcodecount, uint coderewardlvl)
        {
        }

        public void On_UpdateBossRandNum(int bossRandNum)
        {
        }

        //VIP

        public void On_RequestVIPShopResult(vectorInt viplist, ulong state, int refreshGold, int unlock, ulong freshTime)
        {
        }


        public void On_BuyVIPShopItemResult(EServerErrorType reason)
        {
        }

        public void On_UnlockVIPShopResult(EServerErrorType reason, int ID)
        {
        }

        public void On_RefreshVIPShopResult(EServerErrorType reason, vectorInt shoplist, ulong state, int refreshGold, int unlock, ulong freshTime)
        {
        }

        public void On_UpdateTodayHot(int DAY, vectorInt itemVec)
        {
        }

        public void On_UnlockPvpShopResult(EServerErrorType reason, int ID)
        {
        }

        public void On_ServerSystemTimeNotify(long curTime)
        {
            // Hands the server's current time to SyncTime so it can align the client clock.
            SyncTime.Sync(curTime);
        }

        public void On_UpdateUserEnergy(uint energy, uint maxenergy, ulong lastupdateEnergy)
        {
            // Logs all three raw values before they are cast and stored.
            LogManager.Log_Debug(string.Format("On_UpdateUserEnergy {0} {1} {2}",energy,maxenergy,lastupdateEnergy));
            // The old energy is copied into PreEnergy before being overwritten, so UI code can
            // compare the old value with the new one.
            PlayerInfomation.Instance.PreEnergy = PlayerInfomation.Instance.Energy;
            // The uint values are cast to int; in an unchecked context, values above int.MaxValue
            // would wrap to negative numbers.
            PlayerInfomation.Instance.Energy = (int)energy;
            PlayerInfomation.Instance.EnergyMax = (int)maxenergy;
            // The update time is stored as a long cast of the unsigned value.
            PlayerInfomation.Instance.EnergyUpdateTime = (long)lastupdateEnergy;
            //刷新UI
            MenuObject.Instance.On_EnergyUpdate();
        }
        public void On_UpdateMoneyInfo(SMoneyInfo money)
        {
            // Logs coin and gold before the casts below.
            LogManager.Log_Debug(string.Format("On_UpdateMoneyInfo {0} {1}",money.coin,money.gold));
            // Both balances are narrowed to int for PlayerInfomation, under the same wrap rule as
            // the energy values.
            PlayerInfomation.Instance.Coin = (int)money.coin;
            PlayerInfomation.Instance.Gold = (int)money.gold;
            //刷新UI 只刷新 需要的Icon
            MenuObject.Instance.On_MoneyUpdate();
            // The money refresh runs first, then the icon reset, so icons are rebuilt from the new
            // balances.
            MenuObject.Instance.On_ResetIcon();
        }
        public void On_UpdateExp(uint level, uint exp, uint nextexp)
        {
            // Logs the incoming exp values, then the stored previous and current levels, before
            // anything is overwritten.
            LogManager.Log_Debug(string.Format("On_UpdateExp exp:{0} nextexp:{1}",exp,nextexp));
            LogManager.Log_Debug("Pre:" + PlayerInfomation.Instance.PrevLevel + "PlayerInfomation.Instance.Level:" + PlayerInfomation.Instance.Level);
            // The current level is captured before it is overwritten; both PrevLevel and the
            // level-up test below rely on that old value.
            int oldlevel = PlayerInfomation.Instance.Level;
            PlayerInfomation.Instance.PrevLevel = oldlevel;
            // Level, EXP and NeedExp are all set before On_ExpUpdate, so the experience UI reads a
            // consistent set.
            PlayerInfomation.Instance.Level = (int)level;
            PlayerInfomation.Instance.EXP = (int)exp;
            PlayerInfomation.Instance.NeedExp =(int)nextexp;

            //经验刷新。刷新GUI界面
            MenuObject.Instance.On_ExpUpdate();
            
            // Strictly greater only; for example, an old level of 9 and a new one of 10 trigger
            // level-up, while an equal or lower level skips this block.
            if (PlayerInfomation.Instance.Level > oldlevel)
            {
                LogManager.Log_Debug("Level Up");
                // The level-up notice goes out before the unlock list is updated.
                MenuObject.Instance.On_LevelUp();
                // Only levels that are keys in UnlockData are added to UnlockInfo; levels skipped
                // in one update, such as going from 9 to 11, are not checked for 10.
                if ( DataManager.Instance.UnlockData.ContainsKey(PlayerInfomation.Instance.Level))
                {
                    PlayerInfomation.Instance.UnlockInfo.Add(PlayerInfomation.Instance.Level);
                }
                // The icon reset runs after the unlock entry is added, so new unlock icons can
                // appear.
                MenuObject.Instance.On_ResetIcon();
            }
        }
        public void On_NotifySellSoul(int gold, int level)
        {
            // Keeps the offered level and gold in the shared TempData store for later code to
            // read; it shows no UI.
            TempData.GlobalDatas.AddData("SoulSellLv", level);
            TempData.GlobalDatas.AddData("SoulSellGold", gold);
        }
        public void On_SellSoulResult(EServerErrorType result)
        {
            // The wait indicator is cleared and the localized result shown for every outcome.
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            // On_SoulSellOk is called only for code 0, after the popup has been shown.
            if (result.Get() == 0)
            { 
                MenuObject.Instance.On_SoulSellOk();
            }
        }

        public void On_SetPortraitResult(int portrait, EServerErrorType result)
        {
            // Logs the requested portrait id before checking the result.
            LogManager.Log_Debug("On_SetPortraitResult" + portrait);
            PanelManagerCtrl.HideWait();
            // The portrait id is stored only on success, so a failed change leaves the previous
            // PortraitId in place.
            if (result.Get() == EServerErrorTypeDef.SE_OK)
            {
                // The id is set before On_SetPortraitOK so the menu shows the new portrait.
                PlayerInfomation.Instance.PortraitId = portrait;
                MenuObject.Instance.On_SetPortraitOK();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        public void On_RequestTokenResult(EServerErrorType error, string accesstoken)
        {
            // The result is written both to the console and to the debug log.
            Console.WriteLine("On_RequestTokenResult, reason:{0}", error.GetString());
            LogManager.Log_Debug(string.Format("On_RequestTokenResult, reason:{0}", error.GetString()));
            if (error.Get() == EServerErrorTypeDef.SE_OK)
            {
                // The platform flag is 0 when running on iPhone and 1 on every other runtime
                // platform.
                int temPlatform = 0;
                if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.IPhonePlayer)
                {
                    temPlatform = 1;
                }
                // The token is stored before UserLogin is sent, so later code can reuse it.
                PlayerInfomation.Instance.LoginToken = accesstoken;
                // IsLoggedIn is sent as it stands at this point; only On_UserLoginOK sets it to
                // true, so it tells the server whether this client had logged in before.
                CS_Main.Instance.g_commModule.SendMessage(ProtocolGame_SendRequest.UserLogin(PlayerInfomation.Instance.UserName, PlayerInfomation.Instance.UserType, accesstoken, temPlatform, PlayerInfomation.Instance.IsLoggedIn));
            }
            else
            {
                //用户验证失败就交予用户自己处理
                PanelManagerCtrl.HideWait();
                // A token failure ends the login attempt here; no UserLogin request is sent.
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(error), null);
            }
        }
        public void On_UserLoginOK(bool reconnected, SAccountInfo accountInfo)
        {
            // Logs the account id and the reconnected flag to both outputs.
            Console.WriteLine("On_UserLoginOK, accountInfo:{0},reconnected{1}",accountInfo.ID,reconnected.ToString());
            LogManager.Log_Debug(string.Format("On_UserLoginOK, accountInfo:{0},reconnected{1}", accountInfo.ID, reconnected.ToString()));

            // The account id, server-side account name and logged-in flag are set before the
            // reconnect check below.
            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.CharacterID = accountInfo.ID;
            PlayerInfomation.Instance.UserNameServer = accountInfo.account;
            PlayerInfomation.Instance.IsLoggedIn = true;
            // A login that is not a reconnect, while MainGameUnity.instance exists, makes the
            // client send UserLogout, shut down the comm module and tell the menu to log out.
            if (!reconnected && MainGameUnity.instance != null)
            {
                // Logout is sent before Shutdown so the message goes out while the connection is
                // still open.
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.UserLogout());
                CS_Main.Instance.g_commModule.Shutdown();
                MenuObject.Instance.On_LogOutGame();
            }
        }
        public void On_UserLoginFailed(EServerErrorType error, long bantime)
        {
            // Logs the localized text to the console and the raw code with bantime to the debug
            // log.
            Console.WriteLine("On_UserLoginFailed, error:{0}", EServerErrorTypeLoc.GetLocalizedString(error));
            LogManager.Log_Debug("On_UserLoginFailed " + error.GetString() +" "+ bantime);
            // Code 10 opens FirstLogin_Panel with a fade and keeps the connection open.
            if (error.Get() == 10)
            {
                //账号服务器里不存在，这个只能是新注册的了,
                PanelManagerCtrl.HideWait();
                // This branch makes no Shutdown call, so the session stays available for the
                // account creation that follows.
                PanelManagerCtrl.BringIn("FirstLogin_Panel", SwitchType.Fade);
            }
            else
            {
                PanelManagerCtrl.HideWait();
                // Any other code shows the reason, closes the connection and reports the failure
                // text to the menu.
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(error), null);
                CS_Main.Instance.g_commModule.Shutdown();//这里不做Shutdown的话，会导致UpdatDatgram猛刷问题
                // The status text comes from the localization key tLoginFail.
                MenuObject.Instance.On_UserLoginStatus(StringLoc.Loc("tLoginFail"));
            }
        }
        public void On_UserCreateAccountResult(EServerErrorType result)
        {
            // The result is logged, and the wait indicator cleared, before either check below.
            Console.WriteLine("On_UserCreateAccountResult , error:{0}", result.GetString());
            LogManager.Log_Debug(string.Format("On_UserCreateAccountResult, {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            // Every non-OK result shows its localized reason.
            if (result.Get() != EServerErrorTypeDef.SE_OK)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }

            // Separate from the popup check, so codes 52 and 53 both show the popup and reopen
            // FirstLogin_Panel.
            if (result.Get() == 53 || result.Get() == 52)
            {
                PanelManagerCtrl.BringIn("FirstLogin_Panel", SwitchType.Fade);
            }

        }

        public void On_RenameNicknameOK(string nickname)
        {
        }
        public void On_RenameNicknameFailed(EServerErrorType errorType)
        {
        }
        public void On_UpdateAccountDetailsInfo(SAccountDetailInfo detailsinfo)
        {//在登录之后服务器发送的一系列相关登录数据                
            // Copies the profile from the server into PlayerInfomation before any follow-up
            // request is sent.
            PlayerInfomation.Instance.NickName = detailsinfo.nickname;
            PlayerInfomation.Instance.Level = (int)detailsinfo.level;
            PlayerInfomation.Instance.EXP = (int)detailsinfo.exp;
            PlayerInfomation.Instance.NeedExp = (int)detailsinfo.nextexp;
            PlayerInfomation.Instance.Energy = (int)detailsinfo.energy;
            // The update time is narrowed with an int cast before it is stored.
            PlayerInfomation.Instance.EnergyUpdateTime =(int)detailsinfo.lastupdateEnergy;
            PlayerInfomation.Instance.MissionState = detailsinfo.mission;
            PlayerInfomation.Instance.MissionStateHard = detailsinfo.hardMission;
            PlayerInfomation.Instance.MissionStatenigHtmare = detailsinfo.nightmareMission;
            // Called between the mission fields and the skill fields; its body is empty.
            UpdateNewPlayer();
          

            // Copies the skill point count directly before its recovery time is computed.
            PlayerInfomation.Instance.SkillPoint = detailsinfo.skillPoint;
            // The int cast applies only to lastUpdateSkillPoint, and then SkillRevertTime is
            // added; for example, 1000 plus a revert time of 300 stores 1300.
            PlayerInfomation.Instance.SkillPointUpdateTime = (int)detailsinfo.lastUpdateSkillPoint +GameEnum.SkillRevertTime;//需要加上之前恢复所需的时间
            PlayerInfomation.Instance.TutorialState = (int)detailsinfo.tutorial;
            // Soul, PvP, boss and currency fields are copied one for one with no conversion.
            PlayerInfomation.Instance.Soul = detailsinfo.soul;
            PlayerInfomation.Instance.pvpLeftNum = detailsinfo.pvpLeftNum;
            PlayerInfomation.Instance.PvpNextTime = detailsinfo.pvpNextTime;
            PlayerInfomation.Instance.PVPRank = detailsinfo.pvpRank;
            PlayerInfomation.Instance.pvpMoney = detailsinfo.pvpMoney;
            PlayerInfomation.Instance.LostIslandMoney = detailsinfo.honor;
            PlayerInfomation.Instance.BossLeftNum = detailsinfo.bossLeftNum;
            PlayerInfomation.Instance.BossMoney = detailsinfo.energyStone;
            PlayerInfomation.Instance.isFirstCharged = detailsinfo.isFirstCharged;
            PlayerInfomation.Instance.isGotten = detailsinfo.isGotten;
            PlayerInfomation.Instance.Friendreferrer = detailsinfo.friendreferrer;
            PlayerInfomation.Instance.RecvHopeNum = detailsinfo.getEnergyNum;
            PlayerInfomation.Instance.PortraitId = detailsinfo.portrait;
            // With the profile stored, the client requests the remaining login data in one batch;
            // each reply arrives through its own callback handler.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestMapStarInfo());

            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestDayOnlineRewardInfo());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetRelationData());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestMapInfoData());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetPveMapCountInfo());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.MissionListReq());
            
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestLevelupRewardList());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestDailyRewardList());

            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetPlayerMail());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyAllMineData());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyInviteInfo());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyAssistantMineInfo());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestPVEActivity());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetGuildBoss());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetGuildExpeditionReq());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDailyStatus_request());

            // Runs after NickName was set above, so the freshly received nickname is the one saved
            // locally.
            LocalSaveInfoTool.SaveNickNameInLocal();
            // The menu is told about the login last, after the state is filled and every request
            // is queued.
            MenuObject.Instance.On_UserLoginOK();

        }

        /// <summary>
        /// Empty; calling it has no effect.
        /// </summary>
        private void UpdateNewPlayer()
        { 

        }
        /// <summary>
        /// Rebuilds decks 1 to 4 from the server's card array map and then updates the default
        /// deck.
        /// </summary>
        public void On_SendCardArrayInfo(SCardArry carArrayInfo)
        {
            // Logs the arrival time in UTC.
            LogManager.Log_Debug("On_SendCardArrayInfo Log_Error:" + DateTime.UtcNow);
            // The loop always runs four times, for bag ids 1 to 4.
            for (int i = 0; i < 4; ++i)
            {
                int DstbagID = i + 1;
                // Each deck is replaced with a fresh DeckInfo, so a bag id missing from carArray
                // ends up as an empty deck; for example, if the map holds only key 2, decks 1, 3
                // and 4 are empty.
                PlayerInfomation.Instance.DeckData[DstbagID] = new DeckInfo();
                PlayerInfomation.Instance.DeckData[DstbagID].ID = DstbagID;
                if (carArrayInfo.carArray.ContainsKey((uint)DstbagID))
                {
                    CardArrayCardInfoMap tempMap = carArrayInfo.carArray[(uint)DstbagID];
                    // The same DeckInfo object created above, looked up again by i + 1.
                    DeckInfo tempInfo = PlayerInfomation.Instance.DeckData[i + 1];
                    foreach (var j in tempMap)
                    {
                        // Each map entry's key becomes the int slot passed to UpdateCardInfo.
                        tempInfo.UpdateCardInfo((int)j.Key, j.Value);
                    }
                }
            }
             // DefDeck is not replaced, only given its ID, so it keeps whatever it held before
             // apart from the slots updated below.
             PlayerInfomation.Instance.DefDeck.ID = GameEnum.DefTeamID;
            //デフォルトカード
            if (carArrayInfo.carArray.ContainsKey((uint)GameEnum.DefTeamID))
            {
                CardArrayCardInfoMap tempMap = carArrayInfo.carArray[(uint)GameEnum.DefTeamID];
                foreach (var j in tempMap)
                {
                    // Only slots present in the server map are written to the default deck.
                    PlayerInfomation.Instance.DefDeck.UpdateCardInfo((int)j.Key,j.Value);
                }
            }
            // The menu is notified once, after every deck has been updated.
            MenuObject.Instance.On_SendCardArrayInfo();
        }

        public void On_linktoCardArrayResult(EServerErrorType reason)
        {

            PanelManagerCtrl.HideWait();
            // Reads the target bag id from TempData; this key must hold a value when the reply
            // arrives.
            int DstbagID = TempData.GlobalDatas.GetData<int>("linktoCardArray_DstbagID");
            LogManager.Log_Debug("On_linktoCardArrayResult " + reason.GetString()+"DstBagID:"+DstbagID);
            // Code 0 passes the bag id to the menu; code 311 requests all mine data again instead
            // of showing a popup.
            if (reason.Get() == 0)
            {
                MenuObject.Instance.On_linktoCardArray(DstbagID);
            }
            else if ( reason.Get() == 311)
            {
                // For 311 the client only sends SendAllMineData; no popup is shown and the menu is
                // not told.
                PlayerInfoDataTool.SendAllMineData();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }
        public void On_selectDefCardArrayResult(EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            // The bag id is read only for the log line and is not passed on.
            int DstbagID = TempData.GlobalDatas.GetData<int>("selectDefCardArray_DstbagID");
            LogManager.Log_Debug("On_selectDefCardArrayResult:" + EServerErrorTypeLoc.GetLocalizedString(reason) + "DstbagID:"+DstbagID);
            if (reason.Get() == EServerErrorTypeDef.SE_OK)
            {
                MenuObject.Instance.On_selectDefCardArrayResult();
            }
            // The popup is shown for every result, including success after the menu has been
            // notified.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
        }
        public void On_selectCaptainCardResult(EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            // Both the slot and the bag id are read from TempData for logging; neither is passed
            // to the menu.
            int Dstslot = TempData.GlobalDatas.GetData<int>("selectCaptainCard_Dstslot");
            int DstbagID = TempData.GlobalDatas.GetData<int>("selectCaptainCard_DstbagID");
            LogManager.Log_Debug("On_selectCaptainCardResult:" + EServerErrorTypeLoc.GetLocalizedString(reason) + "DstbagID" + DstbagID + "Dstslot:" + Dstslot);
            if (reason.Get() == EServerErrorTypeDef.SE_OK)
            {
                MenuObject.Instance.On_selectCaptainCardResult();
            }
            // As with the default deck handler, the localized result is shown on success as well
            // as on failure.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
        }
    }
}
