/*
 * Handles the server's callbacks for the game protocol. Each On_ method gets an already decoded
 * result, logs it, writes it into the shared PlayerInfomation singleton and then hands it to
 * MenuObject or to PanelManagerCtrl popups. In almost every handler the state is written before
 * MenuObject is notified, so the menu reads the new values. Result codes use the convention that
 * Get() == 0 means success, and any other code is shown through its localized string. The shop
 * families (VIP, arena PvP, lost island, raid boss) share one request/refresh/buy shape and mostly
 * funnel into the same MenuObject shop handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UPDATE_RESULT = pomelo.DotNetClient.Models.PomeloClient.OperationResponse;

namespace ClientCSharp.Logic
{
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        /// <summary>
        /// Takes the mine out of the player's stored mine data whatever the result code is. The
        /// code is used only in the log line.
        /// </summary>
        public void On_abortMineResult(long mineID, EServerErrorType result)
        {
            // The removal runs first and is not conditioned on result.Get(), so a failed abort
            // also drops the local entry.
            PlayerInfoDataTool.RemoveMineInfo(mineID);
            LogManager.Log_Debug(string.Format("On_abortMineResult: {0},Mine ID:{1}", EServerErrorTypeLoc.GetLocalizedString(result), mineID));
        }

        public void On_updateMineLife(long ID, int leftMineLife)
        {
            LogManager.Log_Debug(string.Format("On_updateMineLife,leftMineLife,ID:{0}, Left{1}", ID, leftMineLife));
            // Linear search over the cached mine list. Only the first entry with a matching mineID
            // is changed, and an unknown ID leaves the list untouched with no error.
            for (int i = 0, max = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < max; ++i)
            {
                MineHoleSimpleInfo simpleInfo = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];
                if (simpleInfo.mineID.Equals(ID))
                {
                    // The entry is changed in place through the cast reference. The list itself is
                    // not replaced and no menu callback fires, so UI refresh depends on later
                    // reads of MineinfoSimpleVec.
                    simpleInfo.mineLeftTime = leftMineLife;
                    break;
                }
            }
        }

        public void On_StartMineHolePvPGameResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_StartMineHolePvPGameResult:" + EServerErrorTypeLoc.GetLocalizedString(reason)));
            PanelManagerCtrl.HideWait();
            // Only code 0 enters the battle. Any other code stays in the menu and shows the
            // localized error popup.
            if (reason.Get() == 0)
            {
                // The menu is told first, then the game type and map are set, and the scene load
                // comes last, so the menu handler sees the old GameType and MapID.
                MenuObject.Instance.On_StartMineHolePvPGameResult();
                // GameType 8 and MapID -3 are written before LoadScene, so both already hold these
                // values when Menu_Battle starts loading.
                PlayerInfomation.Instance.GameType = 8;
                PlayerInfomation.Instance.MapID = -3;
                UIManager.LoadScene("Menu_Battle");
            }
            else
            {
                LogManager.Log_Debug(string.Format("On_StartMineHolePvPGameResult {0}", reason.GetString()));
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        public void On_QuitMineHolePvPGameResult(EServerErrorType reason)
        {
            // Only logs the result. No wait-panel hide, state change or popup happens here.
            LogManager.Log_Debug(string.Format("On_QuitMineHolePvPGameResult:{0}", EServerErrorTypeLoc.GetLocalizedString(reason)));
        }

        public void On_CreateMineHolePvPGameResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_CreateMineHolePvPGameResult,{0}", EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            // On success only the menu is notified. The created game's data is not stored here.
            if (result.Get() == 0) {
                MenuObject.Instance.On_CreateMineHolePvPGameOk();
            }else{
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// Success path for the opponent list. The vector goes to the menu unchanged and is not
        /// cached in PlayerInfomation.
        /// </summary>
        public void On_RequestMineHolePvPOpponentOK(vectoPvPOpponentInfos infoVec)
        {
            LogManager.Log_Debug(string.Format("On_RequestMineHolePvPOpponentOK,Num:{0}", infoVec.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_RequestMineHolePvPOpponent(infoVec);
        }

        public void On_RequestMineHolePvPOpponentFailed(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_RequestMineHolePvPOpponentFailed"));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            // On failure the menu still gets its opponent callback, with an empty vector, so it
            // runs the same code path as a success with zero opponents after the popup is shown.
            MenuObject.Instance.On_RequestMineHolePvPOpponent(new vectoPvPOpponentInfos());
        }

        public void On_sendServerMineHoleListResult(vectorMineHoleSimpleInfo mineinfoSimpleVec, PlayerManageMineHoleInfo ManageMineInfoSimple)
        {
            LogManager.Log_Debug(string.Format("On_sendServerMineHoleListResult:count{0}", mineinfoSimpleVec.Count));
            // Each mine whose mineholeProgress is 0 gets an abortMine request (second argument
            // false) sent right away. With three mines whose progress is 0, 2 and 0, two requests
            // go out.
            for (int i = 0; i < mineinfoSimpleVec.Count; i++)
            {
                MineHoleSimpleInfo info = (MineHoleSimpleInfo)mineinfoSimpleVec[i];
                if (info.mineholeProgress.Get() == 0)
                {
                    CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(info.mineID, false));
                }
            }
            // The whole received list is stored, including the mines just sent abort requests, so
            // until later updates arrive the cache still lists them.
            PlayerInfomation.Instance.MineinfoSimpleVec = mineinfoSimpleVec;
            PlayerInfomation.Instance.ManageMineInfoSimple = ManageMineInfoSimple;
            // Both menu callbacks run after both PlayerInfomation fields are assigned. The list
            // callback comes before the manage-info callback.
            MenuObject.Instance.On_sendServerMineHoleList();
            MenuObject.Instance.On_updateMineHoleManageInfo();
        }

        public void On_RecvNewMineInvite(vectorMineHoleInviteInfo vectorMIneInvite)
        {
            LogManager.Log_Debug(string.Format("On_RecvNewMineInvite:{0}", vectorMIneInvite.Count));
            // New invites are appended to the stored list with no duplicate check. Receiving the
            // same invite twice leaves two entries.
            for (int i = 0, max = vectorMIneInvite.Count; i < max; ++i)
            {
                MineHoleInviteInfo info = (MineHoleInviteInfo)vectorMIneInvite[i];
                PlayerInfomation.Instance.MineHoleInviteInfoList.Add(info);
            }
            // The menu gets only the new batch, not the merged list.
            MenuObject.Instance.On_RecvNewMineInvite(vectorMIneInvite);
        }
        public void On_sendMyMineHoleInviteInfoList(vectorMineHoleInviteInfo mineHoleInviteinfoVec)
        {
            LogManager.Log_Debug(string.Format("On_sendMyMineHoleInviteInfoList:{0}", mineHoleInviteinfoVec.Count));
            // Unlike On_RecvNewMineInvite, this replaces the stored invite list fully: it is
            // cleared, then refilled in server order. No menu callback follows.
            PlayerInfomation.Instance.MineHoleInviteInfoList.Clear();
            for (int i = 0, max = mineHoleInviteinfoVec.Count; i < max; ++i)
            {
                MineHoleInviteInfo info = (MineHoleInviteInfo)mineHoleInviteinfoVec[i];
                PlayerInfomation.Instance.MineHoleInviteInfoList.Add(info);
            }
        }
        public void On_acceptInviteForMineHoleResult(long ID, string account, EServerErrorType result)
        {
            UnityEngine.Debug.LogError("Response acceptInviteForMineHole:" + SyncTime.GetSystemTimeLong());
            LogManager.Log_Debug(string.Format("On_acceptInviteForMineHoleResult:{0},{1},{2}", ID, account, EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            // Only a successful accept touches the invite list. A failure just shows the localized
            // popup and leaves the invite in place.
            if (result.Get() == 0)
            {
                for (int i = 0, max = PlayerInfomation.Instance.MineHoleInviteInfoList.Count; i < max; ++i)
                {
                    MineHoleInviteInfo info = PlayerInfomation.Instance.MineHoleInviteInfoList[i];
                    if (info.ID.Equals(ID))
                    {
                        // The break is needed because Remove shortens the list while the loop
                        // still uses the cached max. Going on after a removal would read past the
                        // new end. Only the first invite with the matching ID is removed.
                        PlayerInfomation.Instance.MineHoleInviteInfoList.Remove(info);
                        MenuObject.Instance.On_RemoveMineHoleInvite(ID);
                        break;
                    }
                }
                // Called on every successful accept, even when no stored invite had that ID and
                // nothing was removed.
                MenuObject.Instance.On_acceptInviteForMineHoleResult(ID, account);

            }
            else {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }
        public void On_getAttackCoinResult(EServerErrorType result)
        {
            LogManager.Log_Debug("On_getAttackCoinResult:" + EServerErrorTypeLoc.GetLocalizedString(result));
        }
        /// <summary>
        /// The num value is only logged. The menu callback gets no arguments.
        /// </summary>
        public void On_GetMaxHopeBuyNumResult(int num)
        {
            LogManager.Log_Debug("On_GetMaxHopeBuyNumResult:" + num);
            MenuObject.Instance.On_GetMaxHopeBuyNumResult();
        }
        public void On_sendMyAssistantMineInfoList(vectorMineHoleSimpleInfo mineinfoSimpleVec)
        {
            LogManager.Log_Debug("On_sendMyAssistantMineInfoList:" + mineinfoSimpleVec.Count);
            for (int i = 0; i < mineinfoSimpleVec.Count; i++)
            {
                MineHoleSimpleInfo info = (MineHoleSimpleInfo)mineinfoSimpleVec[i];
            }
            // The stored assistant-mine list is replaced wholesale by the received vector.
            PlayerInfomation.Instance.MyAssistantMineInfoList = mineinfoSimpleVec;
        }

        public void On_requestMineInviterdetailsAck(EServerErrorType result, MineHoleSimpleInfo minesimpleInfo)
        {
            LogManager.Log_Debug("On_requestMineInviterdetailsAck:" + EServerErrorTypeLoc.GetLocalizedString(result));
        }

        public void On_EquipAssitantCardResult(vectorInt slotvec, EServerErrorType result)
        {
            LogManager.Log_Debug("On_EquipAssitantCardResult:" + EServerErrorTypeLoc.GetLocalizedString(result));
        }
        public void On_UpdateActivityRecData(ActivityRecMap activityRecData)
        {
            LogManager.Log_Debug("On_UpdateActivityRecData");
        }
        /// <summary>
        /// Inserts or updates one assistant mine by mineID and tells the menu which of the two
        /// happened.
        /// </summary>
        public void On_updateMyAssistantMineInfo(MineHoleSimpleInfo mineinfoSimple)
        {
            LogManager.Log_Debug("On_updateMyAssistantMineInfo");
            bool isExist = false;
            for (int i = 0, max = PlayerInfomation.Instance.MyAssistantMineInfoList.Count; i < max; ++i)
            {
                MineHoleSimpleInfo info = (MineHoleSimpleInfo)PlayerInfomation.Instance.MyAssistantMineInfoList[i];
                if (info.mineID.Equals(mineinfoSimple.mineID))
                {
                    isExist = true;
                    // RemoveAt followed by break keeps the index loop valid. Only the first
                    // matching entry is dropped.
                    PlayerInfomation.Instance.MyAssistantMineInfoList.RemoveAt(i);
                    break;
                }
            }
            // The new info is always appended at the end. An updated mine therefore moves from its
            // old index to the tail of the list. For example, updating the first of three entries
            // leaves it third.
            PlayerInfomation.Instance.MyAssistantMineInfoList.Add(mineinfoSimple);
            // isExist picks the UPDATE_RESULT value: Update when an old entry was replaced, Add
            // when the mine was new.
            if (isExist)
            {
                MenuObject.Instance.On_UpdateMyAssistantMineInfo(UPDATE_RESULT.Update, mineinfoSimple);
            }
            else
            {
                MenuObject.Instance.On_UpdateMyAssistantMineInfo(UPDATE_RESULT.Add, mineinfoSimple);
            }
        }
        public void On_inviteSharingMineHoleResult(EServerErrorType result, MineHoleInviteInfo inviteInfo)
        {
        }
        public void On_updateMineInviteInfo(MineHoleInviteInfo mineholeInviteInfo)
        {
            MenuObject.Instance.On_updateMineInviteInfo(mineholeInviteInfo);
        }
        public void On_UpdatePushNotificationNum(vectorInt intvec)
        {
            // Replaces the stored notification counts with the server vector without any merging.
            PlayerInfomation.Instance.NotificationVec = intvec;
        }
        public void On_selectPushNumAck(vectorInt numList, EServerErrorType returnCode)
        {
            
            // The returned counts are stored whatever returnCode is. The popup then shows the
            // code's localized string, so a successful ack also produces a popup.
            PlayerInfomation.Instance.NotificationVec = numList;
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(returnCode));
        }

        public void On_VipShop_request_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems VipShopItems)
        {
            LogManager.Log_Debug(string.Format("On_VipShop_request_succeed:{0}:{1}:{2}:{3}:{4}",
                NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, VipShopItems.Count));

            PanelManagerCtrl.HideWait();
            // NextRefreshTime arrives as UInt32 and is cast to int. In the default unchecked
            // context, values above int.MaxValue wrap, so 3000000000 becomes -1294967296.
            MenuObject.Instance.On_VipShop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, VipShopItems);
        }
        public void On_VipShop_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_VipShop_request_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));

            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

        public void On_VipShop_refresh_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems VipShopItems)
        {
            LogManager.Log_Debug(string.Format("On_VipShop_refresh_succeed:{0}:{1}:{2}:{3}:{4}",
                NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, VipShopItems.Count));

            PanelManagerCtrl.HideWait();
            // A refresh success goes to the same menu handler as a request success, so the menu
            // cannot tell the two apart from this call.
            MenuObject.Instance.On_VipShop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, VipShopItems);
        }
        public void On_VipShop_refresh_failed(EServerErrorType errorIndex)
        {
            // Code 37 goes to MenuObject.On_NoEnoughGold instead of a popup. Every other code is
            // shown as a localized popup.
            LogManager.Log_Error(string.Format("On_VipShop_refresh_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));

            PanelManagerCtrl.HideWait();
            if (errorIndex.Get() == 37)//37 = 钻石不足
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }
        public void On_VipShop_buy_succeed(int Postion, int Id, int BuyCount)
        {
			// Only calls the menu's VIP buy handler. Unlike the other shops' buy successes, no
			// confirmation popup is shown here.
			LogManager.Log_Error(string.Format("On_VipShop_buy_succeed:{0},{1},{2}", Postion, Id, BuyCount));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_VipShop_buy_succeed(Postion, Id, BuyCount);
        }
        public void On_VipShop_buy_failed(EServerErrorType errorIndex)
        {
            // The numeric code is appended to the log as well as its localized text.
            LogManager.Log_Error(string.Format("On_VipShop_buy_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)) + "errorIndex:" + errorIndex.Get());

            PanelManagerCtrl.HideWait();
            // Codes 37 and 314 both go to On_NoEnoughGold, and 208 goes to On_GoToVip. Any other
            // code falls through to the localized popup.
            if (errorIndex.Get() == 37)//37 = 钻石不足
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else if (errorIndex.Get() == 208)
            {
                MenuObject.Instance.On_GoToVip();
            }
            else if (errorIndex.Get() == 314)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }

        public void On_ArenaPvpShop_request_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems ArenaPvpShopItems)
        {
            LogManager.Log_Debug(string.Format("On_ArenaPvpShop_request_succeed:{0}:{1}:{2}:{3}:{4}",
                NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, ArenaPvpShopItems.Count));

            PanelManagerCtrl.HideWait();
            // The arena, lost island and raid boss shops all route request and refresh successes
            // to the shared On_Shop_request_succeed, with the same UInt32-to-int cast of
            // NextRefreshTime.
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, ArenaPvpShopItems);
        }
        public void On_ArenaPvpShop_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_ArenaPvpShop_request_failed :{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

        public void On_ArenaPvpShop_refresh_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems ArenaPvpShopItems)
        {
            LogManager.Log_Debug(string.Format("On_ArenaPvpShop_refresh_succeed:{0}:{1}:{2}:{3}:{4}",
                NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, ArenaPvpShopItems.Count));

            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, ArenaPvpShopItems);
        }
        public void On_ArenaPvpShop_refresh_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_ArenaPvpShop_refresh_failed :{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));

            PanelManagerCtrl.HideWait();
            if (errorIndex.Get() == 37)//37 = 钻石不足
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }
        public void On_ArenaPvpShop_buy_succeed(int Postion, int Id, int BuyCount)
        {
			LogManager.Log_Error(string.Format("On_ArenaPvpShop_buy_succeed:{0},{1},{2}", Postion, Id, BuyCount));
            PanelManagerCtrl.HideWait();
            // The confirmation popup is the localized text for code 0, built on the spot. It is
            // shown before the menu updates the bought slot.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)));
            MenuObject.Instance.On_Shop_buy_succeed(Postion, Id, BuyCount);
        }
        public void On_ArenaPvpShop_buy_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Error(string.Format("On_ArenaPvpShop_buy_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));

            PanelManagerCtrl.HideWait();
            // The popup text is a fixed localized key whatever errorIndex holds. The actual code
            // only reaches the log.
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("ePvpShop_LessPvpMoney"));
        }
        
        public void On_LostIslandShop_request_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems LostIslandShopItems)
        {
            LogManager.Log_Debug(string.Format("On_LostIslandShop_request_succeed:{0}:{1}:{2}:{3}:{4}",
                NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, LostIslandShopItems.Count));

            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, LostIslandShopItems);
        }
        public void On_LostIslandShop_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_LostIslandShop_request_failed :{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

        public void On_LostIslandShop_refresh_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems LostIslandShopItems)
        {
            LogManager.Log_Debug(string.Format("On_LostIslandShop_refresh_succeed:{0}:{1}:{2}:{3}:{4}",
                NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, LostIslandShopItems.Count));

            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, LostIslandShopItems);
        }
        public void On_LostIslandShop_refresh_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_ArenaPvpShop_refresh_failed :{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));

            PanelManagerCtrl.HideWait();
            if (errorIndex.Get() == 37)//37 = 钻石不足
            {
                // Same code-37 routing as the other refresh failures. Any other code gets the
                // localized popup.
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }
        public void On_LostIslandShop_buy_succeed(int Postion, int Id, int BuyCount)
        {
			LogManager.Log_Error(string.Format("On_LostIslandShop_buy_succeed:{0},{1},{2}", Postion, Id, BuyCount));
            PanelManagerCtrl.HideWait();
            // Uses the same success pattern as the arena shop: hide the wait panel, show the
            // code-0 popup, then update the shared shop UI.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)));
            MenuObject.Instance.On_Shop_buy_succeed(Postion, Id, BuyCount);
        }
        public void On_LostIslandShop_buy_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Error(string.Format("On_ArenaPvpShop_buy_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));

            PanelManagerCtrl.HideWait();
            // Every buy failure shows this one fixed localized message. errorIndex is only logged.
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eLostShop_NotEnoughHonor"));
        }

        public void On_RaidBossShop_request_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems RaidBossShopItems)
        {
            LogManager.Log_Debug(string.Format("On_RaidBossShop_request_succeed:{0}:{1}:{2}:{3}:{4}",
                NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, RaidBossShopItems.Count));

            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, RaidBossShopItems);
        }
        public void On_RaidBossShop_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_RaidBossShop_request_failed :{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }

        public void On_RaidBossShop_refresh_succeed(UInt32 NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems RaidBossShopItems)
        {
            LogManager.Log_Debug(string.Format("On_RaidBossShop_refresh_succeed:{0}:{1}:{2}:{3}:{4}",
                NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, RaidBossShopItems.Count));

            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, RaidBossShopItems);
        }
        public void On_RaidBossShop_refresh_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_RaidBossShop_refresh_failed :{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));

            PanelManagerCtrl.HideWait();
            // As with the other shops, only code 37 skips the popup and goes to On_NoEnoughGold.
            if (errorIndex.Get() == 37)//37 = 钻石不足
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }
        public void On_RaidBossShop_buy_succeed(int Postion, int Id, int BuyCount)
        {
			LogManager.Log_Error(string.Format("On_RaidBossShop_buy_succeed:{0},{1},{2}", Postion, Id, BuyCount));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)));
            MenuObject.Instance.On_Shop_buy_succeed(Postion, Id, BuyCount);
        }
        public void On_RaidBossShop_buy_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Error(string.Format("On_RaidBossShop_buy_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));

            PanelManagerCtrl.HideWait();
            // Fixed message for any raid boss shop buy failure, whatever the code.
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eGS_LessMoney_RaidStone"));
        }

        public void On_UpdateServerCode(int serverCode)
        {
            LogManager.Log_Debug("On_UpdateServerCode:" + serverCode);
            // The server code is stored before the menu callback, which takes no arguments.
            PlayerInfomation.Instance.ServerCode = serverCode;
            MenuObject.Instance.On_UpdateServerCode();
        }

        public void On_InviteFriendCodeResult(EServerErrorType result, string friendcode)
        {
            LogManager.Log_Debug("On_InviteFriendCodeResult " + result.GetString());
            PanelManagerCtrl.HideWait();
            // The referrer code is saved only on success. On failure the menu's fail handler runs
            // before the error popup appears.
            if (result.Get() == 0)
            {
                PlayerInfomation.Instance.Friendreferrer = friendcode;
                MenuObject.Instance.On_InviteOK();
            }
            else
            {
                MenuObject.Instance.On_InviteFail();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }
        public void On_GetLeaderboardDetailInfoResult(SLeaderBoardDetailInfo leaderboardDetailInfo)
        {
            // The log line reads cardArray.iteminfos.Count, so the detail info, its card array and
            // its item list must all be non-null or this throws before HideWait runs.
            LogManager.Log_Debug("On_GetLeaderboardDetailInfoResult" + leaderboardDetailInfo.cardArray.iteminfos.Count);
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_GetLeaderboardDetailInfoResult(leaderboardDetailInfo);
        }

        public void On_UpdateMapActivityData(MapActivityDataMap mapActivityData)
        {
        }
        #region Fight5（神秘轮盘）
        public void On_Fight5_FightCount_Notify(int CanFightCount, uint NextAddFightCountTime)
        {
            LogManager.Log_Debug("On_Fight5_FightCount_Notify,CanFightCount:" + CanFightCount + ",NextAddFightCountTime:" + NextAddFightCountTime);
            // The count and recovery time are copied only when Fight5 data has already been
            // loaded. The menu is notified either way, so it may get this before any data exists.
            if (PlayerInfomation.Instance.Fight5Data != null)
            {
                PlayerInfomation.Instance.Fight5Data.NumberOfAttack = CanFightCount;
                PlayerInfomation.Instance.Fight5Data.NextRecoverTime = NextAddFightCountTime;
            }
            MenuObject.Instance.On_Fight5_FightCount_Notify();
        }
        public void On_Fight5_Data_request_succeed(Fight5_Data Data)
        {
            LogManager.Log_Debug("On_Fight5_Data_request_succeed,CurrentRound:" + Data.CurrentRound + ",NumberOfAttack:" + Data.NumberOfAttack);
            // The whole Fight5_Data object is replaced and Fight5Money is mirrored into its own
            // field, so later code can read the money without going through Fight5Data.
            PlayerInfomation.Instance.Fight5Data = Data;
            PlayerInfomation.Instance.Fight5Money = Data.Fight5Money;
            MenuObject.Instance.On_Fight5_Data_request(true);
        }
        public void On_Fight5_Data_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_Fight5_Data_request_failed");
            MenuObject.Instance.On_Fight5_Data_request(false);
        }
        public void On_Fight5_SelectBaseScore_request_succeed(int LoseRound5BeforeInOnHour, Fight5_Data Data)
        {
            // The log dereferences Data.OpponentData, so Data and its opponent collection must be
            // non-null.
            LogManager.Log_Debug("On_Fight5_SelectBaseScore_request_succeed:" + LoseRound5BeforeInOnHour + "Data:" + Data.OpponentData.Count + "Data:" + Data.CurrentRound + "CurrentRoundOpenCardWhich:" + Data.CurrentRoundOpenCardWhich);

            PanelManagerCtrl.HideWait();

            // The old TodayScore has to be copied into BeforeTodayScore before Fight5Data is
            // replaced on the next line. Swapping the two lines would save the new score as the
            // "before" value. This also needs Fight5Data to be loaded already.
            PlayerInfomation.Instance.BeforeTodayScore = PlayerInfomation.Instance.Fight5Data.TodayScore;
            PlayerInfomation.Instance.Fight5Data = Data;
            PlayerInfomation.Instance.Fight5Money = Data.Fight5Money;
            MenuObject.Instance.On_Fight5_SelectBaseScore_request_succeed(Data.SelectScore);
        }
        public void On_Fight5_SelectBaseScore_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_Fight5_SelectBaseScore_request_failed");
            PanelManagerCtrl.HideWait();
            // Code 329 goes to On_NoEnoughGold. Any other code is shown as a localized popup.
            if (errorIndex.Get()==329)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            }
        }
        public void On_Fight5_OpenCard_request_succeed(int CardPostion)
        {
            LogManager.Log_Debug("On_Fight5_OpenCard_request_succeed:" + CardPostion);
            PanelManagerCtrl.HideWait();
            if (PlayerInfomation.Instance.Fight5Data != null)
            {
                // CardPostion is 0-based. CardFlag converts it to 1..4, which the chain maps to
                // bit values 1, 2, 4 and 8, that is 1 shifted left by the position. Positions
                // outside 0..3 leave New at 0, so the mask does not change.
                int CardFlag = CardPostion + 1;
                int Old = (int)PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardWhich;
                int New = 0;
                if (CardFlag == 1)
                {
                    New = 1;
                }
                else if (CardFlag == 2)
                {
                    New = 2;
                }
                else if (CardFlag == 3)
                {
                    New = 4;
                }
                else if (CardFlag == 4)
                {
                    New = 8;
                }
                // The new bit is ORed into the open-card mask. For example, Old = 5 (cards 0 and 2
                // open) and CardPostion = 1 gives New = 2 and a mask of 7. Opening an already open
                // card leaves the mask unchanged.
                PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardWhich = (uint)(Old | New);
                int Count = PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount;
                Count++;
                // The open count goes up by one but is held at 3. A fourth open, or a repeat of an
                // already open card, still leaves 3.
                PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount = Count >= 3 ? 3 : Count;
            }
            // The menu is notified even when Fight5Data is null and no local state changed.
            MenuObject.Instance.On_Fight5_OpenCard_request_succeed(CardPostion);
        }
        public void On_Fight5_OpenCard_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Error("On_Fight5_OpenCard_request_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_Fight5_StartFight_request_succeed(Fight5_FightType FightType, int Postion)
        {
            LogManager.Log_Debug("On_Fight5_StartFight_request_succeed");
            PanelManagerCtrl.HideWait();
            // GameType 9 and MapID -4 are set before LoadScene, in the same way as the mine-hole
            // PvP start. FightType and Postion are only received, not stored.
            PlayerInfomation.Instance.GameType = 9;
            PlayerInfomation.Instance.MapID = -4;
            UIManager.LoadScene("Menu_Battle");
        }
        public void On_Fight5_StartFight_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_Fight5_StartFight_request_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        public void On_Fight5_ClearFight_request_succeed(int Type, Fight5_Data Data)
        {
            LogManager.Log_Error("On_Fight5_ClearFight_request_succeed:Type:" + Type + "CurrentRound:" + Data.CurrentRound + "OpponentData:" + Data.OpponentData.Count + "Data.Round5LoseTime:" + Data.Round5LoseTime + "Data:" + Data.CurrentRoundOpenCardWhich);
            // TodayScore is snapshotted from the old Fight5Data before the replacement below. It
            // needs Fight5Data to be non-null.
            PlayerInfomation.Instance.BeforeTodayScore = PlayerInfomation.Instance.Fight5Data.TodayScore;
            // Type 0 only hides the wait panel and shows the code-0 popup. Types 1 and 2 snapshot
            // the old round data and trigger game over. Any other Type does neither, but the data
            // replacement and both menu callbacks still run.
            if (Type == 0)
            {
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)));
            }
            else if (Type == 1 || Type == 2)
            {
                // The round and round score have to come from the old data, so this must stay
                // above the assignment of Data to Fight5Data.
                PlayerInfomation.Instance.BeforeRound = PlayerInfomation.Instance.Fight5Data.CurrentRound;
                PlayerInfomation.Instance.BeforeRoundScore = PlayerInfomation.Instance.Fight5Data.CurrentRoundScore;
                MenuObject.Instance.On_FiveBattleGameOver();
            }
            // Fight5Money is not refreshed here, unlike the data-request and select-score
            // successes. Only the Fight5Data object is replaced.
            PlayerInfomation.Instance.Fight5Data = Data;
            // Both menu refreshes run after the new data is stored, for every Type value.
            MenuObject.Instance.On_Fight5_ClearFight_request();
            MenuObject.Instance.On_UpdateFight5RankInfo();
        }
        public void On_Fight5_ClearFight_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_ClearFight_request_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));

            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex));
        }
        #endregion
    }
}
