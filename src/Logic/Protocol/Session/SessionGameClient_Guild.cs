/*
 * Receives guild replies and pushes, plus several other kinds that share this class: furnace, hero
 * hire, energy, online war and seven-day messages. Reply handlers close the wait indicator and
 * branch on result.Get(). A result of zero updates PlayerInfomation.Instance where needed and
 * calls the matching MenuObject.Instance method; any other value shows the localized error in a
 * popup. Hire and use data follow a load-then-edit order. The full-list replies replace
 * GuildHireCardMap, MyHireCardMap and GuildUseCardMap, and the later update and energy messages
 * edit entries inside those maps, so the full lists must be loaded first. Many handlers have empty
 * bodies and drop what they receive.
 */
namespace ClientCSharp.Logic
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    // Protocol: Guild
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        /// <summary>
        /// Accepts the elite boss maps and discards them. The guild boss, liveness and expedition
        /// handlers below are likewise empty.
        /// </summary>
        public void On_GetEliteBossListResult(
                 mapBossInfo bossMap,                     //精英BOSS信息
                 mapInt64Int64 bossHPMap,                 //精英BOSS的HP
                 mapInt64Int bossAttackNumMap		    //玩家对精英BOSS的攻击次数
            )
        {

        }
        //! 请求获取每日属性结果
        public void On_GuildDailyStatus_rsponse(mapIntInt Status, int TodayGuildLevel,int boxID )
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug(string.Format("On_GuildDailyStatus_rsponse {0}",Status.Count));
            // This map is the set that the guild box purchase handler adds to, so this reply must
            // arrive before any box purchase.
            PlayerInfomation.Instance.GuildDailyStatus = Status;
            PlayerInfomation.Instance.TodayGuildLevel = TodayGuildLevel;
            PlayerInfomation.Instance.boxID = boxID;
            MenuObject.Instance.On_GuildDailyStatus_rsponse();
        }
        public void On_Guild_UnlockBoxResult(int boxID, EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            if(result.Get() == 0)
            {
                PlayerInfomation.Instance.boxID = boxID;
                MenuObject.Instance.On_Guild_UnlockBoxResult( boxID);
            }
            
            // Runs for both outcomes, so success also shows the code 0 text after the menu update.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }
        public void On_BuyShopCardBagForGuildboxAck(int boxIndex, VecItemInfoSimple cardVec)
        {
            PanelManagerCtrl.HideWait();
            // Marks the bought box in the daily status, using the index as both key and value.
            // Example: box 3 adds 3→3. A box already present is left as it is. GuildDailyStatus
            // must already be set by the daily status reply.
            if (PlayerInfomation.Instance.GuildDailyStatus.ContainsKey(boxIndex) == false)
            {
                PlayerInfomation.Instance.GuildDailyStatus.Add(boxIndex, boxIndex);
            }
            MenuObject.Instance.On_BuyShopCardBagForGuildboxAck(boxIndex, cardVec);
        }
        public void On_ResetGuildBossAttackCountResult(EServerErrorType result)
        {
                       
        }
        public void On_InspireGuildBossResult( 
                 EServerErrorType result
            )
        {
            
        }
        

        public void On_CreateGuildBossResult(  
                 EServerErrorType result		//错误码
            )
        {
                    
        }
        

        public void On_GetGuildBossResult(  
                 SBossInfo bossInfo,					// boss信息
                 SPlayerBossInfo playerBossInfo		    // 玩家对应的Boss信息
            )
        {
                    
        }

        public void On_UpdateBossInfo( 
                 SBossInfo bossInfo				// boss信息
            )
        {
                    
        }

        public void On_UpdatePlayerBossInfo(  
                 SPlayerBossInfo playerBossInfo		    // 玩家对应的Boss信息
            )
        {
                    
        }


        public void On_GuildDailyLiveness_update(  
                 long GuildLiveness,			// 公会当日累计活跃度
                 long SelfLiveness		    // 玩家活跃度
            )
        {
                    
        }

        public void On_GuildDailyLiveness_Notify(  
                 long DailyLiveness			// 公会当日累计活跃度
            )
        {
                    
        }

        //! 获取排行榜请求结果
       public void On_RequestBossGuildLeaderboardOK(
		 long bossDBID,
         vectorPvPLeaderBoardInfos leadboard,
         int rank,
         long bossAttackHP
        )
        {
                    
        }

        /// <summary>
        /// The failure popup is the only handling for the boss leaderboard; its success reply above
        /// keeps nothing.
        /// </summary>
        public void On_RequestBossGuildLeaderboardFailed( 
         long bossDBID, 
         EServerErrorType result 
            )
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);                  
        }
        #region "幸运"属性 商店相关
        public void On_requestShopBoxDataResult(  
                 mapitemInfoSimple boxShopCardInfosMap		//幸运属性： vectorItemInfoSimple/Map<agentboxid(属性itemid), >
            )
        {
                    
        }

        public void On_getShopBoxItemResult( 
                 EServerErrorType result 
            )
        {
            // Only logs the localized result; no wait indicator is closed and no popup is shown.
            LogManager.Log_Debug(string.Format("On_getShopBoxItemResult:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));            
        }
        #endregion
		#region "精炼"相关
		
		/// <summary>
		/// Refining results are only logged. Neither the split materials nor the composed UUID
		/// reaches any stored state or the menu, and the result code is not checked.
		/// </summary>
		public void On_EquipSplitResult(  
                 int bagID,		//所处的背包ID
                 int slot,		//所处的背包slot
                 int equipID,		//装备ID 
        			 	mapIntInt dstMaterialMap,	//材料列表 <材料ID，数量>
                 EServerErrorType result 
            )
        {
                 LogManager.Log_Debug(string.Format("On_EquipSplitResult:{0} {1} {2}", bagID, slot,dstMaterialMap.Count));
        }
		
		public void On_EquipComposeResult(  
                 int desEquipID,		//期望得到的EquipID
                 long EquipUUID,		//得到的EquipID的UUID
                 EServerErrorType result 
            )
        {
                 LogManager.Log_Debug(string.Format("On_EquipComposeResult:{0} {1}", desEquipID, EquipUUID));
        }
		 #endregion
        #region "炼星"部分

        /// <summary>
        /// Every furnace reply with a result code has this shape: success calls the matching menu
        /// method, and failure shows the localized error.
        /// </summary>
        public void On_furnanceLevelUpResult(  
                 EServerErrorType result 
            )
        {
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_furnanceLevelUpResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// subMinute is not passed on here, while the equip compose variant below forwards both its
        /// UUID and subMinute.
        /// </summary>
        public void On_subtractFurnanceLevelupTimeResult(  
                 int subMinute,
                 EServerErrorType result 
            )
        {
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_subtractFurnanceLevelupTimeResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        public void On_subtractEquipComposeTimeResult( 
          long UUID,    

                 int subMinute,
                 EServerErrorType result 
            )
        {
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_subtractEquipComposeTimeResult(UUID, subMinute);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// newLevel is not forwarded; the menu call takes no arguments.
        /// </summary>
        public void On_furnanceLevelUpSuccNotify(  
                 int newLevel 
            )
        {
            MenuObject.Instance.On_FurnanceLevelUpSuccNotify();
        }


        /// <summary>
        /// The three static tables are only counted for the log; none is stored here before the
        /// menu is notified.
        /// </summary>
        public void On_requestFurnanceStaticDataResult( 
                 MapFurnanceLevel furnanceLevelData,
                 MapFurnanceCompose furnanceComposeData,
                 MapFurnanceDeCompose furnanceDeComposeData 
            )
        {
            LogManager.Log_Debug(string.Format("On_requestFurnanceStaticDataResult:{0}:{1}:{2}", furnanceLevelData.Count, furnanceComposeData.Count, furnanceDeComposeData.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_requestFurnanceStaticDataResult();
        }

        public void On_furnanceEquipSuccNotify(  
                long uuid 
            )
        {
            MenuObject.Instance.On_furnanceEquipSuccNotify(uuid);
        }

        /// <summary>
        /// On success both the UUID and the equipment ID reach the menu.
        /// </summary>
        public void On_getFurnanceEquipResult(  
              long uuid,
                 int equipID,
                 EServerErrorType result 
            )
        {
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_GetFurnanceEquipResult(uuid, equipID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        public void On_requestMyFurnanceEquipListResult( 
                 MapSFurnanceEquipInfo furanceEquipList 
            )
        {
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_requestMyFurnanceEquipListResult(furanceEquipList);
        }

        public void On_UpdateExpedtionEnergy( 
                 int energy 
            )
        {
                    
        }

        public void On_getFurnanceRelateInfoResult(
              EServerErrorType result, 
           GuildFurnaceInfo guildFurnanceInfo
            )
        {
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                // With no clan loaded, the furnace info is dropped, but the menu is still notified
                // of success.
                if (PlayerInfomation.Instance.Clan != null)
                {
                    PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo = guildFurnanceInfo;
                }
                MenuObject.Instance.On_getFurnanceRelateInfoResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }

        /// <summary>
        /// Passes a member's furnace equipment list straight to the menu without storing it.
        /// </summary>
        public void On_requestMemberFurnanceEquipListResult( 
                 MapSFurnanceEquipInfo furanceEquipList 
            )
        {
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_requestMemberFurnanceEquipListResult(furanceEquipList);
        }

        //! 获取工会冒险 返回结果
        public void On_GetGuildExpeditionResult(
           MapGuildExpeditionTask guildExpeditionMap		//工会冒险列表
        )
        {
                    
        }
        //! 创建工会冒险 返回结果
        public void On_CreateGuildExpeditionResult( 
                 EServerErrorType result		// 错误码
            )
        {
                    
        }
        //! 参加工会冒险 返回结果
        public void On_JoinGuildExpeditionResult( 
                 EServerErrorType result		// 错误码
            )
        {
                    
        }
        //! 翻倍工会冒险奖励 返回结果
        public void On_DoubleGuildExpeditionRewardResult( 
                 EServerErrorType result		// 错误码
            )
        {
                    
        }
        //! 领取工会冒险后获得奖励 返回结果
        public void On_GetGuildExpeditionRewardResult( 
                 EServerErrorType result		// 错误码
            )
        {
                    
        }
        //! 更新工会冒险数据 通知
        public void On_UpdateGuildExpedition(
                 EOpreateType opType,                    // 操作类型
                 SGuildExpeditionTask guildExpedition		 //工会冒险任务
            )
        {
                    
        }
        //! 更新玩家工会冒险数据通知
        public void On_UpdatePlayerGuildExpedition(
                 SPlayerGuildExpeditionInfo playerGuildExpedition		//玩家工会冒险任务
            )
        {
                    
        }
		
		public void On_BuyGuildExpeditionNumResult(
                 EServerErrorType result		// 错误码
            )
        {
                    
        }

		public void On_QuickGuildExpeditionResult(
                 EServerErrorType result		// 错误码
            )
        {
                    
        }
        #endregion

		#region"英雄租借"
		/// <summary>
		/// Replaces the guild-wide hire map keyed by player ID. The hire update handler below then
		/// edits the per-slot maps inside it.
		/// </summary>
		public void On_GetHireCardListResult(MapPlayerHireCardInfo playerHireCardMap)
        {
            LogManager.Log_Debug("On_GetGuildHireCardListResult," + playerHireCardMap.Count);
            PlayerInfomation.Instance.GuildHireCardMap = playerHireCardMap;
             MenuObject.Instance.On_GetGuildHireCardListResult();
        }

		/// <summary>
		/// Replaces the local player's own hire map as a whole.
		/// </summary>
		public void On_GetPlayerHireCardResult(
                 MapHireCardInfo playerHireCards		//请求者出租的英雄数据
            )
        {
            LogManager.Log_Debug("On_GetMyHireCardResult," + playerHireCards.Count);
            PlayerInfomation.Instance.MyHireCardMap = playerHireCards;
            MenuObject.Instance.On_GetMyHireCardResult();
        }
		
		/// <summary>
		/// Replaces the use map that the use update and energy handlers later edit by player ID.
		/// </summary>
		public void On_GetPlayerUseCardResult(
                 MapGuildMemberUseInfo playerUseMap		//请求是获取的玩家出租英雄使用信息
            )
        {
            LogManager.Log_Debug("On_GetPlayerUseCardResult," + playerUseMap.Count);
            PlayerInfomation.Instance.GuildUseCardMap = playerUseMap;
            MenuObject.Instance.On_GetPlayerUseCardResult();
        }
		
		public void On_SetHireCardResult( 
                 EServerErrorType result		// 错误码
            )
        {
            LogManager.Log_Debug("On_SetHireCardResult:" + EServerErrorTypeLoc.GetLocalizedString(result));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_SetHireCardResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
		
		/// <summary>
		/// The two money amounts reach the menu only on success.
		/// </summary>
		public void On_UnsetHireCardResult( 
                 int sellMoney,	
                 int timeMoney,   
                 EServerErrorType result		// 错误码
            )
        {
            LogManager.Log_Debug("On_UnsetHireCardResult:" + EServerErrorTypeLoc.GetLocalizedString(result) + "sellMoney:" + sellMoney + "timeMoney:" + timeMoney);
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                MenuObject.Instance.On_UnsetHireCardResult(sellMoney, timeMoney);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
		
		public void On_udpatePlayerUseInfo(SGuildMemberUseInfo cardUseInfo)
        {
            LogManager.Log_Debug("On_udpatePlayerUseInfo," + cardUseInfo.nickname);
            // Works as an upsert by playerID: an existing entry is overwritten, a new player is
            // added, and the menu is told which player changed.
            if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(cardUseInfo.playerID))
            {
                PlayerInfomation.Instance.GuildUseCardMap[cardUseInfo.playerID] = cardUseInfo;
            }
            else
            {
                PlayerInfomation.Instance.GuildUseCardMap.Add(cardUseInfo.playerID, cardUseInfo);
            }
            MenuObject.Instance.On_UdpatePlayerUseInfo(cardUseInfo.playerID);
        }

		public void On_udpateGuildHireCardInfo(SHireCardInfo hireCardInfo, long playerID, int slot, EOpreateType opreateType)
        {
            LogManager.Log_Debug("On_UdpateGuildHireCardInfo," + opreateType.Get());
            // For a known player, the slot map is edited by operation type. Types 1 and 2 both put
            // hireCardInfo into the slot, removing any existing card first so Add never meets that
            // key again. Type 3 removes the slot. Any other type leaves the map unchanged. The
            // menu is notified in every case.
            if (PlayerInfomation.Instance.GuildHireCardMap.ContainsKey(playerID))
            {
                MapHireCardInfo tempHireCardInfoMap = PlayerInfomation.Instance.GuildHireCardMap[playerID];
                if (opreateType.Get() == 1)
                {
                    if (tempHireCardInfoMap.ContainsKey(slot))
                    {
                        tempHireCardInfoMap.Remove(slot);
                    }
                    tempHireCardInfoMap.Add(slot, hireCardInfo);
                }
                else if (opreateType.Get() == 3)
                {
                    if (tempHireCardInfoMap.ContainsKey(slot))
                    {
                        tempHireCardInfoMap.Remove(slot);
                    }
                }
                else if (opreateType.Get() == 2)
                {
                    if (tempHireCardInfoMap.ContainsKey(slot))
                    {
                       //应该不会出现
                        tempHireCardInfoMap.Remove(slot);
                    }
                    tempHireCardInfoMap.Add(slot, hireCardInfo);
                }
            }
            else
            {
                // For an unknown player, a new slot map holding this card is created whatever the
                // operation type, and an error is logged.
                MapHireCardInfo tempHireCardInfoMap = new MapHireCardInfo();
                tempHireCardInfoMap.Add(slot, hireCardInfo);
                PlayerInfomation.Instance.GuildHireCardMap.Add(playerID, tempHireCardInfoMap);
                LogManager.Log_Error("On_udpateGuildHireCardInfo Dont Have");
            }
			
            MenuObject.Instance.On_GuildUpdateHireCardNotify(playerID,opreateType,hireCardInfo);
        }
		
		/// <summary>
		/// Records the received energy and time on the member's use entry. Members missing from the
		/// map are ignored, and no menu call follows.
		/// </summary>
		public void On_GiveEnergyNotify( 
                 long playerID,	//赠送给的玩家ID
                 int energy,	//赠送的数值
                 long getTime	//赠送的时间，
            )
        {
            if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(playerID))
            {
                PlayerInfomation.Instance.GuildUseCardMap[playerID].recvValue = energy;
                PlayerInfomation.Instance.GuildUseCardMap[playerID].recvTime = getTime;
            }
        }
		
		public void On_GiveEnergyResult( 
                 EServerErrorType result		// 错误码
            )
        {
            LogManager.Log_Debug(string.Format("On_GiveEnergyResult result:{0}", EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }
		
		public void On_GetEnergyResult( 
                 long playerID,//获得体力的玩家ID
                 EServerErrorType result		// 错误码
            )
        {
            LogManager.Log_Debug(string.Format("On_GetEnergyResult account:{0} result:{1}", playerID, EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            if (result.Get() == 0)
            {
                // After a successful claim, that member's recvValue is reset to 0 before the menu
                // is told.
                if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(playerID))
            {
                PlayerInfomation.Instance.GuildUseCardMap[playerID].recvValue  = 0;
            }
                MenuObject.Instance.On_GetEnergyResult(playerID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
		
		public void On_UpdateFriendEnergyGetNum( 
                 int num		//好友助力可获得的精力数量
            )
        {
            LogManager.Log_Debug(string.Format("On_UpdateFriendEnergyGetNum"));
            PlayerInfomation.Instance.RecvHopeNum = num; 
            MenuObject.Instance.On_UpdateFriend();
        }
		
		public void On_GiveAllEnergyResult( 
                 EServerErrorType result		// 错误码
            )
        {
            PanelManagerCtrl.HideWait();
            // Both outcomes show the localized result popup; success also calls the menu
            // afterwards.
            if (result.Get() == 0)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
                MenuObject.Instance.On_GiveAllEnergyResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }

        }
		
		public void On_GetAllEnergyResult(  
                 EServerErrorType result		// 错误码
            )
        {
            PanelManagerCtrl.HideWait();
            // Same shape as the give-all reply.
            if (result.Get() == 0)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
                MenuObject.Instance.On_GetAllEnergyResult();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
		#endregion

        public void On_OnlineWar_StartWar_succeed()
        {
            LogManager.Log_Debug(string.Format("On_OnlineWar_StartWar_succeed"));
            PanelManagerCtrl.HideWait();
            // The game type and map ID are fixed values set here, not taken from the reply, and
            // are written before the Menu_Battle scene load is started.
            PlayerInfomation.Instance.GameType = 12;
            PlayerInfomation.Instance.MapID = -1;

            UIManager.LoadScene("Menu_Battle");
        }

        /// <summary>
        /// The localized error text is shown; the raw code string only goes to the log.
        /// </summary>
        public void On_OnlineWar_StartWar_failed(
                EServerErrorType ErrorCode
             )
        {
            LogManager.Log_Debug(string.Format("On_OnlineWar_StartWar_failed {0}", ErrorCode.GetString()));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorCode), null);
        }

        /// <summary>
        /// Waiting for an opponent and a cancelled wait are only logged; neither closes the wait
        /// indicator nor changes state.
        /// </summary>
        public void On_OnlineWar_StartWar_WaitOpponent()
        {
            LogManager.Log_Debug(string.Format("On_OnlineWar_StartWar_WaitOpponent"));
        }

        /// <summary>
        /// 响应取消开战等待请求
        /// </summary>
        public void On_OnlineWar_CancelStartWarWait_succeed()
        {
            LogManager.Log_Debug(string.Format("On_OnlineWar_CancelStartWarWait_succeed"));
        }

        //!当战斗结束
        public void On_OnlineWar_WarOver()
        {
                   
        }

        public void On_GetSevenDaysRewardResult( 
          int dayID,
          ESevenDaysBaseType baseType,
          int index,
          EServerErrorType result	// 错误码
            )
        {
                   
        }

        public void On_BuyHalfItemResult( 
          int dayID,
          int index,
          EServerErrorType result	// 错误码
        )
        {

        }
        
        public void On_UpdateSevenDaysData( 
                  SSevenDaysData sevenDaysData
            )
        {
                   
        }

        /// <summary>
        /// Only closes the wait indicator; rewardIdx is not used.
        /// </summary>
        public void On_UpdateBossRewardIndex(
                 int rewardIdx      //  下一次奖励
            )
        {
            PanelManagerCtrl.HideWait();
        }

    }

}
