/*
 * Handles the replies and pushes that the protocol layer passes to the game client. These cover
 * decks, bags, map stars and rewards, card and skill upgrades, daily rewards and the shops. Most
 * handlers log the call, write the received data into the shared PlayerInfomation.Instance store,
 * and then call a matching method on MenuObject.Instance so the menu can redraw. Reply handlers
 * generally call PanelManagerCtrl.HideWait, compare the code with EST_NO_ERROR, and then either
 * run the success path or show the localized error through PanelManagerCtrl.ShowPopup.
 * On_SendBagInfo copies the server's bag IDs into GameEnum, and the later capacity, item update
 * and item destroy handlers route by those IDs, so it needs to arrive before them.
 */
using System;
using System.Collections.Generic;
using ClientCSharp.Logic;

namespace ClientCSharp.Logic
{
    //当ProtocolGame收到透传数据时，将调用此类对应的回调
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {

        //***      Begin Card Network Method      ***
        public void On_selectMaxPowerCardArrayResult(vectorInt slotVec, EServerErrorType reason)
        {
            // HideWait runs before the error check, so the wait state is cleared on both success
            // and failure.
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug("On_selectMaxPowerCardArrayResult:" + EServerErrorTypeLoc.GetLocalizedString(reason) + "slotVec" + slotVec.Count);
            if (reason.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                // Only the deck stored under key 1 of DeckData is written with the returned slots;
                // other decks in DeckData are left as they were.
                int nIndex = 1;
                
                DeckInfo info = PlayerInfomation.Instance.DeckData[nIndex];
                // Position i in slotVec becomes slot i of the deck, so slotVec[0] fills slot 0 and
                // slotVec[2] fills slot 2. No UpdateCardInfoSlot call is made for positions at or
                // past slotVec.Count.
                for (int i = 0; i < slotVec.Count; i++)
                {
                    info.UpdateCardInfoSlot(i, (int)slotVec[i]);
                }
                // The menu is told only after every returned slot has been written, so it reads
                // the finished deck.
                MenuObject.Instance.On_selectMaxPowerCardArrayResult();
            }
            // This popup sits outside the if, so the localized text of reason is shown on success
            // as well as on error.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        }
        public void On_UnEquipCardArrayResult(EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug("On_UnEquipCardArrayResult:" + EServerErrorTypeLoc.GetLocalizedString(reason));
            // Unlike the previous handler, the popup appears only on error and the menu callback
            // only on success.
            if (reason.Get() != (int)EServerErrorType.EST_NO_ERROR)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
            else
            {
                MenuObject.Instance.On_UnEquipCardArrayResult();
            }
        }

        public void On_UpdateCardArrayInfo(int ArrayID, CardArrayCardInfoMap SingelArray)
        {
            LogManager.Log_Debug("On_UpdateCardArrayInfo:" + ArrayID + "slotVec" + SingelArray.Count);
            // ArrayID picks the target. A value equal to GameEnum.DefTeamID means the defence
            // deck, which is kept outside DeckData; any other value is used directly as the
            // DeckData key.
            int nIndex = ArrayID;

            if (nIndex == GameEnum.DefTeamID)
            {
                PlayerInfomation.Instance.DefDeck.ID = GameEnum.DefTeamID;
                // CardSlot is cleared before the loop, so the defence deck ends up holding exactly
                // the cards in SingelArray; an empty map leaves it with no slots.
                PlayerInfomation.Instance.DefDeck.CardSlot.Clear();
                foreach (KeyValuePair<uint, SCardArrayCardInfo> DeckKeyValue in SingelArray)
                {
                    // Map keys are slot positions and are cast from uint to int for
                    // UpdateCardInfo.
                    PlayerInfomation.Instance.DefDeck.UpdateCardInfo((int)DeckKeyValue.Key, DeckKeyValue.Value);
                }
            }
            else 
            {
                // A new DeckInfo replaces whatever was stored under nIndex, so cards from the old
                // deck do not carry over; its ID is set before it is filled.
                PlayerInfomation.Instance.DeckData[nIndex] = new DeckInfo();
                PlayerInfomation.Instance.DeckData[nIndex].ID = nIndex;
                if (PlayerInfomation.Instance.DeckData.ContainsKey(nIndex))
                {
                    DeckInfo info = PlayerInfomation.Instance.DeckData[nIndex];
                    // Each map entry writes one card at its slot key into the freshly created
                    // deck.
                    foreach (KeyValuePair<uint, SCardArrayCardInfo> DeckKeyValue in SingelArray)
                    {
                        info.UpdateCardInfo((int)DeckKeyValue.Key, DeckKeyValue.Value);
                    }
                }
                else
                {
                    DeckInfo info = PlayerInfomation.Instance.DeckData[nIndex];
                    foreach (KeyValuePair<uint, SCardArrayCardInfo> DeckKeyValue in SingelArray)
                    {
                        info.UpdateCardInfo((int)DeckKeyValue.Key, DeckKeyValue.Value);
                    }
                }
            }
            // The menu is notified for both the defence deck and regular decks once the rebuild is
            // done.
            MenuObject.Instance.On_UpdateCardArrayInfoResult();
        }
        //***      End Card Network Method        ***

        //***      Start Bag Network Method      ***
        //得到背包信息
        public void On_SendBagInfo(SBagGroup baggroupinfo)
        {
            LogManager.Log_Debug("On_SendBagInfo Time:" + DateTime.UtcNow);
            LogManager.Log_Debug(string.Format("On_SendBagInfo,Card:{0}Bank:{1}Equipment:{2}", 
                baggroupinfo.cardbag.iteminfos.Count, 
                baggroupinfo.bankbag.iteminfos.Count, 
                baggroupinfo.realEquipbag.iteminfos.Count));
            // Capacities arrive as UInt32 and are cast to int for storage in the player info.
            PlayerInfomation.Instance.BagCardCapacity = (int)baggroupinfo.cardbag.capacity;
            PlayerInfomation.Instance.BagEquipmentCapacity = (int)baggroupinfo.realEquipbag.capacity;
            PlayerInfomation.Instance.BagBankCapacity = (int)baggroupinfo.bankbag.capacity;

            // The server's bag IDs are copied into GameEnum. On_UpdateBagCapacity,
            // On_NotifyItemUpdate and On_NotifyItemDestroy compare their incoming bagID against
            // these fields, so their routing depends on this handler having run first.
            GameEnum.BAG_CARD = baggroupinfo.cardbag.bagID;
            GameEnum.BAG_BANK = baggroupinfo.bankbag.bagID;
            GameEnum.BAG_EQUIPMENT = baggroupinfo.realEquipbag.bagID;
            //1.卡片
            PlayerInfomation.Instance.CardData.Clear();
            PlayerInfomation.Instance.EquipmentBagData.Clear();

            //卡片信息
            foreach (SItemInfo item in baggroupinfo.cardbag.iteminfos)
            {
                // Each card is built with the card bag ID and keyed by its slot, so CardData maps
                // a slot number to the card in it.
                CardInfo pCardInfo = new CardInfo(item, GameEnum.BAG_CARD);
                PlayerInfomation.Instance.CardData.Add(item.slot, pCardInfo);
            }
            // The bank bag fills ItemBagData; only the ID, count and slot of each item are kept,
            // wrapped in a UseItemInfo tagged with the bank bag ID.
            PlayerInfomation.Instance.ItemBagData.Clear();
            //银行信息
            foreach (SItemInfo item in baggroupinfo.bankbag.iteminfos)
            {

                    UseItemInfo pInfo = new UseItemInfo(item.ID, item.count, item.slot, GameEnum.BAG_BANK);
                    PlayerInfomation.Instance.ItemBagData.Add(item.slot, pInfo);
            }
            //装备信息
            PlayerInfomation.Instance.EquipmentBagData.Clear();
            // Equipment entries are keyed by the EquipmentInfo's BagSlot rather than by the raw
            // item slot used for cards and bank items.
            foreach (SItemInfo item in baggroupinfo.realEquipbag.iteminfos)
            {
                EquipmentInfo rEquipmentInfo = new EquipmentInfo(item, GameEnum.BAG_EQUIPMENT);
                PlayerInfomation.Instance.EquipmentBagData.Add(rEquipmentInfo.BagSlot, rEquipmentInfo);
            }
            // The menu refresh, CardTool.GetBagExpCanAddExp and
            // PlayerInfoDataTool.CheckUseItemNumData run only after all three collections are
            // rebuilt, so each sees the full new bag contents.
            MenuObject.Instance.On_BagUpdate();
            CardTool.GetBagExpCanAddExp();
            PlayerInfoDataTool.CheckUseItemNumData();
            MenuObject.Instance.On_ResetIcon();
        }
            

        //增加背包容量
        public void On_UpdateBagCapacity(byte bagID, UInt32 capacity)
        {
            LogManager.Log_Error("On_UpdateBagCapacity");
            // The three checks are separate ifs compared against the IDs stored by On_SendBagInfo.
            // A bagID matching none of them changes no capacity, but the menu capacity refresh
            // below still runs.
            if (bagID == GameEnum.BAG_CARD)
            {
                PlayerInfomation.Instance.BagCardCapacity = (int)capacity;
            }
            if (bagID == GameEnum.BAG_EQUIPMENT)
            {
                PlayerInfomation.Instance.BagEquipmentCapacity = (int)capacity;
            }
            if (bagID == GameEnum.BAG_BANK)
            {
                PlayerInfomation.Instance.BagBankCapacity = (int)capacity;
            }
            MenuObject.Instance.On_BagCapacityUpdate();
        }
        //交换物品
        public void On_NotifyItemSwap(byte srcbagID, UInt32 srcslot, byte dstbagID, UInt32 dstslot)
        {
        }
        //物品变化
        public void On_NotifyItemUpdate(byte bagID, SItemInfo iteminfo)
        {

            LogManager.Log_Debug(string.Format("On_NotifyItemUpdate {0} BagID:{1},{2}", iteminfo.ID, bagID, iteminfo.count));
            // bagID selects which collection is patched. An ID matching none of the three bags
            // skips straight to the general refresh at the end.
            if (bagID == GameEnum.BAG_CARD)
            {
                //已经存在的
                if (PlayerInfomation.Instance.CardData.ContainsKey(iteminfo.slot))
                {
                    //删掉重新添加
                    PlayerInfomation.Instance.CardData.Remove(iteminfo.slot);
                }
                // Removing the slot first turns Add into an insert-or-replace, so an update for a
                // card already in that slot replaces it instead of adding a second entry.
                PlayerInfomation.Instance.CardData.Add(iteminfo.slot,new CardInfo(iteminfo,(int)bagID));
                // The updated card is also pushed into every deck that holds its slot, keeping
                // deck contents in step with the bag.
                UpdateDeckInfo(iteminfo.slot, new CardInfo(iteminfo,(int)bagID));
                MenuObject.Instance.On_NotifyItemUpdate(bagID, iteminfo.slot);
                MenuObject.Instance.On_BagNotifyItem(bagID, iteminfo.slot);
            }
            else if (bagID == GameEnum.BAG_BANK)
            {
                if (PlayerInfomation.Instance.ItemBagData.ContainsKey(iteminfo.slot))
                {
                    PlayerInfomation.Instance.ItemBagData.Remove(iteminfo.slot);
                }
                // An entry is re-added only when count is above zero, so an update with count 0
                // for slot 4 removes slot 4 from ItemBagData and leaves it empty.
                if (iteminfo.count > 0)
                {
                    UseItemInfo nInfo = new UseItemInfo(iteminfo.ID, iteminfo.count, iteminfo.slot, GameEnum.BAG_BANK);
                    PlayerInfomation.Instance.ItemBagData.Add(iteminfo.slot, nInfo);
                }
                MenuObject.Instance.On_NotifyItemUpdate(bagID, iteminfo.slot);
                MenuObject.Instance.On_BagNotifyItem(bagID, iteminfo.slot);
                // Among the three branches, only bank changes re-run the bag exp check here.
                CardTool.GetBagExpCanAddExp();
            }
            else if (bagID == GameEnum.BAG_EQUIPMENT)
            {
                //插入表里
                if (PlayerInfomation.Instance.EquipmentBagData.ContainsKey(iteminfo.slot))
                {
                    PlayerInfomation.Instance.EquipmentBagData.Remove(iteminfo.slot);
                }
                // This uses the same remove-then-add replacement as the card branch, keyed by
                // iteminfo.slot.
                PlayerInfomation.Instance.EquipmentBagData.Add(iteminfo.slot, new EquipmentInfo(iteminfo,(int)bagID));
                MenuObject.Instance.On_NotifyItemUpdate(bagID, iteminfo.slot);
                MenuObject.Instance.On_BagNotifyItem(bagID, iteminfo.slot);
            }
            // These two calls run for every bagID, including one that matched no branch.
            MenuObject.Instance.On_BagUpdate();
            PlayerInfoDataTool.CheckUseItemNumData();
        }
        /// <summary>
        /// Scans DeckData and then the defence deck for the card's BagSlot, and asks each deck that
        /// holds it to refresh that slot.
        /// </summary>
        private void UpdateDeckInfo(int slot, CardInfo pCardInfo)
        {
            foreach (KeyValuePair<int, DeckInfo> deckdata in PlayerInfomation.Instance.DeckData)
            {
                DeckInfo deck = deckdata.Value;
                // The loop does not stop at the first match, so every deck holding the slot is
                // refreshed.
                if (deck.IsHaveCard(pCardInfo.BagSlot))
                {
                    deck.UpdateCardInfo(pCardInfo.BagSlot);
                }
            }
            // The defence deck is not part of DeckData, so it needs its own check after the loop.
            if (PlayerInfomation.Instance.DefDeck.IsHaveCard(pCardInfo.BagSlot))
            {
                PlayerInfomation.Instance.DefDeck.UpdateCardInfo(pCardInfo.BagSlot);
            }
        }
        //物品销毁
        public void On_NotifyItemDestroy(byte bagID, UInt32 slot)
        {
            LogManager.Log_Debug(string.Format("On_NotifyItemDestroy bagID:{0}  slot:{1}", bagID, slot));
            // slot arrives as UInt32 and is cast to int to match the collection keys.
            if (bagID == GameEnum.BAG_BANK)
            {
                // The destroy notice fires only if the slot existed, but the bag item notice below
                // still fires for a slot that was not present.
                if (PlayerInfomation.Instance.ItemBagData.ContainsKey((int)slot))
                {
                    PlayerInfomation.Instance.ItemBagData.Remove((int)slot);
                    MenuObject.Instance.On_NotifyItemDestroy(bagID, (int)slot);
                }
                MenuObject.Instance.On_BagNotifyItem(bagID, (int)slot);
                CardTool.GetBagExpCanAddExp();
            }
            else if (bagID == GameEnum.BAG_CARD) //卡牌背包
            {
                if (PlayerInfomation.Instance.CardData.ContainsKey((int)slot))
                {
                    PlayerInfomation.Instance.CardData.Remove((int)slot);
                    MenuObject.Instance.On_NotifyItemDestroy(bagID, (int)slot);
                }
                MenuObject.Instance.On_BagNotifyItem(bagID, (int)slot);
            }
            else if (bagID == GameEnum.BAG_EQUIPMENT) //装备背包
            {
                // In the equipment branch both notices are inside the check, so for an absent slot
                // only the final bag refresh happens.
                if (PlayerInfomation.Instance.EquipmentBagData.ContainsKey((int)slot))
                {
                    PlayerInfomation.Instance.EquipmentBagData.Remove((int)slot);
                    MenuObject.Instance.On_NotifyItemDestroy(bagID, (int)slot);
                    MenuObject.Instance.On_BagNotifyItem(bagID, (int)slot);
                }
            }
            MenuObject.Instance.On_BagUpdate();
        }
        //***      End Bag Network Method        ***
        //***      Start MapRewardState Network Method      ***
        //获得地图上的通关奖励收到回复
        public void On_GetMapStarRewardResult(EServerErrorType result, int mapID, int rewardID)
        {
            LogManager.Log_Debug(string.Format("On_GetMapStarRewardResult, mapID : {0} ", mapID));
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                MenuObject.Instance.On_GetMapStarRewardResult(mapID, rewardID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }
        //更新一个关卡奖励信息
        public void On_UpdateMapStarRewardData(StarRewardDataMap mapStarRewardData)
        {
            // The received map replaces the stored one as a whole; nothing is merged and no UI
            // method is called.
            PlayerInfomation.Instance.MapStarRewardData = mapStarRewardData;
        }
        //取得地图上的通过奖励信息
        public void On_SendMapStarRewardInfo(StarRewardMap mapStarRewardInfo)
        {
                     LogManager.Log_Debug("On_SendMapStarRewardInfo" + mapStarRewardInfo.Count);
            // The received reward info replaces the stored map as a whole, without a UI call.
            PlayerInfomation.Instance.MapStarRewardInfo = mapStarRewardInfo;
        }
        //***      End MapRewardState Network Method        ***
        //***      Start MapStar Network Method      ***
        //设置某地图星星信息
        public void On_SendMapStarInfo(mapIntInt mapStarInfo)
        {
            // The full star map is replaced, then the menu is asked to redraw stars.
            PlayerInfomation.Instance.MapStarInfo = mapStarInfo;
            MenuObject.Instance.On_UpdateMapStar();
        }
        //更新某地图星级信息
        public void On_UpdateMapStar(int mapID, int star)
        {
            LogManager.Log_Debug("On_UpdateMapStar:" + mapID + "star:" + star);
            // This is an insert-or-update by mapID. For example, mapID 12 with star 3 overwrites
            // an existing entry for 12, or adds the pair (12, 3) if 12 is absent.
            if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(mapID))
            {
                PlayerInfomation.Instance.MapStarInfo[mapID] = star;
            }
            else
            {
                PlayerInfomation.Instance.MapStarInfo.Add(mapID, star);
            }
            MenuObject.Instance.On_UpdateMapStar();
        }
        public void On_UpdateUserMission(int mission, EMapType mapType) 
        {
            LogManager.Log_Debug("mission" + mission);
            // Mission progress is stored per map type. Only the normal type also calls
            // UpdateNewPlayer, checks the mission value for the message post, and sets
            // IsUpdateMission; a type matching none of the three stores nothing.
            if (mapType.Get() == EMapType.EMT_NORMAL.Get())
            {
                PlayerInfomation.Instance.MissionState = mission;
                UpdateNewPlayer();
                if (mission == 105)
                {
                    ChargeManager.Instance.PostMessage("level5");
                }
                PlayerInfomation.Instance.IsUpdateMission = true;
            }
            else if (mapType.Get() == EMapType.EMT_HARD.Get())
            {
                PlayerInfomation.Instance.MissionStateHard = mission;
            }else if (mapType.Get() == EMapType.EMT_NIGHTMARE.Get())
            {
                PlayerInfomation.Instance.MissionStatenigHtmare = mission;
            }
            // The unlock lookup runs for every map type, keyed by the mission value. When the
            // entry has a TutorialId above 0, the tutorial state is saved before the tutorial is
            // started.
            if (DataManager.Instance.UnlockData.ContainsKey(mission))
            {
                PlayerInfomation.Instance.UnlockInfo.Add(mission);
                if (DataManager.Instance.UnlockData[mission].TutorialId > 0)
                {
                    PlayerInfomation.Instance.SetTutorialState(DataManager.Instance.UnlockData[mission].TutorialId);
                    TutorialManager.Instance.StartTutorial(DataManager.Instance.UnlockData[mission].TutorialId);
                }
            }

        }
        public void On_GetPveMapCountInfoResult(SPveMapCount pveMapCountInfo)
        {
            // The reply object is stored as is, then the menu refreshes its PvE map counts from
            // it.
            PlayerInfomation.Instance.pveMapCountInfo = pveMapCountInfo;
            MenuObject.Instance.ResetPveMapNum();
        }
        //进入纯副本游戏回复
        public void On_CreateMissionGameOK(int mapID)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug(string.Format("On_CreateMissionGameOK, mapID : {0} ", mapID));
            // GameType is set before LoadScene is called, so the mission type is already in place
            // when the scene load begins.
            PlayerInfomation.Instance.GameType = GameEnum.GAME_TYPE_MISSION;//纯副本
            UIManager.LoadScene ("Menu_Battle");
        }
        //更新活动关卡信息
        public void On_UpdateMapInfoData(IDSMapInfoDataMap mapInfoData)
        {
        }
        //更新地图开启信息
        public void On_UpdateMapOpenInfo(mapIntInt openMapIDs, mapIntInt nextOpenMap)
        {
            LogManager.Log_Debug("On_UpdateMapOpenInfo openMapIDs:" + openMapIDs.Count + "nextOpenMap:" + nextOpenMap.Count);
            // Both maps are stored as received, replacing the earlier values.
            PlayerInfomation.Instance.openMapIDs = openMapIDs;
            PlayerInfomation.Instance.nextOpenMap = nextOpenMap;
        }
        //更新地图开启时间
        public void On_UpdateMapSwithData(IDSMapSwithDataMap mapSwithData)
        {
            // The switch data map replaces the stored one with no UI call.
            PlayerInfomation.Instance.mapSwithData = mapSwithData;
        }
        //更新活动地图等级
        public void On_UpdateMapLevelInfo(mapIntInt mapLevelInfoMap)
        {
            // The level map is stored under EventMapLevelInfo, replacing the previous map.
            PlayerInfomation.Instance.EventMapLevelInfo = mapLevelInfoMap;
        }
        //***      End MapStar Network Method        ***
        //***      Start Cultivate Coinsume Network Method      ***
        //升级卡牌回复
        public void On_LevelUpCardResult(EServerErrorType reason,int totalExp)
        {
            LogManager.Log_Debug(string.Format("On_LevelUpCardResult {0} exp = {1}", reason.GetString(), totalExp));
            PanelManagerCtrl.HideWait();
            if (reason.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                MenuObject.Instance.On_LevelUpCardOK(totalExp);
            }
            else
            {
                // On failure the error popup is followed by a separate menu failure callback; on
                // success no popup is shown.
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
                MenuObject.Instance.On_CardLevelupEquipFail();
            }
            
        }
        //卡牌转换经验回复
        public void On_ExchangeExpCardResult(EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                // On success the localized text for the no-error code is shown too, then the exp
                // card view is updated.
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                MenuObject.Instance.On_UpdateExpCard();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }
        //技能升级
        public void On_AutoLevelUpSkillResult(EServerErrorType result, byte srcbagID, UInt32 srcslot, int skillID)
        {
            LogManager.Log_Debug(string.Format("On_AutoLevelUpSkillResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            //升级成功
            if (result.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                // Only skillID is passed to the menu; srcbagID and srcslot are logged nowhere and
                // not forwarded.
                MenuObject.Instance.On_AutoLevelUpSkill(skillID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }
        //升级技能消耗技能点
        public void On_UpdateSkillPoint(UInt32 skillPoint, UInt32 maxSkillPoint, UInt64 lastUpdateTime)
        {
            LogManager.Log_Debug(string.Format("On_UpdateSkillPoint{0} {1} {2}", skillPoint, maxSkillPoint, lastUpdateTime));
            // Point counts arrive as UInt32 and are cast to int before storage.
            PlayerInfomation.Instance.SkillPoint = (int)skillPoint;
            PlayerInfomation.Instance.SkillPointMax = (int)maxSkillPoint;
            // SkillPointUpdateTime is the server time plus GameEnum.SkillRevertTime, after casting
            // the UInt64 to long. For example, lastUpdateTime 1000 and a revert time of 300 give
            // 1300.
            PlayerInfomation.Instance.SkillPointUpdateTime = (long)lastUpdateTime + GameEnum.SkillRevertTime;
            MenuObject.Instance.On_SkillPointUpdate();
            MenuObject.Instance.On_ResetIcon();
        }
        public void On_BuySkillPointResult(EServerErrorType result, int pointNum)
        {
            LogManager.Log_Error(string.Format("On_BuySkillPointResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            if (result.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                MenuObject.Instance.On_BuySkillPoint();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            // On_LocSkillPointReset runs after either outcome.
            MenuObject.Instance.On_LocSkillPointReset();
        }

        public void On_LevelUpSkillResult(EServerErrorType result, byte srcbagID, UInt32 srcslot, int skillID)
        {
            LogManager.Log_Debug(string.Format("On_LevelUpSkillResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();
            //升级成功
            if (result.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                MenuObject.Instance.On_LevelUpSkill(skillID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                // A failure passes skillID to the menu fail callback. The skill point and coin
                // resets below run on every outcome.
                MenuObject.Instance.On_LevelUpSkillResultFail(skillID);
            }
            MenuObject.Instance.On_LocSkillPointReset();
            MenuObject.Instance.On_LocCoinReset();
        }
        //***      End Cultivate Network Method        ***
        //***      Start EvolveCard Network Method      ***
        //进化卡牌回复
        public void On_EvolveCardResult(EServerErrorType reason)
        {
            // This reply logs at warn level and then clears the wait state before branching.
            LogManager.Log_Warn(string.Format("On_EvolveCardResult {0}", reason.GetString()));
            PanelManagerCtrl.HideWait();
            if (reason.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                MenuObject.Instance.On_CardEvolveOK();
                ChargeManager.Instance.PostMessage("first_evolve");
            }
            else if(reason.Get() == 123)
            {
                // Result code 123 takes this path with no popup, while every other error code
                // shows the localized popup in the else branch.
                MenuObject.Instance.On_CardEvolveFailLevel();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }
        //单张卡牌融合
        public void On_splitComposeCardAck(byte bagID,UInt32 slot,UInt32 desslot,int returncode)
        {
            LogManager.Log_Error(string.Format("On_splitComposeCardAck bagID{0}:slot{1}",bagID,slot));
            PanelManagerCtrl.HideWait();
            // returncode arrives as a plain int and is wrapped in EServerErrorType so it can be
            // compared and localized like the other replies.
            EServerErrorType returnValue = new EServerErrorType(returncode);
            if (returnValue.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                MenuObject.Instance.On_splitComposeCardAck(bagID, slot, desslot);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(returnValue));
            }
        }
        //单张卡牌融合
        public void On_splitComposeAck(byte bagID, UInt32 slot,int returncode)
        {
            LogManager.Log_Error(string.Format("On_splitComposeCardAck bagID{0}:slot{1}", bagID, slot));
            PanelManagerCtrl.HideWait();
            EServerErrorType returnValue = new EServerErrorType(returncode);
            // Here the popup is shown before the result check, so it appears for success and
            // failure alike; only the menu call depends on the outcome.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(returnValue));
            if (returnValue.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                MenuObject.Instance.On_splitComposeAck(bagID, slot);
            }
        }

        public void On_CardDeComposeSplitAck(byte bagID, UInt32 slot, UInt32 desslot, int returncode)
        {

        }

        //***      End CardAssemble Network Method        ***
        //***      Start Levelup Network Method      ***
        //领取等级奖励回复
        public void On_GetLevelupRewardAck(int level, vectorInt itemIDVec, EServerErrorType returnCode)
        {
            LogManager.Log_Debug("On_GetLevelupRewardAck" + returnCode.GetString());
            PanelManagerCtrl.HideWait();
            if (returnCode.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                // Every stored reward whose levelID equals level has its flag set to 2. The match
                // uses levelID inside the reward, not the dictionary key.
                foreach (KeyValuePair<int, SLevelupReward> levelupReword in PlayerInfomation.Instance.LevelupReward)
                {
                    if (levelupReword.Value.LevelupRewardInfo.levelID == level)
                    {
                        levelupReword.Value.LevelupRewardInfo.flag = 2;
                    }
                }
                MenuObject.Instance.On_GetLevelupReward(level);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(returnCode));
            }
        }
        public void On_SendLevelupRewardList(vectorSLevelupReward levelupRwardVec)
        {
            LogManager.Log_Debug("On_SendLevelupRewardList " + levelupRwardVec.Count);
            PanelManagerCtrl.HideWait();
            // This is an insert-or-update by levelID: a reward already held is replaced and a new
            // one is added. Stored rewards missing from the list stay untouched.
            foreach (SLevelupReward reword in levelupRwardVec)
            {
                if (PlayerInfomation.Instance.LevelupReward.ContainsKey(reword.LevelupRewardInfo.levelID))
                {
                    PlayerInfomation.Instance.LevelupReward[reword.LevelupRewardInfo.levelID] = reword;
                }
                else
                {
                    PlayerInfomation.Instance.LevelupReward.Add(reword.LevelupRewardInfo.levelID, reword);
                }
            }
            MenuObject.Instance.On_SendLevelupReward();
        }

        public void On_UpdateLevelReward(SLevelupReward levelupReward) 
        {
            // The same insert-or-update as in the list handler, for a single reward and without a
            // UI call.
            if (PlayerInfomation.Instance.LevelupReward.ContainsKey(levelupReward.LevelupRewardInfo.levelID))
            {
                PlayerInfomation.Instance.LevelupReward[levelupReward.LevelupRewardInfo.levelID] = levelupReward;
            }
            else
            {
                PlayerInfomation.Instance.LevelupReward.Add(levelupReward.LevelupRewardInfo.levelID, levelupReward);
            }
        }
        //***      End Levelup Network Method        ***
        //***      Start DayReward Network Method      ***
        //更新在线奖励信息
        public void On_GetDayOnlineRewardResult(EServerErrorType result, int ID, vectorInt itemVec)
        {
            LogManager.Log_Debug("On_GetDayOnlineRewardResult " + result.GetString() + " " + ID);
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                //遍历在线奖励信息 重新插入对应项
                foreach (KeyValuePair<int, SOnlineOneRewardInfo> rewardInfo in PlayerInfomation.Instance.OnlineRewardInfo.rewardinfo)
                {
                    SOnlineOneRewardInfo pInfo = rewardInfo.Value;
                    if (pInfo.OnlineOneRewardInfoSimple.ID == ID)
                    {
                        pInfo.OnlineOneRewardInfoSimple.getflag = true;
                    }
                }
                MenuObject.Instance.On_GetDayOnlineReward(ID);
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        //每日在线奖励信息
        public void On_UpdateDayOnlineRewardInfo(SDayOnlineRewardInfo info)
        {
            LogManager.Log_Debug("On_UpdateDayOnlineRewardInfo " + info.rewardinfo.Count);
            // The stored online reward info is replaced as a whole before the menu refresh.
            PlayerInfomation.Instance.OnlineRewardInfo = info;
            MenuObject.Instance.On_UpdateDayOnlineReward();
        }

        //每日领取奖励回复
        public void On_GetDayeRewardAck(int DayID, EServerErrorType reason, vectorInt itemIDVec)
        {
            LogManager.Log_Debug("On_GetDayeRewardAck " + reason.GetString() + "DayID" + DayID);
            PanelManagerCtrl.HideWait();
            if (reason.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                // Keys of itemInfoSimpleMap are day numbers, and the status vector is indexed by
                // day minus one, so DayID 3 writes EDRS_TOTAKEN to element 2.
                foreach (KeyValuePair<int, mapIntInt> dayReword in PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap)
                {
                    int iIndex = dayReword.Key;
                    if (iIndex == DayID)
                    {
                        PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[iIndex - 1] 
                            = (int)EDayRewardState.EDRS_TOTAKEN;
                    }
                }
                MenuObject.Instance.On_GetDayeReward(DayID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }
        public void On_SendDailyRewardList(SDayReward dayRewardSerial, mapIntInt dayRewardVipMap)
        {
            PanelManagerCtrl.HideWait();
            // Both the reward data and the VIP map are replaced before the menu is told.
            PlayerInfomation.Instance.DayRewrad = dayRewardSerial;
            PlayerInfomation.Instance.dayRewardVipMap = dayRewardVipMap;
            MenuObject.Instance.On_SendDailyReward();
        }
        //累计登录奖励
        public void On_GetAccumulateRewardAck(int DayID, EServerErrorType reason)
        {
        }
        public void On_SendCumulativeRewardList(SDayReward dayRewardAccumulate)
        {
        }
        //***      End DayReward Network Method        ***
        //***      Start Shop Network Method      ***
        //商店更新包状态信息
        public void On_UpdateFreeShopCardBagBegin(int cardbagID, int isBegin, int leftTime)
        {
            LogManager.Log_Debug(string.Format("On_UpdateFreeShopCardBagBegin:{0}:{1}:{2}",cardbagID,isBegin,leftTime));
            // The values are passed to the menu unchanged, and nothing is stored in the player
            // info here.
            MenuObject.Instance.On_UpdateFreeShopCardBagBegin(cardbagID, isBegin, leftTime);
        }
        public void On_SendShopRareitemTrackInfo(bool isUpdate, vectorShopItemInfos vectorShopItem)
        {
            LogManager.Log_Error("On_SendShopRareitemTrackInfo " + isUpdate + "vectorShopItem:" + vectorShopItem.Count);
            MenuObject.Instance.On_SendShopRareitemTrackInfo(isUpdate, vectorShopItem);
        }
        //购买道具包回复
        public void On_BuyItemSuccAck(int isRare, SBuyItemInfo info, VecItemInfoSimple cardVec)
        {
            LogManager.Log_Debug("On_BuyItemSuccAck " + cardVec.Count);
            PanelManagerCtrl.HideWait();
            // The reply goes straight to the menu, then the success sound plays on the sound
            // manager's object.
            MenuObject.Instance.On_BuyItemSuccAck(info, cardVec);
            SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
        }
        //购买免费包子回复
        public void On_BuyShopCardBagForFreeAck(int shopType, SBuyItemInfo info, VecItemInfoSimple cardVec)
        {
            LogManager.Log_Debug(string.Format("On_BuyShopCardBagForFreeAck,shopType:{0}cardVec:{1} ", shopType,cardVec.Count));
            PanelManagerCtrl.HideWait();
            // The free bag reply reuses the purchase callback and the same success sound as
            // On_BuyItemSuccAck.
            MenuObject.Instance .On_BuyItemSuccAck(info,cardVec);
            SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
        }
        //***      End  Shop Network Method        ***
        //***      Start  PVP Shop Network Method      ***
        public void On_UpdatePvpMoney(UInt32 pvpMoney)
        {
            // The UInt32 balance is cast to int once, and that same value is both stored and
            // passed to the menu.
            PlayerInfomation.Instance.pvpMoney = (int)pvpMoney;
            MenuObject.Instance.On_UpdatePvpMoney((int)pvpMoney);
        }
        public void On_RequestPvpShopResult(EServerErrorType reason, vectorInt pvplist, int pvpMoney, UInt64 state, int refreshGold, UInt64 freshTime)
        {
            LogManager.Log_Debug(string.Format("On_RequestPvpShopResult:{0}:{1}:{2}:{3}:{4}:{5}",
                reason.GetString(), pvplist.Count, pvpMoney, state, refreshGold, freshTime));
            PanelManagerCtrl.HideWait();
            if (reason.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                // state and freshTime are narrowed from UInt64 to int and long for the menu call.
                MenuObject.Instance.On_RequestPVPShop(pvplist, pvpMoney, (int)state, refreshGold, (long)freshTime);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }
        public void On_BuyPvpShopItemResult(EServerErrorType reason)
        {
            LogManager.Log_Debug(string.Format("On_BuyPvpShopItemResult"));
            PanelManagerCtrl.HideWait();
            // The popup shows before the result check, so only the menu call and the choice of
            // sound depend on the outcome.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            if (reason.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                MenuObject.Instance.On_BuyArenaShopItem();
                SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
            }
            else
            {
                SoundManager.Instance.uiSounds.Play("UI_Failure", SoundManager.Instance.gameObject);
            }
        }
        public void On_RefreshPvpShopResult(EServerErrorType reason, vectorInt shoplist, int pvpMoney, UInt64 state, int refreshGold, UInt64 freshTime)
        {
            LogManager.Log_Debug(string.Format("On_RefreshPvpShopResult"));
            PanelManagerCtrl.HideWait();
            // Coin and gold shortages go to their own menu callbacks without the popup or failure
            // sound. Other errors get both, and success also shows the localized popup.
            if (reason.Get() == (int)EServerErrorType.EST_NO_ERROR)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
                MenuObject.Instance.On_RequestPVPShop(shoplist, pvpMoney, (int)state, refreshGold, (long)freshTime);
                SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
            }
            else if (reason.Get() == (int)EServerErrorType.EST_NOT_ENOUGH_COIN)
            {
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else if (reason.Get() == (int)EServerErrorType.EST_NOT_ENOUGH_GOLD)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
                SoundManager.Instance.uiSounds.Play("UI_Failure", SoundManager.Instance.gameObject);
            }
        }
        //***      End  PVP Shop Network Method        ***
        ////***BOSS商店***////////
        //购买BOSS商店道具回应
        public void On_BossShopResult(EServerErrorType reason, vectorInt shoplist, int state, int refreshGold, UInt64 freshTime)
        {
            LogManager.Log_Debug("On_BossShopResult"+EServerErrorTypeLoc.GetLocalizedString (reason) +"shoplist:" + shoplist.Count + ":refreshGold" + refreshGold + "freshTime:" + freshTime);
            // The reply is only logged and the wait cleared; no shop data is stored and the menu
            // is not called.
            PanelManagerCtrl.HideWait();
        }

        //bossmoney更新
        public void On_UpdateEnergyStone(int energyStone)
        {
            LogManager.Log_Debug("On_UpdateEnergyStone");
            // energyStone is stored as BossMoney before the menu refresh.
            PlayerInfomation.Instance.BossMoney = energyStone;
            MenuObject.Instance.On_BossMoneyUpdate();
        }
        //***      终极之战商店        ***
         public void On_RequestLostShopResult(vectorInt shoplist, int honor, UInt64 state, int refreshGold,int unlock, UInt64 freshTime)
         {
             LogManager.Log_Debug(string.Format("On_RequestLostShopResult:{0}  honor:{1}  state:{2}  refreshGold:{3}   freshTime:{4}", shoplist.Count, honor, state, refreshGold, freshTime));
             PanelManagerCtrl.HideWait();
             // Only honor is kept, as LostIslandMoney. The shop list and the other fields are only
             // logged, and no menu method is called.
             PlayerInfomation.Instance.LostIslandMoney = honor;
         }
    }
}
