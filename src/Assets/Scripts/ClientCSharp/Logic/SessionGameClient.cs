/*
 * Handles server responses for equipment, achievements, mail, daily counters, month cards, the
 * lost island mode, sweeps, VIP, purchases, recharges, first-charge rewards and guilds, as one
 * part of a partial client class that implements the game protocol's callback interface. Most
 * handlers follow one shape: log, hide the wait indicator, then treat a result whose Get() is zero
 * as success. On success they write into the shared PlayerInfomation singleton and then tell the
 * MenuObject singleton to refresh its views. On failure they show a popup with the localized error
 * text. Some handlers only store state the server pushes, and the guild handlers send follow-up
 * requests, so one guild response can start several more round trips.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ClientCSharp.Logic
{
    partial class SessionGameClient :ProtocolGame_ICallbackReceiver
    {

        /// <summary>
        /// The menu is notified before the result is checked, so On_PutOnEquipmentResult runs on
        /// both success and failure, and a failure also adds the localized error popup.
        /// </summary>
        public void On_PutOnEquipResult(EServerErrorType result, byte destBagID, uint destSlot, EEquipmentPart destEquipPart, Int32 equipSlot)
        {
            LogManager.Log_Debug("On_PutOnEquipResult: "+result.GetString());
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_PutOnEquipmentResult();
            if (result.Get() != 0)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// On success the source bag, slot and equip slot are handed to the menu so it can locate
        /// the evolved item. On failure only the popup is shown and the menu gets no call.
        /// </summary>
        public void On_EvolveEquipResult(EServerErrorType reason, byte srcbagID, uint srcslot, int equipslot)
        {
            LogManager.Log_Debug("On_EvolveEquipResult: "+reason.GetString());
            PanelManagerCtrl.HideWait();
            if (reason.Get() == 0)
            { 
                MenuObject.Instance.On_EvolveEquipResult(srcbagID, srcslot, equipslot);

            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }

        /// <summary>
        /// On success the menu gets a parameterless notice. Any nonzero code shows the localized
        /// error instead.
        /// </summary>
        public void On_RequestAutoEquipResult(EServerErrorType reason)
        {
            LogManager.Log_Debug("On_RequestAutoEquipResult: "+reason.GetString());
            PanelManagerCtrl.HideWait();
            if (reason.Get() == 0)
            {
                MenuObject.Instance.On_RequestAutoEquipResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }

        /// <summary>
        /// Failure both shows the localized error and calls On_LevelupEquipFail, so the menu gets a
        /// callback on either path, unlike the evolve handler where failure produces only a popup.
        /// </summary>
        public void On_LevelupEquipResult(EServerErrorType result, byte srcbagID, uint srcslot, int equipslot)
        {
            LogManager.Log_Debug("On_LevelupEquipResult: "+result.GetString());
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_LevelupEquipResult(srcbagID, srcslot, equipslot);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
                MenuObject.Instance.On_LevelupEquipFail();
            }
        }

        /// <summary>
        /// The reason is only logged. On_UninstallEquipOk is called whatever the server returned,
        /// and no error popup is shown.
        /// </summary>
        public void On_UninstallEquipResult(EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug("On_UninstallEquipResult: "+reason.GetString());
            MenuObject.Instance.On_UninstallEquipOk();
        }


        /// <summary>
        /// Records whether the completed achievement's reward is flagged, then picks the menu path
        /// from that flag.
        /// </summary>
        public void On_SendCompleteAchievement(EServerErrorType reason,int AchievementID, bool rewardFlag,int rewardID)
        {
            LogManager.Log_Debug("On_SendCompleteAchievement AchievementID: " + AchievementID);
            PanelManagerCtrl.HideWait();
            if (reason.Get() == 0)
            {
                // Update-or-insert keeps one entry per achievement ID, so a repeated completion
                // notice overwrites the stored flag instead of adding a second entry.
                if (PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(AchievementID))
                {
                    PlayerInfomation.Instance.AchievementRewardFlag[AchievementID] = rewardFlag;
                }
                else
                { 
                    PlayerInfomation.Instance.AchievementRewardFlag.Add(AchievementID,rewardFlag);
                }

                // For example, ID 12 with flag false stores false under key 12, then calls
                // AchievementManager.OnComplete(12) and On_UpdateCompleteAchievement. With flag
                // true the manager is skipped and the menu gets On_CompleteAchievement.
                if (rewardFlag)
                {
                    MenuObject.Instance.On_CompleteAchievement(AchievementID, rewardID);
                }
                else
                {
                    AchievementManager.OnComplete(AchievementID);
                    MenuObject.Instance.On_UpdateCompleteAchievement(AchievementID, rewardID);
                }
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
            // Icons are reset after both success and failure, so badge state is recalculated even
            // when the server rejected the request.
            MenuObject.Instance.On_ResetIcon();
        }

        /// <summary>
        /// Bulk load of completed achievements. Each entry's rewardflag is merged into
        /// AchievementRewardFlag by key, existing keys are overwritten, and keys absent from the
        /// message keep their old values.
        /// </summary>
        public void On_SendmapCompletedAchievement(mapCompletedAchievement completedAchievement)
        {
            LogManager.Log_Debug("On_SendmapCompletedAchievement");
            foreach (var achievement in completedAchievement)
            {
                Int32 achievementID =  achievement.Key;  
                if (PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(achievementID))
                {
                    PlayerInfomation.Instance.AchievementRewardFlag[achievementID] = achievement.Value.rewardflag;
                }
                else
                {
                    PlayerInfomation.Instance.AchievementRewardFlag.Add(achievement.Key, achievement.Value.rewardflag);
                }
            }
            // The flag map is filled before the whole map goes to
            // AchievementManager.OnInitCompleted, so the stored flags are current when the manager
            // is called.
            AchievementManager.OnInitCompleted(completedAchievement);
            MenuObject.Instance.On_ResetIcon();
        }

        /// <summary>
        /// Bulk load of criteria progress. Each whole CriteriaProgress value is merged into
        /// AchievementProgress by criterion ID, and the achievement manager is initialised only
        /// after the loop.
        /// </summary>
        public void On_SendmapCriteriaProgress(mapCriteriaProgress mapCriteriaProgress)
        {
            LogManager.Log_Debug("On_SendmapCriteriaProgress");
            foreach (var criteria in mapCriteriaProgress)
            {
                Int32 criteriaID =  criteria.Key; 
                if (PlayerInfomation.Instance.AchievementProgress.ContainsKey(criteriaID))
                {
                    PlayerInfomation.Instance.AchievementProgress[criteriaID] = criteria.Value;
                }
                else
                {
                    PlayerInfomation.Instance.AchievementProgress.Add(criteriaID,criteria.Value);
                }
            }
            AchievementManager.OnInitCriteriaProgress(mapCriteriaProgress);
            MenuObject.Instance.On_ResetIcon();
        }

        /// <summary>
        /// Single-criterion update pushed by the server. The stored entry is replaced by ID first,
        /// so the map already holds the new value when the menu and the achievement manager are
        /// called.
        /// </summary>
        public void On_UpdateCriteriaProgress(CriteriaProgress criteriaProgress)
        {
            LogManager.Log_Debug("On_UpdateCriteriaProgress");
            if (PlayerInfomation.Instance.AchievementProgress.ContainsKey(criteriaProgress.ID))
            {
                PlayerInfomation.Instance.AchievementProgress[criteriaProgress.ID] = criteriaProgress;
            }
            else
            {
                PlayerInfomation.Instance.AchievementProgress.Add(criteriaProgress.ID, criteriaProgress);
            }
            MenuObject.Instance.On_CriteriaProgress(criteriaProgress);
            AchievementManager.OnProgress(criteriaProgress);
            MenuObject.Instance.On_ResetIcon();
        }

        /// <summary>
        /// Success calls On_SendMailOK, and any other code shows the localized error.
        /// </summary>
        public void On_SendMailResult(EServerErrorType result, SMailInfo mailInfo)
        {
            LogManager.Log_Debug("On_SendMailResult"+EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_SendMailOK();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            // On_MailUpdate runs on every path, so the mail list refreshes whether or not the send
            // succeeded.
            MenuObject.Instance.On_MailUpdate();
        }

        /// <summary>
        /// New mail is added straight into Mails and announced to the menu one message at a time. A
        /// single On_MailUpdate follows the loop. Unlike On_GetPlayerMailResult, no stored entry
        /// with the same id is removed first.
        /// </summary>
        public void On_RecvNewMail(vectorMailInfos vectorMailInfo)
        {
            LogManager.Log_Debug("On_RecvNewMail: "+vectorMailInfo.Count);
            foreach (SMailInfo vectorMail in vectorMailInfo)
            {
                PlayerInfomation.Instance.Mails.Add(vectorMail.id, vectorMail);
                MenuObject.Instance.On_RecvNewMail((long)vectorMail.id);
            }
            MenuObject.Instance.On_MailUpdate();
        }
        /// <summary>
        /// Full mail list from the server. Each message replaces any stored one with the same id by
        /// removing and re-adding it, while stored mail absent from this list is kept.
        /// </summary>
        public void On_GetPlayerMailResult(vectorMailInfos vectorMailInfo)
        {
            LogManager.Log_Debug("On_GetPlayerMailResult"+vectorMailInfo.Count);
            
            foreach (SMailInfo vectorMail in vectorMailInfo)
            {
                if (PlayerInfomation.Instance.Mails.ContainsKey(vectorMail.id))
                {
                    PlayerInfomation.Instance.Mails.Remove((long)vectorMail.id);
                }                 
                PlayerInfomation.Instance.Mails.Add( vectorMail.id,vectorMail);
                
            }
            MenuObject.Instance.On_MailUpdate();
        }

        public void On_DeleteMailResult(EServerErrorType result, vectorUint64 mailIDVec)
        {
        }

        /// <summary>
        /// On success every ID in mailIDVec is converted from UInt64 to long, removed from Mails
        /// and reported to the menu one by one. An empty vector changes nothing but still refreshes
        /// the list.
        /// </summary>
        public void On_DeleteAllMailResult(EServerErrorType result, Int32 mailType, vectorUint64 mailIDVec)
        {

            LogManager.Log_Debug("On_DeleteAllMailResult" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {

                foreach (UInt64 mailID in mailIDVec)
                {
                    PlayerInfomation.Instance.Mails.Remove((long)mailID);
                    MenuObject.Instance.On_DeleteMailOK((long)mailID);
                }
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            MenuObject.Instance.On_MailUpdate();
        }

        public void On_GetMailAllItemsResult(long mailID, EServerErrorType result)
        {
        }

        /// <summary>
        /// Claims all attachments of one mail. On success the steps run in this order: clear the
        /// item list, notify the menu of the claim, drop the mail locally, report the deletion,
        /// then ask the server to delete it.
        /// </summary>
        public void On_GetMailAllResult(long mailID, EServerErrorType result)
        {
            LogManager.Log_Debug("On_GetMailAllResult"+EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                // mailInfo is read before the local entry is removed, because the server delete
                // request at the end still needs the object after Mails no longer holds it.
                SMailInfo mailInfo = PlayerInfomation.Instance.Mails[mailID];

                mailInfo.itemVec.Clear();
                MenuObject.Instance.On_GetMailItem(mailID);

                if (PlayerInfomation.Instance.Mails.ContainsKey(mailID))
                {
                    PlayerInfomation.Instance.Mails.Remove(mailID);
                }
                MenuObject.Instance.On_DeleteMailOK(mailID);
                RequestTool.Request_DeleteMail(mailInfo);//删除 后台 列表
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            // On_MailUpdate runs on both outcomes.
            MenuObject.Instance.On_MailUpdate();
        }

        /// <summary>
        /// When this key type already has an entry, only getnum and lastGetTime are copied onto the
        /// stored value. A key seen for the first time stores the received object itself.
        /// </summary>
        public void On_UpdateLeftTimes(EKeyType type, keyValueInfo KeyValueR)
        {
            LogManager.Log_Debug("On_UpdateLeftTimestype:"+type + "KeyValueR"+KeyValueR.getnum);
            if (PlayerInfomation.Instance.KeyValueRMap.ContainsKey(type.Get()))
            {
                keyValueInfo key = PlayerInfomation.Instance.KeyValueRMap[type.Get()];
                key.getnum = KeyValueR.getnum;
                key.lastGetTime = KeyValueR.lastGetTime;

            }
            else
            {
                PlayerInfomation.Instance.KeyValueRMap.Add(type.Get(), KeyValueR);
            }
            MenuObject.Instance.UpdateLeftTimeMap();
        }

        /// <summary>
        /// The indexer inserts or overwrites each key, so the stored map becomes a merge: keys in
        /// the message take the new values and all others stay. No log or wait handling happens
        /// here.
        /// </summary>
        public void On_SendLeftTimeMap(keyValueInfoMap KeyValueRMap)
        {
            foreach (var key in KeyValueRMap)
            {
                PlayerInfomation.Instance.KeyValueRMap[key.Key] = key.Value;
            }

            MenuObject.Instance.UpdateLeftTimeMap();
        }

        public void On_GetSendHopeEveryDayAck(int timeSection, EServerErrorType returnCode)
        {
        }

        /// <summary>
        /// Two month cards are tracked side by side: the gold card's left days, type and timeout,
        /// and the function card's left days and timeout. All of them are written before the menu
        /// is told to refresh.
        /// </summary>
        public void On_UpdateMonthCardLeftDay(int day, int monthcardTimeout, E_MonthCardType goldCardType, int functionday, E_MonthCardType functionCardType, int functionmonthcardTimeout)
        {
            LogManager.Log_Debug("day:"+day);
            PlayerInfomation.Instance.MonthCardLeftDay = day;
            PlayerInfomation.Instance.MonthCardType = goldCardType;
            PlayerInfomation.Instance.MonthCardTimeOut = monthcardTimeout;

            PlayerInfomation.Instance.FunctionMonthCardLeftDay = functionday;
            PlayerInfomation.Instance.FunctionMonthCardTimeOut = functionmonthcardTimeout;

            MenuObject.Instance.On_UpdateMonthCardLeftDay();
        }

        /// <summary>
        /// Logs at error level on every call. On success the menu receives the reward list and
        /// islandReward is set back to zero, so it holds the value last set by
        /// On_UpdateLostIslandLevel until a successful claim.
        /// </summary>
        public void On_GetIslandRewardResult(EServerErrorType result, vectorRewardItems rewardVec)
        {
            LogManager.Log_Error("On_GetIslandRewardResult" + EServerErrorTypeLoc.GetLocalizedString(result) + "Rewards:" + rewardVec.Count);
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_GetIslandRewardResult(rewardVec);
                PlayerInfomation.Instance.islandReward = 0;
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// On success LostIslandID is set to a fixed starting value. A popup with the success
        /// code's localized text is then shown before the menu hears that the reset succeeded.
        /// </summary>
        public void On_ResetLostIslandResult(EServerErrorType result)
        {
            LogManager.Log_Error("On_ResetLostIslandResult" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();

            if (result.Get() == 0)
            {
                foreach (var item in PlayerInfomation.Instance.CardData)
                {
                    CardInfo cardInfo = item.Value;
                }

                PlayerInfomation.Instance.LostIslandID = 70001;
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
                MenuObject.Instance.On_ResetLostIslandResultOK();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        public void On_SetIslandAttackCardOK(vectorPvPAttackCard vPvp)
        {
            LogManager.Log_Error("On_SetIslandAttackCardOK");
        }

        /// <summary>
        /// On success the card list returned by the server is handed to the menu to set up the
        /// island game.
        /// </summary>
        public void On_CreateIslandGameResult(vectorItemInfos cardVec, EServerErrorType reason)
        {
            LogManager.Log_Error(string.Format("On_CreateIslandGameResult:{0}", cardVec.Count));
            PanelManagerCtrl.HideWait();
            if (reason.Get() == 0)
            {
                MenuObject.Instance.On_CreateIslandGameOk(cardVec);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }

        public void On_QuitIslandGameResult(EServerErrorType result)
        {
            LogManager.Log_Error("On_QuitIslandGameResult");
        }

        /// <summary>
        /// Pushed by the server, with no wait indicator to hide. curLevel is stored in
        /// LostIslandID, the same field the reset handler sets, and islandReward is the value the
        /// reward-claim handler later zeroes.
        /// </summary>
        public void On_UpdateLostIslandLevel(int curLevel, int islandReward, SIslandMemberInfo _SIslandMemberInfo)
        {
            LogManager.Log_Debug(string.Format("On_UpdateLostIslandLevel,curLevel:{0},islandReward:{1}", curLevel, islandReward));
            PlayerInfomation.Instance.LostIslandID = curLevel;
            PlayerInfomation.Instance.islandReward = islandReward;
        }

        /// <summary>
        /// GameType and MapID are written before LoadScene, so they are already stored when
        /// Menu_Battle loads.
        /// </summary>
        public void On_StartIslandGameResult(EServerErrorType result)
        {
            LogManager.Log_Error(string.Format("On_StartIslandGameResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                PlayerInfomation.Instance.GameType = 5;
                PlayerInfomation.Instance.MapID = -2;
                UIManager.LoadScene("Menu_Battle");
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// Failure-only callback that always hides the wait indicator and shows the localized
        /// error.
        /// </summary>
        public void On_SetIslandAttackCardFailed(EServerErrorType result)
        {
            LogManager.Log_Error("On_SetIslandAttackCardFailed");

            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }

        //扫荡
        public void On_SweepMapResult(int mapID, EServerErrorType result, vectorRewardItems reward, vectorRewardItems specialReward)
        {
            LogManager.Log_Debug(string.Format("On_SweepMapResult {0}:{1}:{2}", mapID, result.Get(), reward.Count));
            PanelManagerCtrl.HideWait();
            // Three outcomes are possible. Success passes normal and special rewards to the menu.
            // The daily PVE entry limit gets its own menu prompt instead of the generic popup. Any
            // other code shows the localized error.
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_SweepMap(mapID, reward, specialReward);
            }
            else if (result.Get() == (Int32)EServerErrorType.ESET_PVE_DailyEnterCountLimited)
            {
                MenuObject.Instance.On_PVEMaxCountShowPopUp();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// Uses the same three-way branch as On_SweepMapResult, but the reward lists are of type
        /// vectorSweepReward.
        /// </summary>
        public void On_SupperSweepMapResult(int mapID, EServerErrorType result, vectorSweepReward rewardList, vectorSweepReward specialReward)
        {
            LogManager.Log_Debug(string.Format("On_SupperSweepMapResult {0}:{1}:{2}", mapID, EServerErrorTypeLoc.GetLocalizedString(result), rewardList.Count));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_SupperSweepMap(mapID, rewardList, specialReward);
            }
            else if (result.Get() == (Int32)EServerErrorType.ESET_PVE_DailyEnterCountLimited)
            {
                MenuObject.Instance.On_PVEMaxCountShowPopUp();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// Success shows a popup with the success code's localized text and then notifies the menu.
        /// A gold shortage goes to the menu's own gold prompt instead of a popup.
        /// </summary>
        public void On_BuySweepTicketResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_BuySweepTicketResult {0}", result.Get()));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
                MenuObject.Instance.On_BuyPurgeTicketResult();
            }
            else if (result.Get() == (Int32)EServerErrorType.ESET_Game_GoldNotEnough)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        //VIP
        public void On_UpdateVIPInfo(SVipInfo vipInfo)
        {
            // The menu is refreshed only when the VIP level changes, and the new level is stored
            // before that call. VIPGold and VipMaxLevel are written on every call.
            if (vipInfo.vipLevel != PlayerInfomation.Instance.VIPLevel)
            {
                PlayerInfomation.Instance.VIPLevel = vipInfo.vipLevel;
                MenuObject.Instance.On_UpdateVIPinfo();
            }
            PlayerInfomation.Instance.VIPGold = vipInfo.vipGold;
            // VipMaxLevel is one less than the row count of VIPLevelData, so 11 rows give 10.
            PlayerInfomation.Instance.VipMaxLevel = DataManager.Instance.VIPLevelData.Count - 1;
        }

        public void On_BuyVIPResult(int month, EServerErrorType result)
        { 
        }

        public void On_BuyFreeVIPResult(EServerErrorType result)
        {
        }

        public void On_IsVIPNotify(bool isVIP)
        {
        }

        public void On_updateCrystal(Int32 crystal)
        {
        }

        /// <summary>
        /// Stores the pushed count and then refreshes the menu's display of it.
        /// </summary>
        public void On_UpdateBossLeftNum(int bossLeftNum)
        {
            LogManager.Log_Debug(string.Format("On_UpdateBossLeftNum {0}", bossLeftNum));
            PlayerInfomation.Instance.BossLeftNum = bossLeftNum;
            MenuObject.Instance.On_UpdateBossLeftNum();
        }

        /// <summary>
        /// BossLeftNum is overwritten with the server's count before the result is checked, so even
        /// a failed purchase updates the stored number. Success also refreshes the menu, and both
        /// paths show a localized popup.
        /// </summary>
        public void On_BuyBossNumResult(int bossLeftNum, EServerErrorType result)
        {
            LogManager.Log_Error(string.Format("On_BuyBossNumResult ",new object[]{}));
            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.BossLeftNum = bossLeftNum;
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_UpdateBossLeftNum();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);

            }
        }

        /// <summary>
        /// Four outcomes are possible. Success forwards the purchase data. Exhausted touch times
        /// and a gold shortage each open their own menu prompt. Any other code shows the localized
        /// error.
        /// </summary>
        public void On_BuyCoinResult(EServerErrorType result, SBuyCoinData buyData)
        {
            LogManager.Log_Debug("On_BuyCoinResult"+ EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_BuyCoinResult(buyData);
            }
            else if (result.Get() == (int)EServerErrorType.ESET_Game_TouchTimesNotEnough)
            {
                MenuObject.Instance.On_TouchStoneShowPopUp();
            }
            else if (result.Get() == (Int32)EServerErrorType.ESET_Game_GoldNotEnough)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// Batch version. On success each SBuyCoinData entry is passed, in order, to the same menu
        /// handler used for a single purchase, so three entries give three On_BuyCoinResult calls.
        /// There is no gold-shortage branch here, so that code reaches the generic popup.
        /// </summary>
        public void On_BuyCoinSupperResult(EServerErrorType result, vectorBuyCoinData buyDataVec)
        {
            LogManager.Log_Debug("On_BuyCoinResult"+ EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                for (Int32 i = 0; i < buyDataVec.Count; i++)
                {
                    MenuObject.Instance.On_BuyCoinResult(buyDataVec[i]);
                }
                
            }
            else if (result.Get() == (int)EServerErrorType.ESET_Game_TouchTimesNotEnough)
            {
                MenuObject.Instance.On_TouchStoneShowPopUp();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// Energy is refreshed on success, or the error is shown on failure.
        /// </summary>
        public void On_BuyHopeResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_BuyHopeResult " + result.GetString(), new object[] { }));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_EnergyUpdate();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);

            }
            // On_RepeatAction gets true only when the result is zero, and it runs after either
            // branch.
            MenuObject.Instance.On_RepeatAction(result.Get() == 0);
        }

        /// <summary>
        /// Stores the pushed free-draw count before the menu reads it for its refresh.
        /// </summary>
        public void On_UpdateFreeDrawCount(Int32 count)
        {
            LogManager.Log_Debug("On_UpdateFreeDrawCount" + count);
            PlayerInfomation.Instance.ShopFreeDrawCount = count;
            MenuObject.Instance.On_UpdateFreeDrawCount();
        }

        /// <summary>
        /// The gold amount is posted to ChargeManager as a "charge" message before the UI is
        /// updated. A fixed localized success popup follows, with no result code to check.
        /// </summary>
        public void On_RechargeGold(int gold)
        {
            ChargeManager.Instance.PostMessage("charge", new object[]{gold});
            LogManager.Log_Debug("On_RechargeGold:"+gold);
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"),null);
            MenuObject.Instance.On_ChargeOK();
        }

        /// <summary>
        /// Follows the same sequence as On_RechargeGold, but the gold amount is formatted into a
        /// localized month-card message.
        /// </summary>
        public void On_RechargeMonthCardOK(int gold,E_MonthCardType monthCardType)
        {
            ChargeManager.Instance.PostMessage("charge", new object[] { gold });
            LogManager.Log_Debug("On_RechargeMonthCardOK:"+gold);
            PanelManagerCtrl.HideWait();

            String message = string.Format(StringLoc.Loc("eRechargeMonthCardSuccess"), gold);//超级月卡,月卡
            PanelManagerCtrl.ShowPopup(message, null);

            MenuObject.Instance.On_ChargeOK();
        }

        /// <summary>
        /// On success both flags are stored before the menu receives the reward list, so they are
        /// already in PlayerInfomation when the menu builds its view.
        /// </summary>
        public void On_RequestFirstChargeRewardBagResult(EServerErrorType result,bool isCharged,vectorRewardItems vectorItem,bool isGotten)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug(string.Format("On_RequestFirstChargeRewardBagResult isCharged:{0} vectorItem:{1} isGotten:{2}",isCharged, vectorItem.Count, isGotten));
            if (result.Get() == 0)
            {
                PlayerInfomation.Instance.isFirstCharged = isCharged;
                PlayerInfomation.Instance.isGotten = isGotten; 
                MenuObject.Instance.RequestFirstChargeRewardBag(vectorItem);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// Success marks the first-charge reward as taken locally, without waiting for new state
        /// from the server.
        /// </summary>
        public void On_GetFirstChargeRewardBagResult(EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug("On_GetFirstChargeRewardBagResult:"+EServerErrorTypeLoc.GetLocalizedString(result));
            if (result.Get() == 0)
            {
                PlayerInfomation.Instance.isGotten = true;
                MenuObject.Instance.On_GetFirstChargeRewardBagResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// Clearing and then refilling makes the stored map an exact copy of the message, unlike
        /// the merge used for the left-time map. An empty message leaves it empty.
        /// </summary>
        public void On_UpdateFirstCharge(mapIntInt firstRechardData)
        {
            LogManager.Log_Debug("On_UpdateFirstCharge");
            PlayerInfomation.Instance.firstRechardData.Clear();
            foreach (var entry in firstRechardData)
            {
                int key = entry.Key;
                int value = entry.Value;

                PlayerInfomation.Instance.firstRechardData.Add(key, value);
            }
        }


        /// <summary>
        /// Success and failure each get a menu callback for card enhancement. Failure shows the
        /// error popup before On_CardEnhanceFail.
        /// </summary>
        public void On_UseDevilFruitResult(EServerErrorType reason)
        {
            LogManager.Log_Error(string.Format("On_UseDevilFruitResult {0}", reason.GetString()));
            PanelManagerCtrl.HideWait();
            if (reason.Get() == 0)
            {

                MenuObject.Instance.On_CardEnhanceOK();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
                MenuObject.Instance.On_CardEnhanceFail();
            }
        }

        /// <summary>
        /// A positive guild ID sends the guild data request, whose reply arrives in
        /// On_GuildDataResults. Zero clears the stored clan and refreshes the applicant view.
        /// </summary>
        public void On_PostGuildId(UInt64 GuildId)
        {
            LogManager.Log_Error("On_PostGuildId " + GuildId);
            if (GuildId > 0)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDataRequest());
            }
            else
            {
                PlayerInfomation.Instance.Clan = null;
                MenuObject.Instance.On_ClanApplicant();
                
            }
            // The IsPostGuildId flag lets On_PostGuild fire only on the first call while the flag
            // is clear. Later calls skip it.
            if (!PlayerInfomation.Instance.IsPostGuildId)
            {
                PlayerInfomation.Instance.IsPostGuildId = true;
                MenuObject.Instance.On_PostGuild();
            }
        }

        /// <summary>
        /// Copies the protocol vector into a List so the menu gets a standard collection.
        /// ServerGuildCount is passed through unchanged.
        /// </summary>
        public void On_GuildRefreshResults(int Type, vectorGuildInfos GuildInfos, int ServerGuildCount)
        {
            LogManager.Log_Debug("On_GuildRefreshResults " + GuildInfos.Count + "Type" + Type);
            List<GuildInfo> ClanList = new List<GuildInfo>();
            foreach (GuildInfo clan in GuildInfos)
            {
                ClanList.Add(clan);
            }
            MenuObject.Instance.On_RefreshClanList(ClanList, ServerGuildCount);
        }

        /// <summary>
        /// Rebuilds the stored clan from the full guild snapshot and updates the menu. It then
        /// sends four follow-up requests: applicants, hire card list, player hire card and player
        /// use card.
        /// </summary>
        public void On_GuildDataResults(GuildProperty SelfGuildInfo, vectorGuildMemberInfos MemberDataInfos, GuildFurnaceInfo GuildFuranceInfo)
        {
            LogManager.Log_Debug("On_GuildDataResultsSelfGuildInfo.GuildId" + SelfGuildInfo.GuildId + "MemberDataInfos.Count" + MemberDataInfos.Count);
            PanelManagerCtrl.HideWait();
            // The applicant reply is handled by On_GuildApplicantListResults, which ignores the
            // list unless Clan is set, so this assignment must stay ahead of the requests below.
            PlayerInfomation.Instance.Clan = new MyClanInfo(SelfGuildInfo, MemberDataInfos,GuildFuranceInfo);
            MenuObject.Instance.On_ClanUpdate(SelfGuildInfo, MemberDataInfos);
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildApplicantListRequest());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetHireCardList());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetPlayerHireCard());
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetPlayerUseCard());

        }

        /// <summary>
        /// Ignored when no clan is stored, because the list is attached to the stored MyClanInfo.
        /// </summary>
        public void On_GuildApplicantListResults(vectorGuildApplicantInfos ApplicantList)
        {
            if (PlayerInfomation.Instance.Clan != null)
            {
                PlayerInfomation.Instance.Clan.SetApplicant(ApplicantList);
                MenuObject.Instance.On_ClanApplicant();
            }
        }

        /// <summary>
        /// A search hit becomes a one-item list, and a null result gives an empty list, the same
        /// shape On_GuildSearchFailed sends. Either way the menu always gets a list.
        /// </summary>
        public void On_GuildSearchSucceed(GuildInfo GuildInfo)
        {
            LogManager.Log_Debug("On_GuildSearchResults ");
            List<GuildInfo> searchClanList = new List<GuildInfo>();
            if (GuildInfo != null)
            {
                searchClanList.Add(GuildInfo);
            }
            MenuObject.Instance.On_SearchClanList(searchClanList);
        }

        /// <summary>
        /// Shows the error and also clears the menu's search results by passing an empty list.
        /// </summary>
        public void On_GuildSearchFailed(EServerErrorType errorIndex)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            List<GuildInfo> searchClanList = new List<GuildInfo>();
            MenuObject.Instance.On_SearchClanList(searchClanList);
        }

        /// <summary>
        /// The new clan is built from the guild property and the creator's single member record.
        /// </summary>
        public void On_GuildCreateSucceed(GuildProperty SelfGuildInfo, GuildMemberInfo MemberData)
        {
            PlayerInfomation.Instance.Clan = new MyClanInfo(SelfGuildInfo, MemberData);
            MenuObject.Instance.On_ClanCreate();
        }

        public void On_GuildCreateFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildCreateFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            // Code 234 goes to the menu's gold prompt instead of the popup. Every other code shows
            // the localized error.
            if (errorIndex.Get() == 234)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            }
        }

        /// <summary>
        /// A nonzero CurrentJoinClanID is passed to the menu and then reset to zero. A second
        /// success notice with no new ID in between therefore only shows the popup.
        /// </summary>
        public void On_GuildJoinSucceed()
        {
            LogManager.Log_Debug("On_GuildJoinSucceed ");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eGuildApplicationSuccess"), null);
            if (PlayerInfomation.Instance.CurrentJoinClanID != 0)
            {
                MenuObject.Instance.On_GuildJoinSucceed(PlayerInfomation.Instance.CurrentJoinClanID);
                PlayerInfomation.Instance.CurrentJoinClanID = 0;
            }
        }

        /// <summary>
        /// Failure also clears CurrentJoinClanID, so a later join attempt starts from zero.
        /// </summary>
        public void On_GuildJoinFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildJoinFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            if (PlayerInfomation.Instance.CurrentJoinClanID != 0)
            {
                PlayerInfomation.Instance.CurrentJoinClanID = 0;
            }
        }

        /// <summary>
        /// Job changes apply only to members already in the stored clan. An unknown member ID, or
        /// no stored clan, leaves both state and menu untouched.
        /// </summary>
        public void On_GuildSetJobSucceed(Int64 MemberId, EGuildJobType JobId)
        {
            LogManager.Log_Debug("On_GuildSetJobSucceed " + MemberId);
            if (PlayerInfomation.Instance.Clan != null)
            {
                if (PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
                {
                    PlayerInfomation.Instance.Clan.MemberList[MemberId].MemberJob = JobId;
                    MenuObject.Instance.On_ClanUpdateMember(PlayerInfomation.Instance.Clan.MemberList[MemberId]);

                }
            }
        }

        public void On_GuildSetJobFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildSetJobFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }

        /// <summary>
        /// The member record is fetched before removal, so the menu can still be given the removed
        /// member's data.
        /// </summary>
        public void On_GuildFireSucceed(Int64 MemberId)
        {
            LogManager.Log_Debug("On_GuildFireSucceed " + MemberId);
            if (PlayerInfomation.Instance.Clan != null)
            {
                if (PlayerInfomation.Instance.Clan.MemberList.ContainsKey(MemberId))
                {
                    GuildMemberInfo member = PlayerInfomation.Instance.Clan.MemberList[MemberId];
                    PlayerInfomation.Instance.Clan.MemberList.Remove(MemberId);
                    MenuObject.Instance.On_ClanRemoveMember(member);

                }
            }
        }

        public void On_GuildFireFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildFireFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }

        /// <summary>
        /// Clan is cleared before the two menu calls, so they run with no clan stored. This is the
        /// same state On_PostGuildId produces for guild ID zero.
        /// </summary>
        public void On_GuildExitSucceed()
        {
            LogManager.Log_Debug("On_ClanExitSucceed ");
            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.Clan = null;
            MenuObject.Instance.On_ClanQuit();
            MenuObject.Instance.On_ClanApplicant();
        }

        public void On_GuildExitFailed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_GuildExitFailed " + errorIndex.GetString());
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }
    }

}
