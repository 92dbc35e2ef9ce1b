/*
 * Handles the game server's replies and pushed notices for the lost-island shop, friends, daily
 * missions, PvP arena and battle reports, soul value and equipment level-up. A typical handler
 * clears the wait indicator, shows the localized text for the result code, and on success writes
 * the new data into the caches on PlayerInfomation.Instance. It then calls a refresh method on
 * MenuObject.Instance. The cache is written before the menu call, so the menu reads data that is
 * already updated. Friend, applicant, mission and report data are keyed by account or id, and most
 * handlers update those entries in place instead of rebuilding the whole collection.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 游戏会话层
/// 负责接收gameServer发过来的命令
/// 
/// </summary>
namespace ClientCSharp.Logic
{
    partial class SessionGameClient :ProtocolGame_ICallbackReceiver
    {
        #region 乱岛黑市
        /// <summary>
        /// A popup with the localized result text appears for every result, success included. Only
        /// the sound depends on the result: success also asks the menu to refresh the bought item,
        /// and failure only plays the failure sound.
        /// </summary>
        public void On_BuyLostShopItemResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_BuyLostShopItemResult"));
            // HideWait runs before any branch, so the waiting state ends whether the purchase
            // succeeded or failed.
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            if (reason == EServerErrorType.SERVER_ERROR_OK)
            {
                MenuObject.Instance.On_BuyLostIslandShopItem();

                SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
            }
            else
            {
                SoundManager.Instance.uiSounds.Play("UI_Failure", SoundManager.Instance.gameObject);
            }
        }

        /// <summary>
        /// The body is empty, so an unlock reply changes no cached state and no UI.
        /// </summary>
        public void On_UnlockLostShopResult(EServerErrorType reason, int ID)
        {
        }
        /// <summary>
        /// Only the wait indicator is cleared here; the shop list, honor, refresh gold, unlock and
        /// time values in the reply are not stored by this handler.
        /// </summary>
        public void On_RefreshLostShopResult(EServerErrorType reason, vectorInt shoplist, int honor, ulong state, int refreshGold, int unlock, ulong freshTime)
        {
            LogManager.Log_Debug(string.Format("On_RefreshLostShopResult"));
            PanelManagerCtrl.HideWait();    
        }

        public void On_updateHonor(int money)
        {
            LogManager.Log_Debug(string.Format("On_updateHonor"));
            // The balance is stored before the menu refresh so the refreshed view reads the new
            // amount.
            PlayerInfomation.Instance.LostIslandMoney = money;
            MenuObject.Instance.On_UpdateLostIslandMoney();
        }

        #endregion

        #region 好友

        /// <summary>
        /// Merges the full relation snapshot into the cached friend and applicant dictionaries. An
        /// entry is overwritten if its account is already cached and added otherwise. Cached
        /// accounts missing from the snapshot are not removed; for example, if A and B are cached
        /// and the snapshot holds B and C, the cache ends as A, B and C.
        /// </summary>
        public void On_GetRelationDataResult(SRelationInfo relationData)
        {
            LogManager.Log_Debug(string.Format("On_GetRelationDataResult {0},beApplyMap:{1}", relationData.friendMap.Count, relationData.beApplyMap.Count));
            // Each server SFriendInfo is wrapped in a new PlayerInfo, so the cache holds
            // client-side objects rather than the raw protocol entries.
            foreach (KeyValuePair<string, SFriendInfo> info in relationData.friendMap)
            {
                if (PlayerInfomation.Instance.FriendDict.ContainsKey(info.Key))
                {
                    PlayerInfomation.Instance.FriendDict[info.Key] = new PlayerInfo(info.Value);
                }
                else
                {
                    PlayerInfomation.Instance.FriendDict.Add(info.Key, new PlayerInfo(info.Value));
                }
            }


            foreach (KeyValuePair<string, SFriendApplyInfo> info in relationData.beApplyMap)
            {
                if (PlayerInfomation.Instance.FriendApplicantDict.ContainsKey(info.Key))
                {
                    PlayerInfomation.Instance.FriendApplicantDict[info.Key] = new PlayerInfo(info.Value);
                }
                else
                {
                    PlayerInfomation.Instance.FriendApplicantDict.Add(info.Key, new PlayerInfo(info.Value));
                }
            }

            // The friend limit is stored before InitFriendRelationData so the rebuilt UI and later
            // checks such as the candidate-friend limit see the new maximum.
            PlayerInfomation.Instance.FriendMaxNum = relationData.friendMaxNum;
            
            //更新ui
            MenuObject.Instance.InitFriendRelationData();


        }

        /// <summary>
        /// Same overwrite-or-add merge as the snapshot handler, limited to friends; applicants and
        /// the friend limit are left as they are.
        /// </summary>
        public void On_SendFriendList(mapFriendInfos friendMap)
        {
            LogManager.Log_Debug(string.Format("On_SendFriendList {0}", friendMap.Count));
            foreach (KeyValuePair<string, SFriendInfo> info in friendMap)
            {
                if(PlayerInfomation.Instance.FriendDict.ContainsKey(info.Key))
                {
                    PlayerInfomation.Instance.FriendDict[info.Key] = new PlayerInfo(info.Value);
                }
                else
                {
                    PlayerInfomation.Instance.FriendDict.Add(info.Key, new PlayerInfo(info.Value));
                }
            }

            MenuObject.Instance.InitFriendRelationData();

        }

        /// <summary>
        /// The body is empty, so the list of applications this player sent is not cached.
        /// </summary>
        public void On_SendFriendApllyList(mapFriendApplyInfos friendApplyMap)
        {
        }

        /// <summary>
        /// Merges received friend applications into FriendApplicantDict by account, overwriting
        /// known entries and adding new ones, then rebuilds the friend UI.
        /// </summary>
        public void On_SendFriendBeApplyList(mapFriendApplyInfos friendBeApplyMap)
        {
            LogManager.Log_Debug(string.Format("On_SendFriendBeApplyList {0}", friendBeApplyMap.Count));
            foreach (KeyValuePair<string, SFriendApplyInfo> info in friendBeApplyMap)
            {
                if(PlayerInfomation.Instance.FriendApplicantDict.ContainsKey(info.Key))
                {
                    PlayerInfomation.Instance.FriendApplicantDict[info.Key] = new PlayerInfo(info.Value);
                }
                else
                {
                    PlayerInfomation.Instance.FriendApplicantDict.Add(info.Key, new PlayerInfo(info.Value));
                }
            }

            MenuObject.Instance.InitFriendRelationData();

        }

        /// <summary>
        /// On success a fixed localized confirmation is shown and an "add_friend" message is posted
        /// to ChargeManager; on failure the result code's text is shown instead. On_FriendOperate
        /// runs in both cases.
        /// </summary>
        public void On_ApplyFriendResult(SFriendApplyInfo applyInfo, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_ApplyFriendResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            if (result == EServerErrorType.SERVER_ERROR_OK)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tSendFriendRequest"));
                ChargeManager.Instance.PostMessage("add_friend");
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }

            MenuObject.Instance.On_FriendOperate();
        }
        //接受
        public void On_AcceptFriendResult(EServerErrorType result, SFriendInfo friendInfo)
        {
            // On success the account moves from the applicant cache to the friend cache, and the
            // menu is told about the removal before the addition. The popup shows the result text
            // whatever the outcome.
            LogManager.Log_Error(string.Format("On_AcceptFriendResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            if (result == EServerErrorType.SERVER_ERROR_OK)
            {
                PlayerInfomation.Instance.FriendApplicantDict.Remove(friendInfo.account);
                MenuObject.Instance.On_RemoveApplicant(friendInfo.account);

                // Add is used here instead of the overwrite-or-add pattern, so this path relies on
                // the accepted account not already being present in FriendDict.
                PlayerInfomation.Instance.FriendDict.Add(friendInfo.account, new PlayerInfo(friendInfo));
                MenuObject.Instance.On_AddFriend(friendInfo.account);

            }
            MenuObject.Instance.On_FriendOperate();

        }
        public void On_RefuseFriendResult(string account, EServerErrorType result)
        {
            // Removes the refused applicant from the cache and the menu only on success; the popup
            // and On_FriendOperate run for every result.
            LogManager.Log_Debug(string.Format("On_RefuseFriendResult {0}:charID:{1}", result.GetString(), account));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            if (result == EServerErrorType.SERVER_ERROR_OK)
            {
                PlayerInfomation.Instance.FriendApplicantDict.Remove(account);
                MenuObject.Instance.On_RemoveApplicant(account);
            }
            
            MenuObject.Instance.On_FriendOperate();

        }
        //删除遣撤
        public void On_DeleteFriendResult(string account, EServerErrorType result)
        {
            // On success the friend is removed from both the cache and the menu by account. Any
            // other result only shows its localized text.
            LogManager.Log_Debug(string.Format("On_DeleteFriendResult {0},account{1}", result.GetString(), account));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            if (result == EServerErrorType.SERVER_ERROR_OK)
            {
                PlayerInfomation.Instance.FriendDict.Remove(account);
                MenuObject.Instance.On_RemoveFriend(account);
            }
            
            MenuObject.Instance.On_FriendOperate();
        }

      
        public void On_DeleteFriendNotify(string account)
        {
            // This is a server-pushed notice, so there is no HideWait or popup. The friend is
            // removed from the cache and the menu unconditionally.
            LogManager.Log_Debug(string.Format("On_DeleteFriendNotify account：{0}", account));
            PlayerInfomation.Instance.FriendDict.Remove(account);
            MenuObject.Instance.On_RemoveFriend(account);
            MenuObject.Instance.On_FriendOperate();
       
        }
        public void On_AddFriendNotify(SFriendInfo friendInfo)
        {
            // The log text says Account but prints the nickname; the cache key is
            // friendInfo.account.
            LogManager.Log_Debug(string.Format("On_AddFriendNotify Account{0}", friendInfo.nickname ));
            // Add relies on the account not already being a friend. Here On_FriendOperate runs
            // before On_AddFriend, the reverse of the order in the accept handler.
            PlayerInfomation.Instance.FriendDict.Add(friendInfo.account, new PlayerInfo(friendInfo));
            MenuObject.Instance.On_FriendOperate();
            MenuObject.Instance.On_AddFriend(friendInfo.account);

        }
        /// <summary>
        /// The body is empty, so a withdrawn application is not removed from FriendApplicantDict by
        /// this handler.
        /// </summary>
        public void On_DeleteFriendAppyNotify(string account)
        {
        }
        public void On_NewFriendApplyNotify(SFriendApplyInfo applyInfo)
        {
            // A new incoming application is added to the applicant cache with Add, which relies on
            // the account not already being listed. The menu is told through On_FriendOperate
            // only.
            LogManager.Log_Debug(string.Format("On_NewFriendApplyNotify {0}", applyInfo.nickname));
            PlayerInfomation.Instance.FriendApplicantDict.Add(applyInfo.account, new PlayerInfo(applyInfo));
            MenuObject.Instance.On_FriendOperate();
        }

        /// <summary>
        /// The body is empty, so online status changes are not tracked in the cache.
        /// </summary>
        public void On_FriendOnlineNotify(string account, bool isOnline )
        {
        }
        public void On_UpdateFriendMaxNum(int num)
        {
            // Only the limit is stored; no menu refresh is triggered, so views show the new value
            // the next time they read FriendMaxNum.
            LogManager.Log_Debug(string.Format("On_IncreaseFriendMaxNumResult {0}", num));
            PlayerInfomation.Instance.FriendMaxNum = num;


        }

        public void On_GetRandFriendListResult(mapFriendApplyInfos friendMap)
        {
            LogManager.Log_Debug(string.Format("On_GetRandFriendListResult {0}",friendMap.Count));

            // The random list is built fresh for each reply and handed to the menu without being
            // cached. Its order follows the enumeration order of the received map.
            List<PlayerInfo> players = new List<PlayerInfo>();
            foreach (KeyValuePair<string, SFriendApplyInfo> info in friendMap)
            {
                players.Add(new PlayerInfo(info.Value));
            }

            MenuObject.Instance.On_GetRandomFriendList(players);

        }

        /// <summary>
        /// The body is empty, so the daily reset notice clears no client data.
        /// </summary>
        public void On_ClearOneDayDataNotify()
		{
			
		}

        public void On_NewCandidateFriend(SFriendApplyInfo friendInfo)
        {
            LogManager.Log_Debug(string.Format("On_NewCandidateFriend {0}", friendInfo.nickname));
            // A candidate is kept only while there is room: with 19 friends and a limit of 20 it
            // becomes NewFriend, but with 20 of 20 it is ignored. A newer candidate replaces the
            // previous one.
            if (PlayerInfomation.Instance.FriendDict.Count < PlayerInfomation.Instance.FriendMaxNum)
            {
                PlayerInfomation.Instance.NewFriend = new PlayerInfo(friendInfo);
                MenuObject.Instance.On_FriendOperate();
            }
        }
        /// <summary>
        /// A nickname search result is wrapped in a one-element list and shown through the same
        /// menu call as the random friend list, so both appear in the same list view.
        /// </summary>
        public void On_GetCharInfoByNicknameResult(SFriendApplyInfo charInfo, EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            if (result == EServerErrorType.SERVER_ERROR_OK)
            {
                List<PlayerInfo> players = new List<PlayerInfo>();
                PlayerInfo player = new PlayerInfo(charInfo);
                players.Add( player);
                MenuObject.Instance.On_GetRandomFriendList(players);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }

        }

        //友场技能CD
        public void On_UpdateFriendCardUsedTime(string friendAccount, long cardUsedTime)
        {
            LogManager.Log_Debug(string.Format("On_UpdateFriendCardUsedTime {0} {1}", friendAccount, cardUsedTime));
            // Accounts not in FriendDict are skipped silently, but On_FriendOperate still runs for
            // every notice. The stored Cooldown is the raw card-used time from the server, not a
            // remaining duration.
            if (PlayerInfomation.Instance.FriendDict.ContainsKey(friendAccount))
            {
                PlayerInfomation.Instance.FriendDict[friendAccount].Cooldown = cardUsedTime;
                MenuObject.Instance.On_FriendCooldownUpdate(friendAccount);
            }

            MenuObject.Instance.On_FriendOperate();
            

        }
        /// <summary>
        /// On success the returned card-used time replaces the friend's Cooldown. The two
        /// insufficient-currency results go to dedicated menu handlers instead of a popup, and
        /// every other error shows its localized text.
        /// </summary>
        public void On_SkipFriendCardCooldownResult(string friendAccount, EServerErrorType result, long cardUsedTime)
        {
            LogManager.Log_Debug(string.Format("On_SkipFriendCardCooldownResult {0} {1}", friendAccount, cardUsedTime));
            PanelManagerCtrl.HideWait();
            if (result == EServerErrorType.SERVER_ERROR_OK)
            {
                if (PlayerInfomation.Instance.FriendDict.ContainsKey(friendAccount))
                {
                    PlayerInfomation.Instance.FriendDict[friendAccount].Cooldown = cardUsedTime;
                    MenuObject.Instance.On_FriendCooldownUpdate(friendAccount);
                }
            }
            else if (result == EServerErrorType.SERVER_ERROR_EC_ITEM_NO_ENOUGH_BAOSHI)
            {
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else if (result == EServerErrorType.SERVER_ERROR_EC_ITEM_NO_ENOUGH_GOLD)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

		/// <summary>
		/// The body is empty, as are the next two energy handlers, so energy gifts are not
		/// reflected in the client cache.
		/// </summary>
		public void On_GiveEnergyResult(string account, int energy, long curTime, EServerErrorType result)
		{
			
		}

		public void On_GetEnergyResult(string account, EServerErrorType result)
		{
			
		}

        public void On_UpdateFriendEnergyData(string account, long sendTime, long sendEnergy, long getTime, long getEnergy)
		{
			
		}
        #endregion
        #region 任务
        /// <summary>
        /// The body is empty, as is the mission-complete handler below; completion rewards are not
        /// applied here.
        /// </summary>
        public void On_taskCompleteNTF(int MisssionID,int taskID,int exp,int coin,int gold,int hope)
		{
		}
		public void On_MissionCompleteNTF(int MisssionID, int exp, int coin, int gold, int hope)
		{
		}
		/// <summary>
		/// Each accepted mission's track is stored in DailyMissionInfo under its missionId,
		/// overwriting or adding. Missions not in the reply stay cached. The mission list and icons
		/// are refreshed once after the loop, even when the vector is empty.
		/// </summary>
		public void On_MissionListAck(vectorSAcceptMissionRelate SAcceptMissionRelateVec)
		{
            foreach(SAcceptMissionRelate SAcceptMissionRelate in SAcceptMissionRelateVec)
            {
                if(PlayerInfomation.Instance.DailyMissionInfo.ContainsKey(SAcceptMissionRelate.missionTrack.missionId))
                {
                    PlayerInfomation.Instance.DailyMissionInfo[SAcceptMissionRelate.missionTrack.missionId] = SAcceptMissionRelate.missionTrack;
                }
                else
                {
                    PlayerInfomation.Instance.DailyMissionInfo.Add(SAcceptMissionRelate.missionTrack.missionId, SAcceptMissionRelate.missionTrack);
                }
            }
            MenuObject.Instance.On_SendMissionList();
            MenuObject.Instance.On_ResetIcon();

        }

        /// <summary>
        /// The body is empty, so mission failures change nothing on the client.
        /// </summary>
        public void On_MissionFailedNTF(int MisssionID, EServerErrorType reason)
        {
		}
		/// <summary>
		/// On success the menu handles the committed mission and the success sound plays. Otherwise
		/// the error text appears with the failure sound. This handler plays sound through
		/// UISoundManager, not SoundManager. On_ResetIcon runs for every result.
		/// </summary>
		public void On_CommitMissionAck(int missionID, EServerErrorType reason)
		{
            LogManager.Log_Debug("On_CommitMissionAck:" + reason.GetString() + " missionID:"+ missionID);
            PanelManagerCtrl.HideWait();
            if(reason == EServerErrorType.SERVER_ERROR_OK)
            {
                MenuObject.Instance.On_CommitMission(missionID);
                UISoundManager.instance.Play("UI_Success");
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
                UISoundManager.instance.Play("UI_Failure");
            }
             
            MenuObject.Instance.On_ResetIcon();
        }

        public void On_UpdateDailyMissionInfo(SDailyMissionTrackInfo missionTrackInfo)
        {
            // A single track update uses the same overwrite-or-add rule by missionId as the full
            // list, then refreshes that mission's view and the icons.
            LogManager.Log_Debug("missionTrackInfo.missionId" + missionTrackInfo.missionId + "missionTrackInfo.nowCount" + missionTrackInfo.nowCount);
            if (PlayerInfomation.Instance.DailyMissionInfo.ContainsKey(missionTrackInfo.missionId))
            {
                PlayerInfomation.Instance.DailyMissionInfo[missionTrackInfo.missionId] = missionTrackInfo;
            }
            else
            {
                PlayerInfomation.Instance.DailyMissionInfo.Add(missionTrackInfo.missionId, missionTrackInfo);
            }

            MenuObject.Instance.On_MissionUpdate(missionTrackInfo);
            MenuObject.Instance.On_ResetIcon();
        }


		#endregion 任务

		#region 竞技场

        /// <summary>
        /// Four outcomes: success opens the PvP room, no challenges left goes to the time-limit
        /// handler, the not-enough-couples result goes to a menu popup, and any other code shows
        /// its localized text.
        /// </summary>
        public void On_CreatePvPGameResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_CreatePvPGameResult, reason:{0}", reason.GetString()));
            PanelManagerCtrl.HideWait();
            if (reason == EServerErrorType.SERVER_ERROR_OK)
            {
                MenuObject.Instance.On_CreatePVPRoom();
            }  
            else if(reason == EServerErrorType.SERVER_ERROR_EC_NO_PVP_TIME)
            {
                //挑战次数用完
                MenuObject.Instance.On_SearchPvPTimeLimit();
            }
            else if(reason == EServerErrorType.SERVER_ERROR_EC_NO_ENOUGH_COUPLES)
            {
                MenuObject.Instance.On_PVPShowPopUp();
            }
            else
            {
                LogManager.Log_Debug(string.Format("On_CreatePvPGameResult {0}", reason.GetString()));
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
                
        }


        public void On_StartPvPGameResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_StartPvPGameResult, reason:{0}", reason.GetString()));
            PanelManagerCtrl.HideWait(); 
            // On success the menu is notified and the game mode and MapID are set before
            // Menu_Battle is loaded, so the battle scene reads the PvP mode. MapID is set to -1 in
            // this path.
            if (reason == EServerErrorType.SERVER_ERROR_OK)
            {
                MenuObject.Instance.On_StartPvPGameResult();
                PlayerInfomation.Instance.GameType = (int)EGameMode.EM_MODE_PVP;
                PlayerInfomation.Instance.MapID = -1;
                UIManager.LoadScene("Menu_Battle");
            }
            else
            {
                LogManager.Log_Debug(string.Format("On_StartPvPGameResult {0}", reason.GetString()));
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }

        }
		public void On_QuitPvPGameResult(EServerErrorType reason)
		{
            // Only the result is logged; quitting changes no cached state or UI.
            LogManager.Log_Error(string.Format("On_QuitPvPGameResult {0}", reason.GetString()));
        }
		

		public void On_RequestPvPOpponentOK(vectoPvPOpponentInfos infoVec)
		{
            LogManager.Log_Debug(string.Format("On_RequestPvPOpponentOK {0}", infoVec.Count));
            PanelManagerCtrl.HideWait();

            // The opponent cache is cleared first and then refilled with 0-based sequential keys
            // in received order. For example, three opponents become keys 0, 1 and 2, and no keys
            // from a longer earlier list remain.
            PlayerInfomation.Instance.PvPOpponentInfos.Clear();
            int i = 0;
            foreach (SPvPOpponentInfo info in infoVec)
			{
                PlayerInfomation.Instance.PvPOpponentInfos.Add(i, new PlayerInfo(info));
                i++;
            }

            MenuObject.Instance.On_FindOpponent();

        }

        
        public void On_RequestPvPOpponentFailed(EServerErrorType reason)
        {
            // The failure path clears the wait indicator, shows the error text and lets the menu
            // reset its opponent search.
            LogManager.Log_Error(string.Format("On_RequestPvPOpponentFailed {0}",EServerErrorTypeLoc.GetLocalizedString(reason)));

            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            MenuObject.Instance.On_RequestPvPOpponentFailed();

        }

        public void On_SetPvPAttackCardOK(bool isMine, vectorPvPAttackCard cardList, vectorSPvPFriendCard friendcardList)
        {
            // Only logs; the returned attack and friend card lists are not stored.
            LogManager.Log_Debug(string.Format("On_SetPvPAttackCardOK,"));
        }
        public void On_SetPvPAttackCardFailed(bool isMine, EServerErrorType reason)
        {
            // A popup is shown, but HideWait is not called in this handler.
            LogManager.Log_Debug(string.Format("On_SetPvPAttackCardFailed: {0}", EServerErrorTypeLoc.GetLocalizedString(reason)));
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));

        }
        //删除战报
        public void On_DelAttackBattlefieldReport(long ID)
        {
            LogManager.Log_Error(string.Format("On_DelAttackBattlefieldReport: {0}", ID));
            // AttackReport is checked first and MineAttackReport only if the id is not there. Only
            // the dictionary that held the id is changed and only its view is refreshed; an
            // unknown id changes nothing.
            if (PlayerInfomation.Instance.AttackReport.ContainsKey(ID))
            {
                PlayerInfomation.Instance.AttackReport.Remove(ID);
                MenuObject.Instance.On_AttackBattleReportUpdate();
            }
            else if (PlayerInfomation.Instance.MineAttackReport.ContainsKey(ID))
            {
                PlayerInfomation.Instance.MineAttackReport.Remove(ID);
                MenuObject.Instance.On_MineAttackBattleReportUpdate();
            }
        }
        public void On_UpdateAttackBattlefieldReport(SBattlefieldReport report)
        {
            LogManager.Log_Debug(string.Format("On_UpdateAttackBattlefieldReport: {0}", report.isMine));
            // isMine routes the report to the mine or the PvP attack dictionary. An id that is new
            // to the cache triggers the "new report" menu call before the list refresh. A known id
            // is replaced in place and only the list refresh runs.
            if (report.isMine == false)
            {
                if (!PlayerInfomation.Instance.AttackReport.ContainsKey(report.id))
                {
                    LogManager.Log_Debug("Add Attack Battle");
                    PlayerInfomation.Instance.AttackReport.Add(report.id, report);
                    MenuObject.Instance.On_NewAttackBattleReport(report.id);
                }
                else
                {
                    LogManager.Log_Debug("Update Attack Battle");
                    PlayerInfomation.Instance.AttackReport[report.id] = report;
                }
                MenuObject.Instance.On_AttackBattleReportUpdate();
            }
            else
            {
                if (!PlayerInfomation.Instance.MineAttackReport.ContainsKey(report.id))
                {
                    LogManager.Log_Debug("Add Mine Attack Mine Battle");
                    PlayerInfomation.Instance.MineAttackReport.Add(report.id, report);
                    MenuObject.Instance.On_NewMineAttackBattleReport(report.id);
                }
                else
                {
                    LogManager.Log_Debug("Update Mine Attack Battle");
                    PlayerInfomation.Instance.MineAttackReport[report.id] = report;
                }
                MenuObject.Instance.On_MineAttackBattleReportUpdate();

            }
            
        }

        public void On_UpdateAttackBattlefieldReportList(vectorBattlefieldReports reportlist)
        {
            LogManager.Log_Debug(string.Format("On_UpdateAttackBattlefieldReportList: {0}", reportlist.Count));

            // Every report is merged by id into the attack or mine-attack dictionary, with no
            // per-report "new" notice. Both views refresh once after the loop, even if the list is
            // empty.
            foreach (SBattlefieldReport report in reportlist)
            {
                if (report.isMine == false)
                {
                    if (!PlayerInfomation.Instance.AttackReport.ContainsKey(report.id))
                    {
                        PlayerInfomation.Instance.AttackReport.Add(report.id, report);
                    }
                    else
                    {
                        PlayerInfomation.Instance.AttackReport[report.id] = report;
                    }
                }
                else
                {
                    if (!PlayerInfomation.Instance.MineAttackReport.ContainsKey(report.id))
                    {
                        PlayerInfomation.Instance.MineAttackReport.Add(report.id, report);
                    }
                    else
                    {
                        PlayerInfomation.Instance.MineAttackReport[report.id] = report;
                    }
                }
            }

            MenuObject.Instance.On_AttackBattleReportUpdate();
            MenuObject.Instance.On_MineAttackBattleReportUpdate();
        }

        //删除战报
        public void On_DelDefenceBattlefieldReport(long ID)
        {
            LogManager.Log_Error(string.Format("On_DelDefenceBattlefieldReport: {0}", ID));
            // Same lookup order as the attack deletion: DefenceReport first, then
            // MineDefenceReport, with only the matching view refreshed.
            if (PlayerInfomation.Instance.DefenceReport.ContainsKey(ID))
            {
                PlayerInfomation.Instance.DefenceReport.Remove(ID);
                MenuObject.Instance.On_DefenceBattleReportUpdate();
            }
            else if (PlayerInfomation.Instance.MineDefenceReport.ContainsKey(ID))
            {
                PlayerInfomation.Instance.MineDefenceReport.Remove(ID);
                MenuObject.Instance.On_MineDefenceBattleReportUpdate();
            }
        }
        public void On_UpdateDefenceBattlefieldReport(SBattlefieldReport report)
        {

            LogManager.Log_Error(string.Format("On_UpdateDefenceBattlefieldReport::" + report.isMine));
            // A defence report is added only if its id is not cached; an existing entry is not
            // replaced. The "new report" menu call runs for both new and existing ids and uses the
            // attack-report callbacks, then the defence list view refreshes.
            if (report.isMine == false)
            {
                if (!PlayerInfomation.Instance.DefenceReport.ContainsKey(report.id))
                {
                    PlayerInfomation.Instance.DefenceReport.Add(report.id, report);
                }
                MenuObject.Instance.On_NewAttackBattleReport(report.id);
                MenuObject.Instance.On_DefenceBattleReportUpdate();
            }
            else
            {

                if (!PlayerInfomation.Instance.MineDefenceReport.ContainsKey(report.id))
                {
                    PlayerInfomation.Instance.MineDefenceReport.Add(report.id, report);
                }
                MenuObject.Instance.On_NewMineAttackBattleReport(report.id);
                MenuObject.Instance.On_MineDefenceBattleReportUpdate();
            }
        }

        public void On_UpdateDefenceBattlefieldReportList(vectorBattlefieldReports reportlist)
        {
            LogManager.Log_Debug(string.Format("On_UpdateDefenceBattlefieldReportList:"));

            // Merges each defence report by id, overwriting existing ones, into the PvP or mine
            // dictionary by isMine. The mine view refreshes before the PvP view, once each, after
            // the loop.
            foreach (SBattlefieldReport report in reportlist)
            {
                if (report.isMine == false)
                {
                    if (!PlayerInfomation.Instance.DefenceReport.ContainsKey(report.id))
                    {
                        PlayerInfomation.Instance.DefenceReport.Add(report.id, report);
                    }
                    else
                    {
                        PlayerInfomation.Instance.DefenceReport[report.id] = report;
                    }
                }
                else
                {
                    if (!PlayerInfomation.Instance.MineDefenceReport.ContainsKey(report.id))
                    {
                        PlayerInfomation.Instance.MineDefenceReport.Add(report.id, report);
                    }
                    else
                    {
                        PlayerInfomation.Instance.MineDefenceReport[report.id] = report;
                    }

                }
            }
            MenuObject.Instance.On_MineDefenceBattleReportUpdate();
            MenuObject.Instance.On_DefenceBattleReportUpdate();

        }

        public void On_UpdateDefenceBattlefieldReportState(long id, int flag)
        {
            LogManager.Log_Error(string.Format("On_UpdateDefenceBattlefieldReportState:"));
            // The whole flag value is replaced here, unlike the read handler, which ORs in a
            // single bit. The PvP dictionary is checked before the mine dictionary.
            if (PlayerInfomation.Instance.DefenceReport.ContainsKey(id))
            {
                PlayerInfomation.Instance.DefenceReport[id].flag = flag;
                MenuObject.Instance.On_DefenceBattleReportUpdate();
            }
            else if(PlayerInfomation.Instance.MineDefenceReport.ContainsKey(id))
            {
                PlayerInfomation.Instance.MineDefenceReport[id].flag = flag;
                MenuObject.Instance.On_MineDefenceBattleReportUpdate();
            }

        }

        public void On_RequestPvPRankResult(int rank, int reward, int rewardPerHour)
        {
            LogManager.Log_Debug(string.Format("On_RequestPvPRankResult, rank:{0}",rank));

            // The previous rank is saved before it is overwritten so the menu can compare old and
            // new rank.
            PlayerInfomation.Instance.PVPRank_Old = PlayerInfomation.Instance.PVPRank;
            PlayerInfomation.Instance.PVPRank = rank;
            PlayerInfomation.Instance.PVPrewardHour = rewardPerHour;
            // Integer division drops the remainder: a reward of 1250 is stored as 12 and 99 as 0.
            PlayerInfomation.Instance.PVPRewardNum = reward / 100;
            MenuObject.Instance.On_RequestPvPRankResult();
        }

        public void On_ReadBattlefieldReportResult(EServerErrorType reason, long id, bool attack)
        {
            LogManager.Log_Debug(string.Format("On_ReadBattlefieldReportResult, rank:{0}", EServerErrorTypeLoc.GetLocalizedString(reason)));
            // The id's presence in the PvP or mine dictionaries picks the pair, and the attack
            // argument then picks attack or defence within it. Only the read bit is ORed in, so
            // any other flag bits already set remain set. Non-OK results change nothing.
            if (reason == EServerErrorType.SERVER_ERROR_OK)
            {
                if (PlayerInfomation.Instance.AttackReport.ContainsKey(id) || PlayerInfomation.Instance.DefenceReport.ContainsKey(id))
                {
                    LogManager.Log_Debug("PVP");
                    if (attack == true)
                    {
                        PlayerInfomation.Instance.AttackReport[id].flag |= (int)EBattlefieldReportFlag.EBF_READ;
                        MenuObject.Instance.On_AttackBattleReportUpdate();
                    }
                    else
                    {
                        PlayerInfomation.Instance.DefenceReport[id].flag |= (int)EBattlefieldReportFlag.EBF_READ;
                        MenuObject.Instance.On_DefenceBattleReportUpdate();
                    }
                }
                else if (PlayerInfomation.Instance.MineAttackReport.ContainsKey(id) || PlayerInfomation.Instance.MineDefenceReport.ContainsKey(id))
                {
                    LogManager.Log_Debug("Mine");
                    if (attack == true)
                    {
                        PlayerInfomation.Instance.MineAttackReport[id].flag |= (int)EBattlefieldReportFlag.EBF_READ;
                        MenuObject.Instance.On_MineAttackBattleReportUpdate();
                    }
                    else
                    {
                        PlayerInfomation.Instance.MineDefenceReport[id].flag |= (int)EBattlefieldReportFlag.EBF_READ;
                        MenuObject.Instance.On_MineDefenceBattleReportUpdate();
                    }
                }

            }
        }

        public void On_RevengePvPOpponentOK(SPvPOpponentInfo info)
		{
            // Only logs, as does the failure handler below; the revenge opponent is not cached.
            LogManager.Log_Error(string.Format("On_RevengePvPOpponentOK"));

        }
        public void On_RevengePvPOpponentFailed(EServerErrorType reason)
		{
            LogManager.Log_Error(string.Format("On_RevengePvPOpponentFailed"));

        }

        public void On_RequestBattlefieldReplyInfoOK(SBattlefieldReplyInfo replyinfo)
		{
            LogManager.Log_Debug(string.Format("On_RequestBattlefieldReplyInfoOK,{0}",replyinfo.report.isMine));
            // The replay data is stored before the scene load so the battle scene can read it.
            // MapID starts at -1 and is changed to -3 only for mine reports; both paths load
            // Menu_Battle.
            PlayerInfomation.Instance.ReplayFile = replyinfo;
            PlayerInfomation.Instance.MapID = -1;
            if (replyinfo.report.isMine == false)
            {
                UIManager.LoadScene("Menu_Battle");
            }
            else
            {
                PlayerInfomation.Instance.MapID = -3;
                UIManager.LoadScene("Menu_Battle");
            }
        }
        public void On_RequestBattlefieldReplyInfoFailed(EServerErrorType result)
		{
            LogManager.Log_Error(string.Format("On_RequestBattlefieldReplyInfoFailed"));
            // HideWait is called on this failure path, while the success handler above calls none.
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));

        }


        public void On_UpdatePvpLeftNum( int pvpLeftNum )
        {
            LogManager.Log_Debug(string.Format("On_UpdatePvpLeftNum {0}", pvpLeftNum));
            // The remaining count from the server is stored as-is before the menu refresh.
            PlayerInfomation.Instance.pvpLeftNum = pvpLeftNum;
            MenuObject.Instance.On_UpdatePvpLeftNum();
        }

        public void On_SkipPvPCooldownResult( EServerErrorType reason, int pvpNextTime )
        {
            LogManager.Log_Debug(string.Format("On_SkipPvPCooldownResult {0}", pvpNextTime));
            PanelManagerCtrl.HideWait();
            // Only on success is the new next time stored. Insufficient gold goes to its own menu
            // handler and other errors show their text.
            if( reason == EServerErrorType.SERVER_ERROR_OK )
            {
                PlayerInfomation.Instance.PvpNextTime = pvpNextTime;
                MenuObject.Instance.On_SkipPvPCooldown();
            }
            else if(reason == EServerErrorType.SERVER_ERROR_EC_ITEM_NO_ENOUGH_GOLD)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        public void On_GetPvpRankRwardResult( EServerErrorType result )
        {
            LogManager.Log_Error(string.Format("On_GetPvpRankRwardResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();

            // Both branches show the same localized result popup, so success and failure differ
            // only in the text chosen for the code.
            if (result == EServerErrorType.SERVER_ERROR_OK)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }

        }
        public void On_UpdatePvpLeftTime(int pvpLeftTime)
        {
            LogManager.Log_Debug(string.Format("On_UpdatePvpLeftTime:{0}", pvpLeftTime));
            // The value goes into PvpNextTime, the same field the skip-cooldown result sets. No
            // menu refresh follows, so the view picks it up on its next read.
            PlayerInfomation.Instance.PvpNextTime = pvpLeftTime;
        }

        /// <summary>
        /// 请求PvP排行榜
        /// </summary>
        public void On_RequestPvPLeaderboardOK(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard)
        {
            LogManager.Log_Debug(string.Format("On_RequestPvPLeaderboardOK"));

            PanelManagerCtrl.HideWait();

            // Entries are wrapped in received order and passed with the leaderboard type, so the
            // menu can tell which board the list belongs to. The list is not cached.
            List<PlayerInfo> pvpPlayers = new List<PlayerInfo>();
            foreach (SPvPLeaderBoardInfo info in leadboard)
			{
                pvpPlayers.Add(new PlayerInfo(info));
            }

            MenuObject.Instance.On_GetLeaderboardList(leaderboardType, pvpPlayers);

        }
        public void On_RequestPvPLeaderboardFailed(ELeaderboardType leaderboardType, EServerErrorType result)
        {
            LogManager.Log_Error(string.Format("On_RequestPvPLeaderboardFailed:"));
            // The leaderboard type is not used on failure; only the wait is cleared and the error
            // text shown.
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));

        }

        public void On_BuyPvpNumResult(int pvpLeftNum, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_BuyPvpNumResult " + result.GetString()));

            PanelManagerCtrl.HideWait();
            // The remaining count is stored before the result is checked, so it is written even on
            // failure. The menu count refresh runs only on success.
            PlayerInfomation.Instance.pvpLeftNum = pvpLeftNum;
            if (result == EServerErrorType.SERVER_ERROR_OK)
            {
                MenuObject.Instance.On_UpdatePvpLeftNum();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            else if(result == EServerErrorType.SERVER_ERROR_EC_ITEM_NO_ENOUGH_GOLD)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }

        }


        #endregion
        #region 试炼赛

        /// <summary>
        ///  
        /// 当有试炼赛数据变化时，会通知客户端
        /// </summary>
        public void On_UpdateCurrentTournament(STournamentData tournamentData, bool isValid)
        {
        }

        #endregion
        /// <summary>
        /// 通知客户端“更新灵魂值”，
        /// </summary>
        public void On_updateSoul(int soul)
        {
            LogManager.Log_Debug(string.Format("On_updateSoul{0} ", soul));
            // The soul value is stored before the menu refresh so the refreshed view shows the new
            // amount.
            PlayerInfomation.Instance.Soul = soul;
            MenuObject.Instance.On_SoulUpdate();
        }
        public void On_AutoLevelUpEquipResult(EServerErrorType result, byte srcbagID, uint srcslot, int equipslot)
        {
            LogManager.Log_Debug("On_AutoLevelUpEquipResult: " + result.GetString());
            PanelManagerCtrl.HideWait();
            // On success the source bag ID, source slot and equipment slot from the request are
            // passed straight to the menu so it can update those slots. Any failure only shows the
            // error text.
            if (result == EServerErrorType.SERVER_ERROR_OK)
            {
                MenuObject.Instance.On_LevelupEquipResult(srcbagID, srcslot, equipslot);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

	}
}
