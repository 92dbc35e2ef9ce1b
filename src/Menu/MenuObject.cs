/******************************
 * 描述：
 *      用于响应事件
 * 说明：
 *      event用 On_XXX() 来触发，用 on_XXX 方式响应。
 ******************************/
using UnityEngine;

/// <summary>
/// Relay between code that learns of game and server outcomes and the scripts that react to them.
/// Each notification pairs a delegate member with a raiser method that passes its arguments on
/// unchanged. The raiser skips the call when no handler is attached, because invoking a null
/// delegate throws NullReferenceException. Members declared with event can be raised and reassigned
/// only inside this class, so outside code can just add and remove handlers with += and -=. Members
/// without event are plain public fields: any code can invoke them directly or overwrite them with
/// =, which drops the handlers attached before.
/// </summary>
public class MenuObject : MonoBehaviour 
{
    /// <summary>
    /// Set by Awake, so it reads null until a MenuObject has awoken; when more than one wakes, the
    /// last one to do so is the one kept here. Subscribing or raising through it before then throws
    /// NullReferenceException in the caller.
    /// </summary>
    public static MenuObject Instance = null;

    #region 委托类型
    /// <summary>
    /// Parameterless signature reused by most data-free notifications, events and plain fields
    /// alike, so one handler method of shape void() can be attached to any of them.
    /// </summary>
    public delegate void voidDelegate();
    /// <summary>
    /// Signature for on_NewCardMove; On_NewCardMove forwards the bool untouched and leaves its
    /// meaning to the handlers.
    /// </summary>
    public delegate void onNewCardMove(bool _Flag);
    /// <summary>
    /// Signature for the plain field onlobbyColliders, declared near the end of the class and
    /// raised by On_lobbyColliders.
    /// </summary>
    public delegate void OnlobbyColliders(bool _Open);
    /// <summary>
    /// Raised only by On_NewCardMove. Handlers run in the order they were added, and an exception
    /// in one stops the rest and reaches the caller of On_NewCardMove.
    /// </summary>
    public event onNewCardMove on_NewCardMove;
    /// <summary>
    /// Raised only by OnWaitTimeOut, whose name, unlike most raisers here, has no underscore.
    /// </summary>
    public event voidDelegate onWaitTimeOut;

    /// <summary>
    /// First of the plain delegate fields. Because it is not an event, an assignment with =
    /// anywhere replaces the handlers already attached, so code that shares it with other listeners
    /// should use += and -=. It is raised by On_CloseDlg.
    /// </summary>
    public voidDelegate onCloseDlg;
    /// <summary>
    /// Raised by InitPosition; as a plain field it can also be invoked directly from outside, which
    /// bypasses the null check in that method.
    /// </summary>
    public voidDelegate onInitPosition;
    public voidDelegate onUpdateChatLightState;
    public voidDelegate onBandingOK;
    /// <summary>
    /// Raised by LeftTimeClose.
    /// </summary>
    public voidDelegate onLeftTimeClose;

    /// <summary>
    /// Raised only by HideSmallArea, whose name has no On_ prefix.
    /// </summary>
    public event voidDelegate onHideSmallArea;
    
    /// <summary>
    /// Raised only by On_UserCreateAccount. Like the other login notifications that follow, it
    /// takes no arguments.
    /// </summary>
    public event voidDelegate onUserCreateAccount;
    public event voidDelegate onUserLoginOK;
    public event voidDelegate onConnectServerFailed;
    /// <summary>
    /// Raised only from On_LogOutGame, before the tutorial lock is cleared and before the popup,
    /// the scene load or PlayerInfomation.Instance.Reset run, so handlers still see the state from
    /// before logout.
    /// </summary>
    public event voidDelegate onLogOut;
    public event voidDelegate onNicknameUpdate;

    public event voidDelegate onBagCapacityUpdate;
    /// <summary>
    /// Carries bagID as a byte while the bag notifications below use int, so a caller holding an
    /// int bag ID must cast it, and only values 0 to 255 can be passed.
    /// </summary>
    public delegate void OnNotifyItemDestroy(byte bagID, int slot);
    public event OnNotifyItemDestroy onNotifyItemDestroy;
    /// <summary>
    /// Same shape as OnNotifyItemUpdate but a separate type. A handler method fits either event,
    /// but a delegate instance of one type cannot be stored in the other without wrapping it.
    /// </summary>
    public delegate void OnBagNotifyItem(int bagID, int slot);
    public event OnBagNotifyItem onBagNotifyItem;
    /// <summary>
    /// Raised only by On_BagUpdate and carries no bag or slot.
    /// </summary>
    public event voidDelegate onBagUpdate;
    public delegate void OnNotifyItemUpdate(int bagID, int bagSlot);
    public event OnNotifyItemUpdate onNotifyItemUpdate;

    public event voidDelegate onSendCardArrayInfo;
    /// <summary>
    /// Signature for onlinktoCardArray; On_linktoCardArray forwards DstbagID as given, with no
    /// range check.
    /// </summary>
    public delegate void on_linktoCardArray(int DstbagID);
    public event on_linktoCardArray onlinktoCardArray;
    public event voidDelegate onUnEquipCardArrayResult;
    public event voidDelegate onselectDefCardArrayResult;
    public event voidDelegate onselectCaptainCardResult;
    public event voidDelegate onselectMaxPowerCardArrayResult;
    /// <summary>
    /// Raised by On_UpdateCardArrayInfoResult, whose name adds a Result suffix that the event name
    /// lacks.
    /// </summary>
    public event voidDelegate onUpdateCardArrayInfo;

    public event voidDelegate onUpdateMapStar;
    /// <summary>
    /// Signature for onGetMapStarRewardResult; On_GetMapStarRewardResult forwards both IDs
    /// unchanged and in the same order.
    /// </summary>
    public delegate void on_GetMapStarRewardResult(int mapID, int rewardID);
    public event on_GetMapStarRewardResult onGetMapStarRewardResult;
    /// <summary>
    /// Plain field raised by On_UpdateBossLeftNum; as with the other plain fields, assigning it
    /// with = replaces earlier handlers.
    /// </summary>
    public voidDelegate onUpdateBossLeftNum;
    /// <summary>
    /// Delivers the boss map and the HP map together. The elite list signature below has the same
    /// parameters under its own type, so one handler method can be attached to both events.
    /// </summary>
    public delegate void on_GetBossListResult(mapBossInfo bossMap, mapInt64Int64 bossHPMap);
    public event on_GetBossListResult onGetBossListResult;
    /// <summary>
    /// The parameter is named bossMap although it holds a single SBossInfo; On_GetWorldBoss
    /// forwards it as is.
    /// </summary>
    public delegate void on_GetWorldBoss(SBossInfo bossMap);
    public event on_GetWorldBoss onGetWorldBoss;
    /// <summary>
    /// Carries an ELeaderboardType that the guild variant below lacks, with rank and bossAttackHP
    /// travelling as separate ints beside the list.
    /// </summary>
    public delegate void on_GetBossLeaderboard(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP);
    public event on_GetBossLeaderboard onGetBossLeaderboard;
    public delegate void on_GetGuildBossLeaderboard(vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP);
    public event on_GetGuildBossLeaderboard onGetGuildBossLeaderboard;
    public delegate void on_GetEliteBossListResult(mapBossInfo bossMap, mapInt64Int64 bossHPMap);
    public event on_GetEliteBossListResult onGetEliteBossListResult;
    public delegate void on_AddNewEliteBossNotify(SBossInfo bossInfo);
    /// <summary>
    /// This event's name starts with a capital On, unlike its neighbours; it is raised only by
    /// On_AddNewEliteBossNotify, whose name differs by the underscore.
    /// </summary>
    public event on_AddNewEliteBossNotify OnAddNewEliteBossNotify;
    /// <summary>
    /// Signature for onBossOverNotify; On_BossOverNotify forwards the long boss ID.
    /// </summary>
    public delegate void on_BossOverNotify(long bossID);
    public event on_BossOverNotify onBossOverNotify;

    /// <summary>
    /// Raised only by UpdateLeftTimeMap, which has no On_ prefix.
    /// </summary>
    public event voidDelegate onUpdateLeftTimeMap;
    // LabelArea
    public delegate void on_UserLoginStatus(string status);
    public event on_UserLoginStatus onUserLoginStatus;
    public event on_UserLoginStatus onGetServerList;
    public event on_UserLoginStatus onServerMergeNotify;
    /// <summary>
    /// Raised only by On_MoneyUpdate; it carries no amount.
    /// </summary>
    public event voidDelegate onMoneyUpdate;
    /// <summary>
    /// Unlike onMoneyUpdate, this carries the coin value itself. onLocCoinReset, two lines down, is
    /// its parameterless counterpart and is raised by On_LocCoinReset.
    /// </summary>
    public delegate void OnLocCoinUpdate(int _Coin);
    public event OnLocCoinUpdate onLocCoinUpdate;
    public event voidDelegate onLocCoinReset;

    /// <summary>
    /// Skill point counterpart of the coin pair above: the update carries the value and the reset
    /// carries none.
    /// </summary>
    public delegate void OnLocSkillPointUpdate(int _SkillPoint);
    public event OnLocSkillPointUpdate onLocSkillPointUpdate;
    public event voidDelegate onLocSkillPointReset;

    public event voidDelegate onBossMoneyUpdate;
    public event voidDelegate onEnergyUpdate;
    /// <summary>
    /// The event name onBossEnergUpdate is spelled as it stands; its raiser is On_BossEnergUpdate.
    /// </summary>
    public event voidDelegate onBossEnergUpdate;

    public event voidDelegate onExpUpdate;
    public event voidDelegate onLevelUp;
    /// <summary>
    /// These two events are named with a capital On and are raised only by On_SearchPvPTimeLimit
    /// and On_UpdatePvpLeftNum.
    /// </summary>
    public event voidDelegate OnSearchPvPTimeLimit;
    public event voidDelegate OnUpdatePvpLeftNum;


    // Skill
    public delegate void on_LevelUpSkill(int skillID);
    public event on_LevelUpSkill onLevelUpSkill;
    public event on_LevelUpSkill onLevelUpSkillResultFail;
    public delegate void on_AutoLevelUpSkill(int skillID);
    public event on_AutoLevelUpSkill onAutoLevelUpSkill;
    public event voidDelegate onSkillPointUpdate;
    public event voidDelegate onBuySkillPoint;
    /// <summary>
    /// Plain field raised by On_EquipCardSkill.
    /// </summary>
    public voidDelegate onEquipCardSkill;
    /// <summary>
    /// Signature for the plain field onLevelUpCardOK; On_LevelUpCardOK forwards totalExp without
    /// checking it.
    /// </summary>
    public delegate void on_LevelUpCardOK(int totalExp);
    public on_LevelUpCardOK onLevelUpCardOK;
    public event voidDelegate onUpdateExpCard;
    public event voidDelegate onUpdateCollection;
    public event voidDelegate onCardEnhanceOK;
    public event voidDelegate onCardEnhanceFail;
    public event voidDelegate onCardEvolveOK;
    /// <summary>
    /// Raised by On_CardEvolveFailLevel, separately from the enhance failure event above.
    /// </summary>
    public event voidDelegate onCardEvolveFailLevel;

    // Shop
    public event voidDelegate onBuyItemOK;
    /// <summary>
    /// A parameterless type distinct from voidDelegate. A method group fits either, but an existing
    /// voidDelegate instance cannot be stored in onSellItem without wrapping it.
    /// </summary>
    public delegate void OnSellItem();
    public event OnSellItem onSellItem;
    public event voidDelegate onUseItemOK;
    public event voidDelegate onUpdateTrainingNum;
    public event voidDelegate onUpdateTicket;
    public event voidDelegate onChargeOK;
    /// <summary>
    /// Signature for the plain field onGetDayOnlineReward, which On_GetDayOnlineReward raises with
    /// the id unchanged.
    /// </summary>
    public delegate void on_GetDayOnlineReward(int id);
    public on_GetDayOnlineReward onGetDayOnlineReward;
    /// <summary>
    /// Plain fields raised by On_UpdateDayOnlineReward and On_SendLevelupReward.
    /// </summary>
    public voidDelegate onUpdateDayOnlineReward;
    public voidDelegate onSendLevelupReward;
    /// <summary>
    /// Signature for the plain field onGetLevelupReward; the level is forwarded by
    /// On_GetLevelupReward.
    /// </summary>
    public delegate void on_GetLevelupReward(int level);
    public on_GetLevelupReward onGetLevelupReward;
    public voidDelegate onSendDailyReward;
    /// <summary>
    /// The type is named on_GetDayeReward while its field is onGetDayReward; On_GetDayeReward
    /// raises it.
    /// </summary>
    public delegate void on_GetDayeReward(int dayID);
    public on_GetDayeReward onGetDayReward;

    // PvP
    public delegate void on_MatchEnd(byte WinTeamID, sbyte Flag,int exp, int mapStar, vectorRewardItems RewardItemIDList);
    public event on_MatchEnd onMatchEnd;
    /// <summary>
    /// Signature for onChatResponse; the ChatMessage is forwarded as received.
    /// </summary>
    public delegate void on_ChatResponse(ChatMessage msg);
    public event on_ChatResponse onChatResponse;
    /// <summary>
    /// The event declared with this type is named on_UpdatePvpMoney, using the on_ prefix that
    /// elsewhere marks delegate types; it is raised by On_UpdatePvpMoney.
    /// </summary>
    public delegate void OnUpdatePvpMoney(int money);
    public event OnUpdatePvpMoney on_UpdatePvpMoney;
    /// <summary>
    /// Carries the item list, pvpMoney, state, refreshGold and a long freshTime, which
    /// On_RequestPVPShop forwards in this order.
    /// </summary>
    public delegate void on_RequestPVPShop(vectorInt pvplist, int pvpMoney,int state, int refreshGold, long freshTime);
    public event on_RequestPVPShop onRequestPVPShop;
    public event voidDelegate onBuyArenaShopItem;
    public event voidDelegate onUpdateLostIslandMoney;
    public event voidDelegate onBuyLostIslandShopItem;

    // urgent
    public voidDelegate onPutOnEquipmentResult;
    public voidDelegate onRequestAutoEquipResult;

    public event voidDelegate onUpdateFreeDrawCount;
    /// <summary>
    /// isBegin is an int rather than a bool; On_UpdateFreeShopCardBagBegin forwards it without
    /// interpreting it.
    /// </summary>
    public delegate void on_UpdateFreeShopCardBagBegin(int cardbagID, int isBegin, int leftTime);
    public event on_UpdateFreeShopCardBagBegin onUpdateFreeShopCardBagBegin;
    /// <summary>
    /// Pairs an isUpdate flag with the item list; On_SendShopRareitemTrackInfo passes both to
    /// handlers unchanged.
    /// </summary>
    public delegate void on_SendShopRareitemTrackInfo(bool isUpdate, vectorShopItemInfos vectorShopItem);
    public event on_SendShopRareitemTrackInfo onSendShopRareitemTrackInfo;
    /// <summary>
    /// Signature for onBuyItemSuccAck, which On_BuyItemSuccAck raises with the purchase info and
    /// the card list.
    /// </summary>
    public delegate void on_BuyItemSuccAck(SBuyItemInfo info, VecItemInfoSimple cardVec);
    public event on_BuyItemSuccAck onBuyItemSuccAck;

    //CharacterPanel
    public voidDelegate onUninstallEquipOk;
    /// <summary>
    /// Shared by the plain fields onLevelupEquipResult and onEvolveEquipResult. srcbagID is a byte
    /// and srcslot a uint, so callers holding int values must cast, and a negative slot cannot be
    /// expressed.
    /// </summary>
    public delegate void on_LevelupEquipResult(byte srcbagID, uint srcslot, int equipslot);
    public on_LevelupEquipResult onLevelupEquipResult;    //装备强化成功通知
    public voidDelegate onLevelupEquipFail;       //装备强化失败通知
    /// <summary>
    /// A separate plain field from onLevelupEquipFail, with its own raiser On_CardLevelupEquipFail,
    /// so handlers attached to one are not called for the other.
    /// </summary>
    public voidDelegate onCardLevelupEquipFail;       //装备强化失败通知
    public on_LevelupEquipResult onEvolveEquipResult;     //装备进化成功

    /// <summary>
    /// Plain fields named with a capital On, raised by On_NoEnoughCoin and On_NoEnoughGold;
    /// assigning either with = from any script replaces earlier handlers.
    /// </summary>
    public voidDelegate OnNoEnoughCoin;
    public voidDelegate OnNoEnoughGold;
    public voidDelegate onGoToVip;
    /// <summary>
    /// Signature for the plain field onMissionUpdate, raised by On_MissionUpdate.
    /// </summary>
    public delegate void on_MissionUpdate(SDailyMissionTrackInfo missionTrackInfo);
    public on_MissionUpdate onMissionUpdate;
    public event voidDelegate onFriendOperate;
    public event voidDelegate onUpdateFriendPoint;
    /// <summary>
    /// Giving and getting energy use separate types even though both take a long player ID;
    /// On_GiveEnergyResult and On_GetEnergyResult forward it unchanged.
    /// </summary>
    public delegate void on_GiveEnergyResult(long PlayerId);
    public event on_GiveEnergyResult onGiveEnergyResult;
    public delegate void on_GetEnergyResult(long PlayerId);
    public event on_GetEnergyResult onGetEnergyResult;    
    /// <summary>
    /// Parameterless counterparts for giving or getting energy in bulk, raised by
    /// On_GiveAllEnergyResult and On_GetAllEnergyResult.
    /// </summary>
    public event voidDelegate onGiveAllEnergyResult;
    public event voidDelegate onGetAllEnergyResult;
    /// <summary>
    /// Handlers receive the very List instance passed to On_GetRandomFriendList, not a copy. A
    /// change one handler makes to the list is seen by later handlers and by the caller.
    /// </summary>
    public delegate void on_GetPlayerList(System.Collections.Generic.List<PlayerInfo> playerlist);
    public event on_GetPlayerList onGetRandomFriendList;
    /// <summary>
    /// Raised by InitFriendRelationData, which has no On_ prefix.
    /// </summary>
    public event voidDelegate onInitFriendRelationData;
    /// <summary>
    /// Shared by onAddFriend, onRemoveFriend, onRemoveApplicant and onFriendCooldownUpdate. The
    /// raisers call their argument account while this signature calls it charaID; the same string
    /// is passed through.
    /// </summary>
    public delegate void on_FriendUpdate(string charaID);
    public event on_FriendUpdate onAddFriend;
    public event on_FriendUpdate onRemoveFriend;
    public event voidDelegate onUpdateFriend;
    public event on_FriendUpdate onRemoveApplicant;
    public event on_FriendUpdate onFriendCooldownUpdate;
    /// <summary>
    /// Raised by On_SendMissionList.
    /// </summary>
    public event voidDelegate onSendMissionList;
    /// <summary>
    /// Signature for the plain field onCommitMission.
    /// </summary>
    public delegate void on_CommitMission(int missionID);
    public on_CommitMission onCommitMission;

    public event voidDelegate onCloseGiftHome;
    /// <summary>
    /// Shared by the plain fields onCompleteAchievement and onUpdateCompleteAchievement. Each has
    /// its own raiser, so a handler on one does not hear the other.
    /// </summary>
    public delegate void on_CompleteAchievement(int AchievementID, int RewardID);
    public on_CompleteAchievement onCompleteAchievement;
    public on_CompleteAchievement onUpdateCompleteAchievement;
    /// <summary>
    /// Signature for onUpdateCriteriaProgress, whose raiser is named On_CriteriaProgress.
    /// </summary>
    public delegate void on_UpdateCriteriaProgress(CriteriaProgress criteriaProgress);
    public on_UpdateCriteriaProgress onUpdateCriteriaProgress;

    /// <summary>
    /// The compose-card acknowledgement carries both an old and a new slot, while the split
    /// acknowledgement below carries only the old slot. Both use a byte bag ID and uint slots.
    /// </summary>
    public delegate void on_splitComposeCardAck(byte bagID, uint oldSlot, uint newSlot);
    public event on_splitComposeCardAck onsplitComposeCardAck;
    public delegate void on_splitComposeAck(byte bagID, uint oldSlot);
    public event on_splitComposeAck onsplitComposeAck;
    /// <summary>
    /// Plain field raised by AutoCard.
    /// </summary>
    public voidDelegate onAutoCard;
    public event voidDelegate onUpdateServerCode;        //更新服务器
    public event voidDelegate onSoulUpdate; //更新游魂
    public voidDelegate onSoulSellOk;
    /// <summary>
    /// Raised by ResetPveMapNum, whose name has no On_ prefix.
    /// </summary>
    public event voidDelegate onResetPveMapNum;     //重置Pve地图的挑战次数

    public event voidDelegate onUpdateMonthCardLeftDay; //更新月卡的天数

    /// <summary>
    /// Plain field raised by On_SetPortraitOK.
    /// </summary>
    public voidDelegate onSetPortraitOK;

    //PvP    
    public event voidDelegate onRequestPvPRankResult;
    public event voidDelegate onCreatePVPRoom;
    /// <summary>
    /// A parameterless type of its own, used only by onFindOpponent.
    /// </summary>
    public delegate void on_FindOpponent();
    public event on_FindOpponent onFindOpponent;
    public event voidDelegate onRequestPvPOpponentFailed;

    public event voidDelegate onSkipPvPCooldown;
    public event voidDelegate onStartPvPGameResult;
    public event voidDelegate onUpdatePvpLeftTime;
    public event voidDelegate onAttackBattleReportUpdate;
    /// <summary>
    /// Shared by onNewAttackBattleReport here and onNewMineAttackBattleReport in the mine-hole
    /// group, so one handler taking a long report ID can listen to both.
    /// </summary>
    public delegate void on_BattleReportUpdate(long ID);
    public event on_BattleReportUpdate onNewAttackBattleReport;
    public event voidDelegate onDefenceBattleReportUpdate;

    /// <summary>
    /// Signature for onGetLeaderboardList. As with the friend list, handlers share the List
    /// instance that On_GetLeaderboardList receives.
    /// </summary>
    public delegate void on_GetLeaderboardPlayerList(ELeaderboardType leaderboardType, System.Collections.Generic.List<PlayerInfo> playerlist);
    public event on_GetLeaderboardPlayerList onGetLeaderboardList;

    //Loading
    public delegate void on_VignetteShowTitle(bool _flag);
    public event on_VignetteShowTitle onVignetteShowTitle;
    /// <summary>
    /// Raised by VFX_CardLevelUp and OnDoMoelAnimation, neither of which uses the On_ prefix.
    /// </summary>
    public event voidDelegate onVFX_CardLevelUp;
    public event voidDelegate onDoMoelAnimation;
    /// <summary>
    /// Passes a UnityEngine.GameObject reference. A destroyed object still arrives as a non-null C#
    /// reference, but it compares equal to null under Unity's overloaded ==.
    /// </summary>
    public delegate void on_AddNewVfx_Map(UnityEngine.GameObject _Obj);
    public event on_AddNewVfx_Map onAddNewVfx_Map;

    //System
    public event voidDelegate onTouchStoneShowPopUp;
    public event voidDelegate onPVEStartShowPopUp;
    public event voidDelegate onPVEMaxCountShowPopUp;
    public event voidDelegate onPVPShowPopUp;
    public event voidDelegate onPVEPurgeStartShowPopUp;

    //Mail
    public delegate void on_GetMailItem(long mailID);
    public event on_GetMailItem onGetMailItem;
    public delegate void on_DeleteMailOK(long mailID);
    public event on_DeleteMailOK onDeleteMailOK;
    public delegate void on_RecvNewMail(long mailID);
    public event on_RecvNewMail onRecvNewMail;
    /// <summary>
    /// onSendMail is raised by On_SendMailOK.
    /// </summary>
    public event voidDelegate onSendMail;
    public event voidDelegate onMailUpdate;
    public event voidDelegate onOpenMail;
    //LostIsland
    public delegate void OnGetIslandRewardResult(vectorRewardItems rewardVec);
    public event OnGetIslandRewardResult onGetIslandRewardResult;
    public event voidDelegate onSendLostIslandData;
    public event voidDelegate onStartIslandGameResult;
    /// <summary>
    /// Signature for onCreateIslandGameOk, which receives the card vector from
    /// On_CreateIslandGameOk.
    /// </summary>
    public delegate void OnCreateIslandGameOk(vectorItemInfos cardVec);
    public event OnCreateIslandGameOk onCreateIslandGameOk;
    public event voidDelegate onResetLostIslandResultOK;
    public event voidDelegate onUpdateTodayHot;

    //Sweep
    public delegate void OnSweepMap(int mapID, vectorRewardItems reward, vectorRewardItems Sreward);
    public event OnSweepMap onSweepMap;
    public delegate void OnSupperSweepMap(int mapID, vectorSweepReward reward, vectorSweepReward Sreward);
    public event OnSupperSweepMap onSupperSweepMap;

    public event voidDelegate onBuyPurgeTicketResult;
    public event voidDelegate onNoPurgeTicket;
    public event voidDelegate onUpdateVIPinfo;

    //BuyCoinResult
    public delegate void on_BuyCoinResult(SBuyCoinData buyData);
    public event on_BuyCoinResult onBuyCoinResult;
    
    //FirstChargeResult
    public delegate void on_RequestFirstChargeRewardBag(vectorRewardItems vectorItem);
    public event on_RequestFirstChargeRewardBag onRequestFirstChargeRewardBag;
    public event voidDelegate onGetFirstChargeRewardBagResult;

    //Expedition
    public delegate void on_SubmitExpeditionReq(itemInfoSimple pReward, vectorInt slotVec,string friendAccount);
    public event on_SubmitExpeditionReq onSubmitExpeditionReq;
    public event voidDelegate onSubmitExpeditionOk;
    public delegate void on_GetExpeditionRewardResult(itemInfoSimple reward);
    public event on_GetExpeditionRewardResult onGetExpeditionRewardResult;    
    /// <summary>
    /// The outcome arrives as an EServerErrorType, so handlers read success or failure from that
    /// value.
    /// </summary>
    public delegate void on_AcceptExpeditionResult(EServerErrorType result);
    public event on_AcceptExpeditionResult onAcceptExpeditionResult;
    /// <summary>
    /// Pairs an EOpreateType with the task; On_UpdateExpeditionTask forwards both.
    /// </summary>
    public delegate void on_UpdateExpeditionTask(EOpreateType opType, SExpeditionTask taskData);
    public event on_UpdateExpeditionTask onUpdateExpeditionTask;
    /// <summary>
    /// The type name says Add, but its event is onUpdateExpeditionData, raised by
    /// On_UpdateExpeditionData.
    /// </summary>
    public delegate void on_AddExpeditionData(SExpeditionReset expeditionData);
    public event on_AddExpeditionData onUpdateExpeditionData;
    public event voidDelegate onUpdateExpeditionStarNum;

    //PVE每日活动
    public event voidDelegate onUpdate_MyPveEventRank;
    public event voidDelegate onUpdate_PVEActivity;
    public event voidDelegate onUpdate_PveActivityPoint;
    /// <summary>
    /// Carries the gacha map plus two card counts; On_UpdateBoxGachaInfo forwards them unchanged.
    /// </summary>
    public delegate void on_UpdateBoxGachaInfo(GachaInfoMap ActivityCardMap, int NotActivityCardNumber, int AllCardNumber);
    public event on_UpdateBoxGachaInfo onUpdateBoxGachaInfo;
    /// <summary>
    /// Carries the same board type and list as the boss leaderboard, but without rank and HP.
    /// </summary>
    public delegate void on_RequestPveActivityLeaderboardOK(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard);
    public event on_RequestPveActivityLeaderboardOK onRequestPveActivityLeaderboardOK;

    //GuildBox
    public delegate void on_BuyShopCardBagForGuildboxAck(int BoxId, VecItemInfoSimple cardVec);
    public event on_BuyShopCardBagForGuildboxAck onBuyShopCardBagForGuildboxAck;
    /// <summary>
    /// Signature for onGuild_UnlockBoxResult, raised by On_Guild_UnlockBoxResult.
    /// </summary>
    public delegate void on_Guild_UnlockBoxResult(int BoxId);
    public event on_Guild_UnlockBoxResult onGuild_UnlockBoxResult;

    //GuildBoss
    /// <summary>
    /// 获取公会BOSS数据
    /// </summary>
    public delegate void OnGetGuildBossResult(SBossInfo bossInfo, SPlayerBossInfo playerBossInfo);
    public event OnGetGuildBossResult onGetGuildBossResult;
    /// <summary>
    /// 更新BOSS数据
    /// </summary>
    public delegate void on_UpdateBossInfo(SBossInfo bossInfo);
    public event on_UpdateBossInfo onUpdateBossInfo;

    /// <summary>
    /// 更新个人公会BOSS信息
    /// </summary>
    /// <param name="playerBossInfo"></param>
    public delegate void on_UpdatePlayerBossInfo(SPlayerBossInfo playerBossInfo);
    public event on_UpdatePlayerBossInfo onUpdatePlayerBossInfo;

    //guild
    public delegate void on_SearchClanList(System.Collections.Generic.List<GuildInfo> clanList);
    public event on_SearchClanList onSearchClanList;
    /// <summary>
    /// Signature for onClanUpdate, raised by On_ClanUpdate with the guild property and the member
    /// vector.
    /// </summary>
    public delegate void on_ClanUpdate(GuildProperty SelfClanInfo, vectorGuildMemberInfos MemberDataInfos);
    public event on_ClanUpdate onClanUpdate;
    public event voidDelegate onPostGuild;
    public event voidDelegate onClanApplicant;

    /// <summary>
    /// Shared by onClanNewMember, onClanRemoveMember and onClanUpdateMember, each with its own
    /// raiser.
    /// </summary>
    public delegate void clanMemberDel(GuildMemberInfo member);

    public event clanMemberDel onClanNewMember;
    public event clanMemberDel onClanRemoveMember;
    public event clanMemberDel onClanUpdateMember;
    public event voidDelegate onClanUpdateMemberJob;

    /// <summary>
    /// Signature for onClanMemberInfoUpdate, which carries only the member ID.
    /// </summary>
    public delegate void clanMemberInfoUpdate(long MemberId);
    public event clanMemberInfoUpdate onClanMemberInfoUpdate;
    public event voidDelegate onClanCreate;
    /// <summary>
    /// Signature for onGuildJoinSucceed, raised by On_GuildJoinSucceed with the long guild ID.
    /// </summary>
    public delegate void on_GuildJoinSucceed(long GuildId);
    public event on_GuildJoinSucceed onGuildJoinSucceed;
    public event voidDelegate onClanRequestPass;
    public event voidDelegate onClanQuit;
    public event voidDelegate onClanQuestUpdate;
    public event voidDelegate onClanLevelUp;
    public event voidDelegate onClanDonateLevelUp;

    /// <summary>
    /// Like on_SearchClanList but adds AllCount, which On_RefreshClanList forwards beside the list.
    /// </summary>
    public delegate void on_RefreshClanList(System.Collections.Generic.List<GuildInfo> clanList, int AllCount);
    public event on_RefreshClanList onRefreshClanList;

    public delegate void on_RequestClanMarket(vectorGuildAuctionItems itemList);
    public event on_RequestClanMarket onRequestClanMarket;
    /// <summary>
    /// Carries the item ID, the new price and the member ID, which On_GuildAuctionItemNewPrice
    /// forwards in that order.
    /// </summary>
    public delegate void on_GuildAuctionItemNewPrice(long ItemId, int NewPrice, long MemberId);
    public event on_GuildAuctionItemNewPrice onGuildAuctionItemNewPrice;
    public delegate void on_RequestClanHistory(vectorGuildDynamicInfos itemList);
    public event on_RequestClanHistory onRequestClanHistory;
    /// <summary>
    /// On_ClanDesUpdate passes the description string through unchanged.
    /// </summary>
    public delegate void on_ClanDesUpdate(string Des);
    public event on_ClanDesUpdate onClanDesUpdate;
    /// <summary>
    /// Signature for onClanPveLeaderBoardRequestOk, which pairs a map ID with its rankings.
    /// </summary>
    public delegate void on_ClanPveLeaderBoardRequestOk(int PveMapId, vectorGuildPveRankings Rankings);
    public event on_ClanPveLeaderBoardRequestOk onClanPveLeaderBoardRequestOk;
    public delegate void on_ResetGuildMap(int MapId);
    public event on_ResetGuildMap onResetGuildMap;
    public delegate void on_GuildPveMapDataUpdate(int PveMapId);
    public event on_GuildPveMapDataUpdate onGuildPveMapDataUpdate;
    /// <summary>
    /// Signatures for onGuildPveOverPrize and onGuildAuctionGetItemCount, each carrying a single
    /// int.
    /// </summary>
    public delegate void on_GuildPveOverPrize(int Dedicate);
    public event on_GuildPveOverPrize onGuildPveOverPrize;   
    public delegate void on_GuildAuctionGetItemCount(int Count);
    public event on_GuildAuctionGetItemCount onGuildAuctionGetItemCount;
    /// <summary>
    /// This event is named with a capital On and is raised by On_Guild_SendMailToAll_succeed.
    /// </summary>
    public event voidDelegate OnGuildSendMailToAllsucceed;
    public event voidDelegate onGuildLevelUpdate;
    public event voidDelegate onGuildExpUpdate;

    //三局两胜
    public delegate void on_Fight5_GetRankings(bool Result, vectorFight5_RankingsList TodayRankingsList);
    public event on_Fight5_GetRankings onFight5_GetRankings;
    /// <summary>
    /// Two separate types with the same int parameter, for the select-base-score and open-card
    /// results.
    /// </summary>
    public delegate void on_Fight5_SelectBaseScore_request_succeed(int YourSelectScoreId);
    public event on_Fight5_SelectBaseScore_request_succeed onFight5_SelectBaseScore_request_succeed;
    public delegate void on_Fight5_OpenCard_request_succeed(int YourSelectScoreId);
    public event on_Fight5_OpenCard_request_succeed onFight5_OpenCard_request_succeed;

    /// <summary>
    /// Raised by On_FiveBattleGameOver.
    /// </summary>
    public event voidDelegate onFight5GameOver;

    /// <summary>
    /// The Fight5 group mixes plain fields and events. These plain fields can be overwritten with =
    /// from outside, while onFight5_FightResult below can only gain or lose handlers.
    /// </summary>
    public voidDelegate onFight5_FightCount_Notify;
    /// <summary>
    /// Raised by On_Fight5_ExchangeAttackCount_succeed; the failure case has its own field and
    /// raiser.
    /// </summary>
    public voidDelegate onFight5_ExchangeAttackCount;
    public voidDelegate onFight5_ExchangeAttackCount_failed;
    /// <summary>
    /// Signature for the plain field onFight5_Data_request.
    /// </summary>
    public delegate void on_Fight5_Data_request(bool result);
    public on_Fight5_Data_request onFight5_Data_request;
    public voidDelegate onUpdateFight5RankInfo;
    public voidDelegate onFight5_ClearFight_request;
    public delegate void on_Fight5_FightResult(bool result);
    public event on_Fight5_FightResult onFight5_FightResult;

    /// <summary>
    /// Plain fields. Those starting with on_ are raised by methods of the same name with On_ in
    /// front, such as On_CreateGuildBossResult.
    /// </summary>
    public voidDelegate onGuild_LivenessUpdate;
    public voidDelegate onGuild_DedicateUpdate;
    public voidDelegate on_GuildDailyStatus_rsponse;
    public voidDelegate on_CreateGuildBossResult;
    public voidDelegate on_InspireGuildBossResult;
    public voidDelegate on_ResetGuildBossAttackCountResult;
    /// <summary>
    /// Raised by On_getShopBoxItem.
    /// </summary>
    public voidDelegate onGetShopBoxItem;
    public voidDelegate onUpdateLiveness;

    // 公会信息
    public delegate void on_GuildDailyLiveness_update(long GuildLiveness, long SelfLiveness);
    public event on_GuildDailyLiveness_update onGuildDailyLiveness_update;
    /// <summary>
    /// Signature for onRequestShopBoxData, raised by On_requestShopBoxData.
    /// </summary>
    public delegate void on_RequestShopBoxData(mapIntInt _mapIntInt);
    public event on_RequestShopBoxData onRequestShopBoxData;

    //公会神秘
    public voidDelegate onGuildMyst_Time_notify;
    public voidDelegate onGuildMyst_OnlineCount_notify;
    /// <summary>
    /// Has the same parameter as the GetInfo signature below, but that one backs a plain field
    /// while this one backs an event.
    /// </summary>
    public delegate void on_GuildMyst_InfoUpdate_notify(GuildMyst_FightInfo Data);
    public event on_GuildMyst_InfoUpdate_notify onGuildMyst_InfoUpdate_notify;
    public delegate void on_GuildMyst_GetInfo_Succeed(GuildMyst_FightInfo Data);
    public on_GuildMyst_GetInfo_Succeed onGuildMyst_GetInfo_Succeed;
    public delegate void on_GuildMyst_GetRankList_Self_Succeed(vectorGuildMyst_SelfRank Data);
    public event on_GuildMyst_GetRankList_Self_Succeed onGuildMyst_GetRankList_Self_Succeed;
    public delegate void on_GuildMyst_GetRankList_Guild_Succeed(vectorGuildMyst_GuildRank Data);
    public event on_GuildMyst_GetRankList_Guild_Succeed onGuildMyst_GetRankList_Guild_Succeed;
    public delegate void on_GuildMyst_GetRankList_GuildMember_Succeed(vectorGuildMyst_GuildMemberRank Data);
    public event on_GuildMyst_GetRankList_GuildMember_Succeed onGuildMyst_GetRankList_GuildMember_Succeed;
    /// <summary>
    /// A parameterless type of its own; On_GuildMyst_SetDefenseCards_Succeed raises it.
    /// </summary>
    public delegate void on_GuildMyst_SetDefenseCards_Succeed();
    public event on_GuildMyst_SetDefenseCards_Succeed onGuildMyst_SetDefenseCards_Succeed;
    /// <summary>
    /// On_GuildMyst_ReliveCard_Succeed forwards the Slot.
    /// </summary>
    public delegate void on_GuildMyst_ReliveCard_Succeed(int Slot);
    public event on_GuildMyst_ReliveCard_Succeed onGuildMyst_ReliveCard_Succeed;
    public delegate void on_GuildMyst_ClearFightCoolTime_Succeed();
    public event on_GuildMyst_ClearFightCoolTime_Succeed onGuildMyst_ClearFightCoolTime_Succeed;
    public delegate void on_GuildMyst_SearchOpponent_Succeed(GuildMyst_Opponent Opponent);
    public event on_GuildMyst_SearchOpponent_Succeed onGuildMyst_SearchOpponent_Succeed;
    public event voidDelegate onGuildMyst_Gaming_Succeed;
    /// <summary>
    /// NextChangeTime is a uint; On_GuildMyst_ChangeOpponent_succeed forwards it together with the
    /// opponent.
    /// </summary>
    public delegate void on_GuildMyst_ChangeOpponent_succeed(uint NextChangeTime, GuildMyst_Opponent Opponent);
    public event on_GuildMyst_ChangeOpponent_succeed onGuildMyst_ChangeOpponent_succeed;
    //装备炼制
    public voidDelegate onfurnanceLevelUpResult;
    public voidDelegate onfurnanceLevelUpSuccNotify;
    /// <summary>
    /// Signature for the plain field onUdpatePlayerUseInfo, raised by On_UdpatePlayerUseInfo.
    /// </summary>
    public delegate void on_UdpatePlayerUseInfo(long _PlayerID);
    public on_UdpatePlayerUseInfo onUdpatePlayerUseInfo;
    public voidDelegate onsubtractFurnanceLevelupTimeResult;
    /// <summary>
    /// UUID is a long and subMinute an int; On_subtractEquipComposeTimeResult forwards both.
    /// </summary>
    public delegate void on_subtractEquipComposeTimeResult(long UUID, int subMinute);
    public on_subtractEquipComposeTimeResult onsubtractEquipComposeTimeResult;
    public voidDelegate onrequestFurnanceStaticDataResult;
    /// <summary>
    /// Signature for the event onEquipComposeResult, which carries the destination equip ID and its
    /// UUID.
    /// </summary>
    public delegate void on_EquipComposeResult(int desEquipID, long EquipUUID);
    public event on_EquipComposeResult onEquipComposeResult;
    public voidDelegate onUpdateExpedtionEnergy;
    /// <summary>
    /// Carries the bag, the slot, the equip ID and the material map; On_EquipSplitResult forwards
    /// all four.
    /// </summary>
    public delegate void on_EquipSplitResult(int bagID, int slot, int equipID, mapIntInt dstMaterialMap);
    public event on_EquipSplitResult onEquipSplitResult;
    public voidDelegate ongetFurnanceRelateInfoResult;
    public delegate void on_furnanceEquipSuccNotify(long uuid);
    public event on_furnanceEquipSuccNotify onfurnanceEquipSuccNotify;
    public delegate void on_getFurnanceEquipResult(long uuid,int equipID);
    public event on_getFurnanceEquipResult ongetFurnanceEquipResult;
    /// <summary>
    /// The list for the player and the list for a member have the same shape but separate types and
    /// events.
    /// </summary>
    public delegate void on_requestMyFurnanceEquipListResult(MapSFurnanceEquipInfo furanceEquipList);
    public event on_requestMyFurnanceEquipListResult onrequestMyFurnanceEquipListResult;
    public delegate void on_requestMemberFurnanceEquipListResult(MapSFurnanceEquipInfo furanceEquipList);
    public event on_requestMemberFurnanceEquipListResult onrequestMemberFurnanceEquipListResult;

    //公会远征
    public event voidDelegate onGetGuildExpedition;
    public event voidDelegate onCreateGuildExpedition;
    public event voidDelegate onJoinGuildExpedition;
    public event voidDelegate onJoinGuildExpeditionLimit;
    public event voidDelegate onDoubleGuildExpeditionReward;
    public event voidDelegate onGetGuildExpeditionReward;
    public event voidDelegate onBuyGuildExpeditionNum;
    /// <summary>
    /// Shared by onUpdateGuildExpedition and onRemoveUpdateGuildExpedition, which are raised by
    /// On_UpdateGuildExpedition and On_RemoveUpdateGuildExpedition.
    /// </summary>
    public delegate void on_UpdateGuildExpedition(SGuildExpeditionTask guildExpedition);
    public event on_UpdateGuildExpedition onUpdateGuildExpedition;
    public event on_UpdateGuildExpedition onRemoveUpdateGuildExpedition;
    public event voidDelegate onUpdatePlayerGuildExpedition;
    public event voidDelegate onQuickGuildExpedition;

    //onCloseTopDlg
    public voidDelegate onCloseTopDlg;

    //伙伴
    public delegate void on_UnsetHireCardResult(int sellMoney,int timeMoney);
    public event on_UnsetHireCardResult onUnsetHireCardResult;
    public event voidDelegate onSetHireCardResult;
    /// <summary>
    /// Carries the player ID, an EOpreateType and the SHireCardInfo.
    /// </summary>
    public delegate void on_GuildUpdateHireCardNotify(long _PlayerID, EOpreateType opreateType, SHireCardInfo cardHireInfo);
    public event on_GuildUpdateHireCardNotify onGuildUpdateHireCardNotify;
    public event voidDelegate onGetGuildHireCardListResult;
    public event voidDelegate onGetMyHireCardResult;
    public event voidDelegate onGetPlayerUseCardResult;
    public event voidDelegate onAddTeamCard;

    //自动刷副本
    public delegate void on_RepeatAction(bool fSuccess);
    public event on_RepeatAction onRepeatAction;

//------------------------minehole------
    public delegate void on_RequestMineHoleStatusResult(long mineID);
    public event on_RequestMineHoleStatusResult onRequestMineHoleStatusResult;
    /// <summary>
    /// Pairs an OperationResponse with mine info; the assistant-mine signature below has the same
    /// shape under its own type.
    /// </summary>
    public delegate void on_UpdateMineHoleSimpleInfo(OperationResponse OperationType, MineHoleSimpleInfo mineinfo);
    public event on_UpdateMineHoleSimpleInfo onUpdateMineHoleSimpleInfo;
    public event voidDelegate onMineDefenceBattleReportUpdate;
    /// <summary>
    /// Reuses on_BattleReportUpdate from the PvP group.
    /// </summary>
    public event on_BattleReportUpdate onNewMineAttackBattleReport;
    public event voidDelegate onMineAttackBattleReportUpdate;
    /// <summary>
    /// The parameter is named mineIDList but is typed vectorMineHoleSimpleInfo.
    /// </summary>
    public delegate void on_exploreMineResult(vectorMineHoleSimpleInfo mineIDList);
    public event on_exploreMineResult onexploreMineResult;
    /// <summary>
    /// Raised by On_exploreMineFail, whose name starts explore in lowercase.
    /// </summary>
    public event voidDelegate onExploreMineFail;
    /// <summary>
    /// The delegate and the event ongetMineResourcesResutl are spelled as they stand;
    /// On_getMineResourcesResutl raises the event.
    /// </summary>
    public delegate void on_getMineResourcesResutl(long mineID, int itemID, int count);
    public event on_getMineResourcesResutl ongetMineResourcesResutl;
    public delegate void on_QuitMine(long mineID);
    public event on_QuitMine onQuitMine;
    /// <summary>
    /// Delivers a whole vector of invites at once.
    /// </summary>
    public delegate void on_RecvNewMineInvite(vectorMineHoleInviteInfo vectorMIneInvite);
    public event on_RecvNewMineInvite onRecvNewMineInvite;
	public delegate void on_RemoveMineHoleInvite(long InviteID);
	public event on_RemoveMineHoleInvite onRemoveMineHoleInvite;
	/// <summary>
	/// Signature for onUpdateMineInviteInfo, raised by On_updateMineInviteInfo with a lowercase u.
	/// </summary>
	public delegate void on_UpdateMineInviteInfo(MineHoleInviteInfo mineholeInviteInfo);
	public event on_UpdateMineInviteInfo onUpdateMineInviteInfo;
    // InviteID在自己这边没有作用，作用在server端，所以不需要本地保存，直接传给server即可
    public delegate void OnAcceptInviteForMineHoleResult(long ID, string account);
    public event OnAcceptInviteForMineHoleResult onAcceptInviteForMineHoleResult;
	public delegate void on_UpdateMyAssistantMineInfo(OperationResponse pOperation, MineHoleSimpleInfo pMineHoleSimpleInfo);
	public event on_UpdateMyAssistantMineInfo onUpdateMyAssistantMineInfo;
	/// <summary>
	/// Raised by On_sendServerMineHoleList.
	/// </summary>
	public event voidDelegate onsendServerMineHoleList;
    /// <summary>
    /// The parameter type vectoPvPOpponentInfos is spelled as it stands.
    /// </summary>
    public delegate void on_RequestMineHolePvPOpponent(vectoPvPOpponentInfos infoVec);
    public event on_RequestMineHolePvPOpponent onRequestMineHolePvPOpponent;
    public event voidDelegate onCreateMineHolePvPGameOk;
    public event voidDelegate onStartMineHolePvPGameResult;
//-----------------------------------------
	public event voidDelegate onupdateMineHoleManageInfo;

    //event
    public event voidDelegate onGetMaxHopeBuyNum;

    //神秘商店
    public delegate void OnVipShop_request_succeed(int NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems VipShopItems);
    public event OnVipShop_request_succeed onVipShop_request_succeed;
    /// <summary>
    /// Postion is spelled as it stands; On_VipShop_buy_succeed forwards it with the ID and the
    /// count.
    /// </summary>
    public delegate void OnVipShop_buy_succeed(int Postion, int Id, int BuyCount);
    public event OnVipShop_buy_succeed onVipShop_buy_succeed;

    //商店
    public delegate void on_Shop_request_succeed(int NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems VipShopItems);
    public event on_Shop_request_succeed onShop_request_succeed;
    public delegate void OnShop_buy_succeed(int Postion, int Id, int BuyCount);
    public event OnShop_buy_succeed onShop_buy_succeed;
    //添加商品
    public delegate void On_ShopDatas_succeed(EShopType Type,ShopDatas Datas);
    public event On_ShopDatas_succeed OnShopDatas;
    public delegate void On_ShopBuy_succeed(EShopType Type,int id);
    public event On_ShopBuy_succeed OnShopBuy;
    /// <summary>
    /// 七日活动
    /// </summary>
    public voidDelegate onUpdateSevenDaysData;
    /// <summary>
    /// Carries the day, an ESevenDaysBaseType and an index.
    /// </summary>
    public delegate void on_GetSevenDaysRewardResult(int dayID, ESevenDaysBaseType baseType, int index);
    public event on_GetSevenDaysRewardResult onGetSevenDaysRewardResult;
    public delegate void on_BuyHalfItemResult(int dayID, int index);
    public event on_BuyHalfItemResult onBuyHalfItemResult;

    /// <summary>
    /// Plain field raised by On_UpdateRaidBossDropId.
    /// </summary>
    public voidDelegate onUpdateRaidBossDropId;

    /// <summary>
    /// Three maps delivered together; On_GetActivityData forwards them unchanged.
    /// </summary>
    public delegate void on_GetActivityData(MapActivityControlData controlData, MapActivityRewardData rewardMap, ActivityRecMap activityRecMap);
    public event on_GetActivityData onGetActivityData;
    public delegate void on_GetActivityReward(int id);
    public event on_GetActivityReward onGetActivityReward;
    public delegate void on_GetActivityShopData(MapEventShop EventShopItems);
    public event on_GetActivityShopData onGetActivityShopData;

    /// <summary>
    /// Signature for onGetFunctionMonthCardData, which pairs the card map with a mapIntInt.
    /// </summary>
    public delegate void on_GetFunctionMonthCardData(MapVipFunctionMonthCard FunctionMonthcardDataMap, mapIntInt getRecMap);
    public event on_GetFunctionMonthCardData onGetFunctionMonthCardData;
    /// <summary>
    /// Plain fields raised by On_InviteOK and On_InviteFail.
    /// </summary>
    public voidDelegate onInviteOK;
    public voidDelegate onInviteFail;

    //主界面
    public delegate void OnLobbyCardClick(CardInfo _Info);
    public event OnLobbyCardClick onLobbyCardClick;
    public delegate void OnLobbyNotYetCardClick(CardInfo _Info);
    public event OnLobbyNotYetCardClick onLobbyNotYetCardClick;
    /// <summary>
    /// Carries both the old and the new CardInfo, so handlers can compare the card before and
    /// after.
    /// </summary>
    public delegate void OnLobbyCardLevelUp(CardInfo _Old, CardInfo _New);
    public event OnLobbyCardLevelUp onLobbyCardLevelUp;
    /// <summary>
    /// Plain fields raised by the three On_LobbyCard...AnimEnd methods.
    /// </summary>
    public voidDelegate onLobbyCardEvolveAnimEnd;
    public voidDelegate onLobbyCardLevelUpAnimEnd;
    public voidDelegate onLobbyCardUpgradeStarAnimEnd;

    /// <summary>
    /// Shared by onEquipmentEvolveAnimEnd and onEquipmentStarAnimEnd. It has the same byte, uint
    /// and int shape as on_LevelupEquipResult but is a separate type.
    /// </summary>
    public delegate void OnEquipmentEvolveAnimEnd(byte srcbagID, uint srcslot, int equipslot);
    public event OnEquipmentEvolveAnimEnd onEquipmentEvolveAnimEnd;
    public event OnEquipmentEvolveAnimEnd onEquipmentStarAnimEnd;
    /// <summary>
    /// On_LobbyMainCameraClick passes the int ID.
    /// </summary>
    public delegate void OnLobbyMainCameraClick(int _ID);
    public event OnLobbyMainCameraClick onLobbyMainCameraClick;

    //leaderboard
    public delegate void on_GetLeaderboardDetailInfoResult(SLeaderBoardDetailInfo leaderboardDetailInfo);
    public event on_GetLeaderboardDetailInfoResult onGetLeaderboardDetailInfoResult;

    //二十级排名提示
    public delegate void OnLeaderboardInfoResult(LeaderboardType Type, LeaderboardBaseInfo Self, vecLeaderboardBaseInfo List);
    public event OnLeaderboardInfoResult onLeaderboardInfoResult;
    /// <summary>
    /// Carries six values, which On_LeaderboardTipsInfoResult forwards in order.
    /// </summary>
    public delegate void OnLeaderboardTipsInfoResult(long Pid,LeaderboardType Type, string GuildName,int PvpRank, SDefCardArrayInfo CardArray,string Param);
    public event OnLeaderboardTipsInfoResult onLeaderboardTipsInfoResult;
	public delegate void OnLeaderboardGuildResult(vecLeaderboardGuildMember list);
    public event OnLeaderboardGuildResult onLeaderboardGuildResult;
    
    /// <summary>
    /// Raised by HidePanel. It is separate from onHidePanel at the end of the class, which
    /// On_HidePanel raises.
    /// </summary>
    public delegate void OnHide(bool flag);
    public event OnHide onHide;

    //刷新
    public delegate void OnResetIcon();
    public event OnResetIcon onResetIcon;

    /// <summary>
    /// Reselecting a card carries a CardInfo, while the friend version below carries a PlayerInfo.
    /// </summary>
    public delegate void on_AgainSelectCardInExpeditionTask(CardInfo pInfo);
    public event on_AgainSelectCardInExpeditionTask onAgainSelectCardInExpeditionTask;
    public event voidDelegate onAutoCalExpeditionEndTime;
    public delegate void on_FriendAgainSelectCardInExpeditionTask(PlayerInfo pInfo);
    public event on_FriendAgainSelectCardInExpeditionTask onFriendAgainSelectCardInExpeditionTask;

    //轮回
    public voidDelegate onUpgradeCardStar;
    public voidDelegate onUpgradeEquipmentStar;
    /// <summary>
    /// Takes an int bag ID and slot, unlike the byte and uint of on_LevelupEquipResult.
    /// </summary>
    public delegate void on_LevelupAllEquipOK(int srcbagID, int srcslot);
    public event on_LevelupAllEquipOK onLevelupAllEquipOK;
    #endregion

    /// <summary>
    /// Unity calls Awake once per component when it loads, before any Start in that load. Handlers
    /// that subscribe in Start can therefore rely on Instance, while scripts that subscribe in
    /// their own Awake may run earlier and see null.
    /// </summary>
    void Awake()
    {
        Instance = this;
        // Resets Time.timeScale to normal speed each time a MenuObject wakes, so a scale left at
        // another value does not carry over.
        Time.timeScale = 1;
    }

    public void On_NewCardMove(bool _Flag)
    {
        // Invoking a delegate with no handlers throws NullReferenceException, so the raise is
        // skipped when none are attached; with handlers, each runs in the order added.
        if (null != on_NewCardMove)
            on_NewCardMove(_Flag);
    }

    public  void OnWaitTimeOut()
    {
        if (null != onWaitTimeOut)
            onWaitTimeOut();
    }

    public void HideSmallArea()
    {
        // The same guard in braced form; it behaves exactly like the single-line raisers.
        if (onHideSmallArea != null)
        {
            onHideSmallArea();
        }
    }
    public void On_CloseDlg()
    {
        if (onCloseDlg != null)
        {
            onCloseDlg();
        }
    }

    public void InitPosition()
    {
        if (onInitPosition != null)
        {
            onInitPosition();
        }
    }

    public void UpdateChatLightState()
    {
        if (onUpdateChatLightState != null)
        {
            onUpdateChatLightState();
        }
    }

    public void BandingOK()
    {
        if (onBandingOK != null)
        {
            onBandingOK();
        }
    }

    public void LeftTimeClose()
    {
        if (onLeftTimeClose != null)
            onLeftTimeClose();
    }

    #region User vs App
    public void On_UserCreateAccount()
    {
        if (onUserCreateAccount != null)
        {
            onUserCreateAccount();
        }
    }

    public void On_UserLoginOK()
    {
        if (onUserLoginOK != null)
        {
            onUserLoginOK();
        }
    }

    public void On_ConnectServerFailed()
    {
        if (onConnectServerFailed != null)
        {
            onConnectServerFailed();
        }
    }

    /// <summary>
    /// Returns early when MainGameUnity.instance is not null, so a logout request in that state
    /// does nothing: no onLogOut, no popup and no scene change. Otherwise it runs On_LogOutGame
    /// with the popup shown.
    /// </summary>
    public void On_LogOut()
    {
        if (MainGameUnity.instance != null)
        {
            // in game
            return;
        }

        // logout in loby
        On_LogOutGame();
    }

    /// <summary>
    /// Equivalent to On_LogOutGame(true).
    /// </summary>
    public void On_LogOutGame()
    {
        On_LogOutGame(true);
    }

    /// <summary>
    /// Runs logout in a fixed order: the onLogOut handlers, then CameraTool.SetTutorialLock(false),
    /// then either the popup with onLostConnectionPopup as its callback or that callback at once.
    /// With showPop false, the scene load and the PlayerInfomation reset are requested before this
    /// method returns.
    /// </summary>
    public void On_LogOutGame(bool showPop)
    {
        if (onLogOut != null)
        {
            onLogOut();
        }

        // Runs on both branches, after the handlers have run.
        CameraTool.SetTutorialLock(false);
        if (showPop)
        {
            // The scene switch is handed to PanelManagerCtrl as the popup's callback instead of
            // running here.
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tCannotConnectserver"), onLostConnectionPopup);
        }
        else
        {
            // Calls the callback directly with PopupEndResult.OK; the callback ignores the value,
            // so any result would act the same.
            onLostConnectionPopup(PopupEndResult.OK);
        }
    }

    /// <summary>
    /// Ignores res, so closing the popup with any result leads to the login scene.
    /// </summary>
    void onLostConnectionPopup(PopupEndResult res)
    {
        // Restores normal time speed only when a MainGameUnity instance exists.
        if (MainGameUnity.instance != null)
        {
            Time.timeScale = 1;
        }
        // The login scene load is requested first and PlayerInfomation.Instance.Reset runs after
        // it.
        UIManager.LoadScene("Menu_Login");
        PlayerInfomation.Instance.Reset();
    }
    
    #endregion

    public void On_NicknameUpdate()
    {
    }


    #region Bag & Item

    public void On_BagCapacityUpdate()
    {
        if (onBagCapacityUpdate != null)
            onBagCapacityUpdate();
    }

    /// <summary>
    /// bagID stays a byte on its way to onNotifyItemDestroy, matching that event's signature.
    /// </summary>
    public void On_NotifyItemDestroy(byte bagID, int slot)
    {
        if (onNotifyItemDestroy != null)
            onNotifyItemDestroy(bagID, slot);
    }

    public void On_BagNotifyItem(int bagID, int slot)
    {
        if (onBagNotifyItem != null)
        {
            onBagNotifyItem(bagID, slot);
        }
    }

    public void On_BagUpdate()
    {
        if (onBagUpdate != null)
        {
            onBagUpdate();
        }
    }

    public void On_NotifyItemUpdate(int bagID, int bagSlot)
    {
        if (onNotifyItemUpdate != null)
            onNotifyItemUpdate(bagID, bagSlot);
    }

    /// <summary>
    /// Raises the plain field onEquipItem declared just below; C# allows members to be used before
    /// their declaration in a class body.
    /// </summary>
    public void On_EquipItem(int bagSlot, int equipSlot)
    {
        if (onEquipItem != null)
        {
            onEquipItem(bagSlot, equipSlot);
        }
    }
    /// <summary>
    /// Shared by onEquipItem, onUnequipItem and onSwapItem. On_SwapItem fills bagSlot and equipSlot
    /// with source and destination slots.
    /// </summary>
    public delegate void on_SwapItem(int bagSlot, int equipSlot);
    public on_SwapItem onEquipItem;

    public void On_UnequipItem(int bagSlot, int equipSlot)
    {
        if (onUnequipItem != null)
        {
            onUnequipItem(bagSlot, equipSlot);
        }
    }
    /// <summary>
    /// Plain field; On_UnequipItem raises it with the same two slot arguments.
    /// </summary>
    public on_SwapItem onUnequipItem;

    /// <summary>
    /// Example: On_SwapItem(3, 7) calls onSwapItem(3, 7), so handlers see 3 under the name bagSlot
    /// and 7 under equipSlot.
    /// </summary>
    public void On_SwapItem(int srcSlot, int dstSlot)
    {
        if (onSwapItem != null)
        {
            onSwapItem(srcSlot, dstSlot);
        }
    }
    public on_SwapItem onSwapItem;

    public void On_SendCardArrayInfo()
    {
        if (onSendCardArrayInfo != null)
            onSendCardArrayInfo();
    }

    /// <summary>
    /// Forwards DstbagID without validation; a negative or unknown ID reaches handlers as is.
    /// </summary>
    public void On_linktoCardArray(int DstbagID)
    {
        if (onlinktoCardArray != null)
            onlinktoCardArray(DstbagID);
    }

    public void On_UnEquipCardArrayResult()
    {
        if (onUnEquipCardArrayResult != null)
            onUnEquipCardArrayResult();
    }

    public void On_selectDefCardArrayResult()
    {
        if (onselectDefCardArrayResult != null)
            onselectDefCardArrayResult();
    }

    public void On_selectCaptainCardResult()
    {
        if (onselectCaptainCardResult != null)
            onselectCaptainCardResult();
    }

    public void On_selectMaxPowerCardArrayResult()
    {
        if (onselectMaxPowerCardArrayResult != null)
            onselectMaxPowerCardArrayResult();
    }

    /// <summary>
    /// The method name ends in Result, but it raises onUpdateCardArrayInfo.
    /// </summary>
    public void On_UpdateCardArrayInfoResult()
    {
        if (onUpdateCardArrayInfo != null)
            onUpdateCardArrayInfo();
    }
    #endregion

    #region Dungeon

    public void On_UpdateMapStar()
    {
        if (onUpdateMapStar != null)
        {
            onUpdateMapStar();
        }
    }

    public void On_GetMapStarRewardResult(int mapID, int rewardID)
    {
        if (onGetMapStarRewardResult != null)
        {
            onGetMapStarRewardResult(mapID, rewardID);
        }
    }

    public void On_UpdateBossLeftNum()
    {
        if (onUpdateBossLeftNum != null)
            onUpdateBossLeftNum();
    }

    /// <summary>
    /// Both map references are forwarded as is, so handlers share the caller's instances.
    /// </summary>
    public void On_GetBossListResult(mapBossInfo bossMap,mapInt64Int64 bossHPMap)
    {
        if (onGetBossListResult != null)
        {
            onGetBossListResult(bossMap, bossHPMap);
        }
    }

    public void On_GetWorldBoss(SBossInfo bossMap)
    {
        if (onGetWorldBoss != null)
        {
            onGetWorldBoss(bossMap);
        }
    }

    /// <summary>
    /// The argument order matches the delegate: type, list, rank, then bossAttackHP.
    /// </summary>
    public void On_GetBossLeaderboard(ELeaderboardType leaderboardType,vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP)
    {
        if (onGetBossLeaderboard != null)
        {
            onGetBossLeaderboard(leaderboardType,leadboard, rank, bossAttackHP);
        }
    }

    public void On_GetGuildBossLeaderboard(vectorPvPLeaderBoardInfos leadboard, int rank, int bossAttackHP)
    {
        if (onGetGuildBossLeaderboard != null)
        {
            onGetGuildBossLeaderboard(leadboard, rank, bossAttackHP);
        }
    }

    public void On_GetEliteBossListResult(mapBossInfo bossMap,mapInt64Int64 bossHPMap)
    {
        if (onGetEliteBossListResult != null)
        {
            onGetEliteBossListResult(bossMap, bossHPMap);
        }
    }

    public void On_AddNewEliteBossNotify(SBossInfo bossInfo)
    {
        if (OnAddNewEliteBossNotify != null)
        {
            OnAddNewEliteBossNotify(bossInfo);
        }
    }

    public void On_BossOverNotify(long bossID)
    {
        if (onBossOverNotify != null)
        {
            onBossOverNotify(bossID);
        }
    }

    public void UpdateLeftTimeMap()
    {
        if (onUpdateLeftTimeMap != null)
        {
            onUpdateLeftTimeMap();
        }
    }


    #endregion

    #region Label

    public void On_UserLoginStatus(string status)
    {
        if (onUserLoginStatus != null)
        {
            onUserLoginStatus(status);
        }
    }

    /// <summary>
    /// The string is named json here but travels through the on_UserLoginStatus signature,
    /// unparsed.
    /// </summary>
    public void On_GetServerList(string json)
    {
        if (onGetServerList != null)
        {
            onGetServerList(json);
        }
    }

    public void On_ServerMergeNotify(string json)
    {
        if (onServerMergeNotify != null)
        {
            onServerMergeNotify(json);
        }
    }

    public void On_MoneyUpdate()
    {
        if (onMoneyUpdate != null)
        {
            onMoneyUpdate();
        }
    }

    /// <summary>
    /// Passes the coin value through; onMoneyUpdate is a separate event and is not raised here.
    /// </summary>
    public void On_LocCoinUpdate(int _Coin)
    {
        if (null != onLocCoinUpdate)
        { 
            onLocCoinUpdate(_Coin);
        }
    }

    /// <summary>
    /// Carries no value; handlers decide what a reset means.
    /// </summary>
    public void On_LocCoinReset()
    {
        if(null != onLocCoinReset)
            onLocCoinReset();
    }

    public void On_LocSkillPointUpdate(int _SkillPoint)
    {
        if (null != onLocSkillPointUpdate)
        {
            onLocSkillPointUpdate(_SkillPoint);
        }
    }

    public void On_LocSkillPointReset()
    {
        if (null != onLocSkillPointReset)
            onLocSkillPointReset();
    }

    public void On_BossMoneyUpdate()
    {
        if (onBossMoneyUpdate != null)
        {
            onBossMoneyUpdate();
        }
    }

    public void On_EnergyUpdate()
    {
        if (onEnergyUpdate != null)
        {
            onEnergyUpdate();
        }
    }

    public void On_BossEnergUpdate()
    {
        if (onBossEnergUpdate != null)
        {
            onBossEnergUpdate();
        }
    }

    public void On_ExpUpdate()
    {
        if (onExpUpdate != null)
        {
            onExpUpdate();
        }
    }

    public void On_LevelUp()
    {
        if (onLevelUp != null)
        {
            onLevelUp();
        }
    }

    public void On_SearchPvPTimeLimit()
    {
        if (OnSearchPvPTimeLimit != null)
        {
            OnSearchPvPTimeLimit();
        }
    }

    public void On_UpdatePvpLeftNum()
    {
        if (OnUpdatePvpLeftNum != null)
        {
            OnUpdatePvpLeftNum();
        }
    }
    #endregion

    #region Skill
    public void On_LevelUpSkill(int skillID)
    {
        if (onLevelUpSkill != null)
        {
            onLevelUpSkill(skillID);
        }
    }

    /// <summary>
    /// Uses the same signature as On_LevelUpSkill but raises the failure event, so the handlers
    /// attached to the success event are not called.
    /// </summary>
    public void On_LevelUpSkillResultFail(int skillID)
    {
        if (onLevelUpSkillResultFail != null)
        {
            onLevelUpSkillResultFail(skillID);
        }
    }

    public void On_AutoLevelUpSkill(int skillID)
    {
        if (onAutoLevelUpSkill != null)
        {
            onAutoLevelUpSkill(skillID);
        }
    }

    public void On_SkillPointUpdate()
    {
        if (onSkillPointUpdate != null)
        {
            onSkillPointUpdate();
        }
    }

    public void On_BuySkillPoint()
    {
        if (onBuySkillPoint != null)
        {
            onBuySkillPoint();
        }
    }

    public void On_EquipCardSkill()
    {
        if (onEquipCardSkill != null)
        {
            onEquipCardSkill();
        }
    }

    /// <summary>
    /// Forwards totalExp to the plain field onLevelUpCardOK.
    /// </summary>
    public void On_LevelUpCardOK(int totalExp)
    {
        if (onLevelUpCardOK != null)
        {
            onLevelUpCardOK(totalExp);
        }
    }

    public void On_UpdateExpCard()
    {
        if (onUpdateExpCard != null)
        {
            onUpdateExpCard();
        }
    }

    public void On_UpdateCollection()
    {
        if (onUpdateCollection != null)
            onUpdateCollection();
    }

    public void On_CardEnhanceOK()
    {
        if (onCardEnhanceOK != null)
        {
            onCardEnhanceOK();
        }
    }

    public void On_CardEnhanceFail()
    {
        if (onCardEnhanceFail != null)
        {
            onCardEnhanceFail();
        }
    }

    public void On_CardEvolveOK()
    {
        if (onCardEvolveOK != null)
        {
            onCardEvolveOK();
        }
    }

    public void On_CardEvolveFailLevel()
    {
        if (onCardEvolveFailLevel != null)
        {
            onCardEvolveFailLevel();
        }
    }
    #endregion

    #region Shop

    public void On_BuyItemOK()
    {
        if (onBuyItemOK != null)
        {
            onBuyItemOK();
        }
    }

    public void On_SellItem()
    {
        if (onSellItem != null)
        {
            onSellItem();
        }
    }

    public void On_UseItemOK()
    {
        if (onUseItemOK != null)
        {
            onUseItemOK();
        }
    }

    public void On_UpdateTrainingNum()
    {
        if (onUpdateTrainingNum != null)
        {
            onUpdateTrainingNum();
        }
    }

    public void On_UpdateTicket()
    {
        if (onUpdateTicket != null)
        {
            onUpdateTicket();
        }
    }

    public void On_ChargeOK()
    {
        if (onChargeOK != null)
        {
            onChargeOK();
        }
    }

    #endregion

    #region PvP

    /// <summary>
    /// Forwards the five values in the same order as on_MatchEnd; the reward list is passed by
    /// reference.
    /// </summary>
    public void On_MatchEnd(byte WinTeamID, sbyte Flag,int exp, int mapStar, vectorRewardItems RewardItemIDList)
    {
        if (onMatchEnd != null)
        {
            onMatchEnd(WinTeamID, Flag, exp,mapStar, RewardItemIDList);
        }
    }

    public void On_ChatResponse(ChatMessage msg)
    {
        if (onChatResponse != null)
        {
            onChatResponse(msg);
        }
    }

    /// <summary>
    /// Raises the event on_UpdatePvpMoney, whose name differs from this method only in the capital
    /// O.
    /// </summary>
    public void On_UpdatePvpMoney(int money)
    {
        if (on_UpdatePvpMoney != null)
        {
            on_UpdatePvpMoney(money);
        }
    }

    /// <summary>
    /// Forwards the five shop values in the same order as the delegate.
    /// </summary>
    public void On_RequestPVPShop(vectorInt pvplist, int pvpMoney, int state, int refreshGold, long freshTime)
    {
        if (onRequestPVPShop != null)
        {
            onRequestPVPShop(pvplist, pvpMoney,state, refreshGold,freshTime);
        }
    }

    public void On_BuyArenaShopItem()
    {
        if (onBuyArenaShopItem != null)
        {
            onBuyArenaShopItem();
        }
    }

    public void On_UpdateLostIslandMoney()
    {
        if (onUpdateLostIslandMoney != null)
        {
            onUpdateLostIslandMoney();
        }
    }

    public void On_BuyLostIslandShopItem()
    {
        if (onBuyLostIslandShopItem != null)
        {
            onBuyLostIslandShopItem();
        }
    }

    #endregion

    #region Urgent

    public void On_PutOnEquipmentResult()
    {
        if (onPutOnEquipmentResult != null)
        {
            onPutOnEquipmentResult();
        }
    }

    public void On_RequestAutoEquipResult()
    {
        if (onRequestAutoEquipResult != null)
        {
            onRequestAutoEquipResult();
        }
    }
    #endregion


    public void On_UpdateFreeDrawCount()
    {
        if (onUpdateFreeDrawCount != null)
        {
            onUpdateFreeDrawCount();
        }
    }
    /// <summary>
    /// isBegin is passed through as an int, for example 0 or 1, without conversion to bool.
    /// </summary>
    public void On_UpdateFreeShopCardBagBegin(int cardbagID, int isBegin, int leftTime)
    {
        if (onUpdateFreeShopCardBagBegin != null)
        {
            onUpdateFreeShopCardBagBegin(cardbagID, isBegin, leftTime);
        }
    }
    public void On_SendShopRareitemTrackInfo(bool isUpdate, vectorShopItemInfos vectorShopItem)
    {
        if (onSendShopRareitemTrackInfo != null)
        {
            onSendShopRareitemTrackInfo(isUpdate, vectorShopItem);
        }
    }
    public void On_BuyItemSuccAck(SBuyItemInfo info, VecItemInfoSimple cardVec)
    {
        if (onBuyItemSuccAck != null)
        {
            onBuyItemSuccAck(info, cardVec);
        }
    }

    #region CharacterPanel

    public void On_GetDayOnlineReward(int id)
    {
        if (onGetDayOnlineReward != null)
        {
            onGetDayOnlineReward(id);
        }
    }

    public void On_UpdateDayOnlineReward()
    {
        if (onUpdateDayOnlineReward != null)
        {
            onUpdateDayOnlineReward();
        }
    }

    public void On_SendLevelupReward()
    {
        if (onSendLevelupReward != null)
        {
            onSendLevelupReward();
        }
    }

    public void On_GetLevelupReward(int level)
    {
        if (onGetLevelupReward != null)
        {
            onGetLevelupReward(level);
        }
    }

    public void On_SendDailyReward()
    {
        if (onSendDailyReward != null)
        {
            onSendDailyReward();
        }
    }

    /// <summary>
    /// Raises onGetDayReward with dayID; the method and delegate type keep the Daye spelling.
    /// </summary>
    public void On_GetDayeReward(int dayID)
    {
        if (onGetDayReward != null)
        {
            onGetDayReward(dayID);
        }
    }

    #endregion

    #region Friend

    public void On_FriendOperate()
    {
        if (onFriendOperate != null)
        {
            onFriendOperate();
        }
    }

    public void On_UpdateFriendPoint()
    {
        if (onUpdateFriendPoint != null)
        {
            onUpdateFriendPoint();
        }
    }

    public void On_GiveEnergyResult(long PlayerId)
    {
        if (onGiveEnergyResult != null)
        {
            onGiveEnergyResult(PlayerId);
        }
    }

    public void On_GetEnergyResult(long PlayerId)
    {
        if (onGetEnergyResult != null)
        {
            onGetEnergyResult(PlayerId);
        }
    }

    public void On_GiveAllEnergyResult()
    {
        if (onGiveAllEnergyResult != null)
        {
            onGiveAllEnergyResult();
        }
    }

    public void On_GetAllEnergyResult()
    {
        if (onGetAllEnergyResult != null)
        {
            onGetAllEnergyResult();
        }
    }

    /// <summary>
    /// Passes the same List instance to every handler.
    /// </summary>
    public void On_GetRandomFriendList(System.Collections.Generic.List<PlayerInfo> playerlist)
    {
        if (onGetRandomFriendList != null)
        {
            onGetRandomFriendList(playerlist);
        }
    }

    public void InitFriendRelationData()
    {
        if (onInitFriendRelationData != null)
        {
            onInitFriendRelationData();
        }
    }

    /// <summary>
    /// The account argument is delivered to handlers through the parameter named charaID.
    /// </summary>
    public void On_AddFriend(string account)
    {
        if (onAddFriend != null)
        {
            onAddFriend(account);
        }
    }

    public void On_RemoveFriend(string account)
    {
        if (onRemoveFriend != null)
        {
            onRemoveFriend(account);
        }
    }

    public void On_UpdateFriend()
    {
        if (onUpdateFriend != null)
        {
            onUpdateFriend();
        }
    }

    public void On_RemoveApplicant(string account)
    {
        if (onRemoveApplicant != null)
        {
            onRemoveApplicant(account);
        }
    }

    public void On_FriendCooldownUpdate(string account)
    {
        if (onFriendCooldownUpdate != null)
        {
            onFriendCooldownUpdate(account);
        }
    }
    #endregion

    public void On_UninstallEquipOk()
    {
        if (null != onUninstallEquipOk)
            onUninstallEquipOk();
    }

    /// <summary>
    /// Keeps the byte bag ID and uint slot types from the caller; a caller holding int values must
    /// cast before calling.
    /// </summary>
    public void On_LevelupEquipResult(byte srcbagID, uint srcslot, int equipslot)
    {
        if (onLevelupEquipResult != null)
            onLevelupEquipResult(srcbagID, srcslot, equipslot);
    }

    public void On_LevelupEquipFail()
    {
        if (onLevelupEquipFail != null)
            onLevelupEquipFail();
    }

    /// <summary>
    /// Raises onCardLevelupEquipFail and not onLevelupEquipFail.
    /// </summary>
    public void On_CardLevelupEquipFail()
    {
        if (onCardLevelupEquipFail != null)
            onCardLevelupEquipFail();
    }

    public void On_EvolveEquipResult(byte srcbagID, uint srcslot, int equipslot)
    {
        if (onEvolveEquipResult != null)
            onEvolveEquipResult(srcbagID, srcslot, equipslot);
    }

    #region No enough consumable

    /// <summary>
    /// Raises the plain field OnNoEnoughCoin, which differs from this method's name only by the
    /// underscore.
    /// </summary>
    public void On_NoEnoughCoin()
    {
        if (null != OnNoEnoughCoin)
            OnNoEnoughCoin();
    }

    public void On_NoEnoughGold()
    {
        if (null != OnNoEnoughGold)
            OnNoEnoughGold();
    }

    public void On_GoToVip()
    {
        if (null != onGoToVip)
            onGoToVip();
    }
    #endregion

    #region Mission

    public void On_MissionUpdate(SDailyMissionTrackInfo missionTrackInfo)
    {
        if (onMissionUpdate != null)
        {
            onMissionUpdate(missionTrackInfo);
        }
    }

    #endregion

    #region GiftHome
    public void On_SendMissionList()
    {
        if (onSendMissionList != null)
            onSendMissionList();
    }

    /// <summary>
    /// Forwards missionID to the plain field onCommitMission.
    /// </summary>
    public void On_CommitMission(int missionID)
    {
        if (onCommitMission != null)
        {
            onCommitMission(missionID);
        }
    }

    public void On_CloseGiftHome()
    {
        if (onCloseGiftHome != null)
        {
            onCloseGiftHome();
        }
    }

    #region Achievement

    public void On_CompleteAchievement(int AchievementID, int RewardID)
    {
        if (null != onCompleteAchievement)
            onCompleteAchievement(AchievementID, RewardID);
    }

    public void On_UpdateCompleteAchievement(int AchievementID, int RewardID)
    {
        if (null != onUpdateCompleteAchievement)
            onUpdateCompleteAchievement(AchievementID, RewardID);
    }

    /// <summary>
    /// Raises onUpdateCriteriaProgress despite the shorter method name.
    /// </summary>
    public void On_CriteriaProgress(CriteriaProgress criteriaProgress)
    {
        if (null != onUpdateCriteriaProgress)
            onUpdateCriteriaProgress(criteriaProgress);
    }

    #endregion

    #endregion

    /// <summary>
    /// Forwards the bag ID and both slots unchanged.
    /// </summary>
    public void On_splitComposeCardAck(byte bagID, uint oldSlot, uint newSlot)
    {
        if (null != onsplitComposeCardAck)
            onsplitComposeCardAck(bagID, oldSlot, newSlot);
    }

    public void On_splitComposeAck(byte bagID, uint oldSlot)
    {
        if (null != onsplitComposeAck)
            onsplitComposeAck(bagID, oldSlot);
    }

    public void On_UpdateServerCode()
    {
        if (null != onUpdateServerCode)
            onUpdateServerCode();
    }

    public void On_SoulUpdate()
    {
        if (null != onSoulUpdate)
            onSoulUpdate();
    }

    /// <summary>
    /// Raises onResetPveMapNum.
    /// </summary>
    public void ResetPveMapNum()
    {
        if (null != onResetPveMapNum)
            onResetPveMapNum();
    }

    public void On_UpdateMonthCardLeftDay()
    {
        if (null != onUpdateMonthCardLeftDay)
            onUpdateMonthCardLeftDay();
    }

    /// <summary>
    /// Raises the plain field onAutoCard.
    /// </summary>
    public void AutoCard()
    {
        if (null != onAutoCard)
            onAutoCard();
    }

    public void On_SoulSellOk()
    {
        if (null != onSoulSellOk)
            onSoulSellOk();
    }

    public void On_SetPortraitOK()
    {
        if (null != onSetPortraitOK)
            onSetPortraitOK();
    }

    #region PvP Ladder Event

    public void On_RequestPvPRankResult()
    {
        if (null != onRequestPvPRankResult)
            onRequestPvPRankResult();
    }

    public void On_CreatePVPRoom()
    {
        if (null != onCreatePVPRoom)
            onCreatePVPRoom();
    }

    /// <summary>
    /// Raises onFindOpponent through its own parameterless type.
    /// </summary>
    public void On_FindOpponent()
    {
        if (null != onFindOpponent)
            onFindOpponent();
    }

    public void On_RequestPvPOpponentFailed()
    {
        if (null != onRequestPvPOpponentFailed)
            onRequestPvPOpponentFailed();
    }

    

    public void On_SkipPvPCooldown()
    {
        if (null != onSkipPvPCooldown)
            onSkipPvPCooldown();
    }

    public void On_StartPvPGameResult()
    {
        if (null != onStartPvPGameResult)
            onStartPvPGameResult();
    }

    public void On_UpdatePvpLeftTime()
    {
        if (null != onUpdatePvpLeftTime)
            onUpdatePvpLeftTime();
    }

    public void On_AttackBattleReportUpdate()
    {
        if (null != onAttackBattleReportUpdate)
            onAttackBattleReportUpdate();
    }

    /// <summary>
    /// Forwards the long report ID; the mine-hole report event, which shares this type, is raised
    /// separately by On_NewMineAttackBattleReport.
    /// </summary>
    public void On_NewAttackBattleReport(long ID)
    {
        if (null != onNewAttackBattleReport)
            onNewAttackBattleReport(ID);
    }

    public void On_DefenceBattleReportUpdate()
    {
        if (null != onDefenceBattleReportUpdate)
            onDefenceBattleReportUpdate();
    }

    /// <summary>
    /// The leaderboard type and the List reference are forwarded together.
    /// </summary>
    public void On_GetLeaderboardList(ELeaderboardType leaderboardType, System.Collections.Generic.List<PlayerInfo> playerlist)
    {
        if (null != onGetLeaderboardList)
            onGetLeaderboardList(leaderboardType, playerlist);
    }
    #endregion  PvP Ladder Event

    #region System Touch Event

    public void On_TouchStoneShowPopUp()
    {
        if (null != onTouchStoneShowPopUp)
            onTouchStoneShowPopUp();
    }

    public void On_PVEStartShowPopUp()
    {
        if (null != onPVEStartShowPopUp)
            onPVEStartShowPopUp();
    }

    public void On_PVEMaxCountShowPopUp()
    {
        if (null != onPVEMaxCountShowPopUp)
            onPVEMaxCountShowPopUp();
    }

    public void On_PVPShowPopUp()
    {
        if (null != onPVPShowPopUp)
            onPVPShowPopUp();
    }

    public void On_PVEPurgeStartShowPopUp()
    {
        if (null != onPVEPurgeStartShowPopUp)
            onPVEPurgeStartShowPopUp();
    }
    #endregion

    #region Mail

    public void On_GetMailItem(long mailID)
    {
        if (null != onGetMailItem)
            onGetMailItem(mailID);
    }

    public void On_DeleteMailOK(long mailID)
    {
        if (null != onDeleteMailOK)
            onDeleteMailOK(mailID);
    }

    public void On_RecvNewMail(long mailID)
    {
        if (null != onRecvNewMail)
            onRecvNewMail(mailID);
    }

    /// <summary>
    /// Raises onSendMail; the OK suffix appears only in this method's name.
    /// </summary>
    public void On_SendMailOK()
    {
        if (null != onSendMail)
            onSendMail();
    }

    public void On_MailUpdate()
    {
        if (null != onMailUpdate)
            onMailUpdate();
    }

    public void On_OpenMail()
    {
        if (null != onOpenMail)
            onOpenMail();
    }
    #endregion

    #region LostIsland

    public void On_GetIslandRewardResult(vectorRewardItems rewardVec)
    {
        if (null != onGetIslandRewardResult)
        {
            onGetIslandRewardResult(rewardVec);
        }
    }

    public void On_SendLostIslandData()
    {
        if (onSendLostIslandData != null)
        {
            onSendLostIslandData();
        }
    }

    public void On_StartIslandGameResult()
    {
        if (onStartIslandGameResult != null)
        {
            onStartIslandGameResult();
        }
    }

    public void On_CreateIslandGameOk(vectorItemInfos cardVec)
    {
        if (onCreateIslandGameOk != null)
        {
            onCreateIslandGameOk(cardVec);
        }
    }

    public void On_ResetLostIslandResultOK()
    {
        if (onResetLostIslandResultOK != null)
        {
            onResetLostIslandResultOK();
        }
    }

    public void On_UpdateTodayHot()
    {
        if (null != onUpdateTodayHot)
            onUpdateTodayHot();
    }

    #endregion

    #region Sweep

    /// <summary>
    /// Passes the map ID and both reward vectors to onSweepMap.
    /// </summary>
    public void On_SweepMap(int mapID, vectorRewardItems reward, vectorRewardItems Sreward)
    {
        if (null != onSweepMap)
        {
            onSweepMap(mapID, reward, Sreward);
        }
    }
    /// <summary>
    /// Raises onSupperSweepMap with vectorSweepReward vectors, which cannot go to handlers written
    /// for onSweepMap.
    /// </summary>
    public void On_SupperSweepMap(int mapID, vectorSweepReward reward, vectorSweepReward Sreward)
    {
        if (null != onSupperSweepMap)
        {
            onSupperSweepMap(mapID, reward, Sreward);
        }
    }

    public void On_BuyPurgeTicketResult()
    {
        if (null != onBuyPurgeTicketResult)
        {
            onBuyPurgeTicketResult();
        }
    }
    public void On_NoPurgeTicket()
    {
        if (null != onNoPurgeTicket)
        {
            onNoPurgeTicket();
        }
    }
    public void On_UpdateVIPinfo()
    {
        if (null != onUpdateVIPinfo)
        {
            onUpdateVIPinfo();
        }
    }
    #endregion

    #region BuyCoinResult

    public void On_BuyCoinResult(SBuyCoinData buyData)
    {
        if (null != onBuyCoinResult)
        {
            onBuyCoinResult(buyData);
        }
    }

    #endregion

    #region FirstChargeResult

    /// <summary>
    /// Raises onRequestFirstChargeRewardBag with the item vector.
    /// </summary>
    public void RequestFirstChargeRewardBag(vectorRewardItems vectorItem)
    {
        if (null != onRequestFirstChargeRewardBag)
            onRequestFirstChargeRewardBag(vectorItem);
    }

    public void On_GetFirstChargeRewardBagResult()
    {
        if (null != onGetFirstChargeRewardBagResult)
            onGetFirstChargeRewardBagResult();
    }
    #endregion

    #region Expedition

    //请求一次远征
    public void On_SubmitExpeditionReq(itemInfoSimple pReward, vectorInt slotVec,string friendAccount)
    {
        // Forwards all three values; friendAccount may be null or empty and is not checked here.
        if (null != onSubmitExpeditionReq)
            onSubmitExpeditionReq(pReward, slotVec, friendAccount);
    }

    public void On_SubmitExpeditionOk()
    { 
        if(onSubmitExpeditionOk != null)
            onSubmitExpeditionOk();
    }

    public void On_GetExpeditionRewardResult(itemInfoSimple reward)
    {
        if (null != onGetExpeditionRewardResult)
        {
            onGetExpeditionRewardResult(reward);
        }
    }

    /// <summary>
    /// Forwards the EServerErrorType unchanged.
    /// </summary>
    public void On_AcceptExpeditionResult(EServerErrorType result)
    {
        if (onAcceptExpeditionResult != null)
        {
            onAcceptExpeditionResult(result);
        }
    }

    public void On_UpdateExpeditionTask(EOpreateType opType, SExpeditionTask taskData)
    {
        if (onUpdateExpeditionTask != null)
        {
            onUpdateExpeditionTask(opType, taskData);
        }
    }

    public void On_UpdateExpeditionData(SExpeditionReset expeditionData)
    {
        if (onUpdateExpeditionData != null)
        {
            onUpdateExpeditionData(expeditionData);
        }
    }

    public void On_UpdateExpeditionStarNum()
    {
        if (onUpdateExpeditionStarNum != null)
        {
            onUpdateExpeditionStarNum();
        }
    }

    /// <summary>
    /// The delegate, the event and the raiser for this notification are declared together here
    /// instead of in the region at the top of the class.
    /// </summary>
    public delegate void on_LocUpdateExpeditionTask(SExpeditionTask taskData);
    public event on_LocUpdateExpeditionTask onLocUpdateExpeditionTask;
    public void On_LocUpdateExpeditionTask(SExpeditionTask taskData)
    {
        if (onLocUpdateExpeditionTask != null)
        {
            onLocUpdateExpeditionTask(taskData);
        }
    }
    /// <summary>
    /// Same layout as the entry above, for guild expedition tasks.
    /// </summary>
    public delegate void on_LocUpdateGuildExpeditionTask(SGuildExpeditionTask taskData);
    public event on_LocUpdateGuildExpeditionTask onLocUpdateGuildExpeditionTask;
    public void On_LocUpdateGuildExpeditionTask(SGuildExpeditionTask taskData)
    {
        if (onLocUpdateGuildExpeditionTask != null)
        {
            onLocUpdateGuildExpeditionTask(taskData);
        }
    }
 
    #endregion

    #region 控制左边栏显示隐藏
    /// <summary>
    /// Raises onHide, not onHidePanel.
    /// </summary>
    public void HidePanel(bool flag)
    {
        if (null != onHide)
        {
            onHide(flag);
        }
    }
    #endregion
    #region 远征函数

    /// <summary>
    /// Raises onAgainSelectCardInExpeditionTask with the CardInfo.
    /// </summary>
    public void AgainSelectCardInExpeditionTask(CardInfo pInfo)
    {
        if (onAgainSelectCardInExpeditionTask != null)
        { 
            onAgainSelectCardInExpeditionTask(pInfo);
        }
    }

    public void On_AutoCalExpeditionEndTime()
    {
        if (onAutoCalExpeditionEndTime != null)
            onAutoCalExpeditionEndTime();
    }

    /// <summary>
    /// Raises the friend variant with a PlayerInfo.
    /// </summary>
    public void On_FriendAgainSelectCardInExpeditionTask(PlayerInfo pInfo)
    {
        if (onFriendAgainSelectCardInExpeditionTask != null)
        {
            onFriendAgainSelectCardInExpeditionTask(pInfo);
        }
    }
    #endregion

    #region Leaderboard

    public void On_LeaderboardInfoResult(LeaderboardType Type, LeaderboardBaseInfo Self, vecLeaderboardBaseInfo List)
    {
        if (onLeaderboardInfoResult != null)
        {
            onLeaderboardInfoResult(Type, Self, List);
        }
    }

    /// <summary>
    /// Forwards all six values in the order of the delegate.
    /// </summary>
    public void On_LeaderboardTipsInfoResult(long Pid,LeaderboardType Type, string GuildName, int PvpRank, SDefCardArrayInfo CardArray, string Param)
    {
        if (onLeaderboardTipsInfoResult != null)
        {
            onLeaderboardTipsInfoResult(Pid, Type, GuildName, PvpRank, CardArray, Param);
        }
    }
	 /// <summary>
	 /// Raises onLeaderboardGuildResult with the member vector.
	 /// </summary>
	 public void On_LeaderboardGuildResult(vecLeaderboardGuildMember list)
    {
        if (onLeaderboardGuildResult != null)
        {
            onLeaderboardGuildResult(list);
        }
    }
    #endregion

    #region MineHole

    public void On_RequestMineHoleStatusResult(long mineID)
    {
        if (onRequestMineHoleStatusResult != null)
        {
            onRequestMineHoleStatusResult(mineID);
        }
    }

    /// <summary>
    /// Forwards the OperationResponse and the mine info together.
    /// </summary>
    public void On_UpdateMineHoleSimpleInfo(OperationResponse OperationType, MineHoleSimpleInfo mineinfo)
    {
        if (null != onUpdateMineHoleSimpleInfo)
        {
            onUpdateMineHoleSimpleInfo(OperationType, mineinfo);
        }
    }


    public void On_MineDefenceBattleReportUpdate()
    {
        if (onMineDefenceBattleReportUpdate != null)
        {
            onMineDefenceBattleReportUpdate();
        }
    }

    /// <summary>
    /// Uses the on_BattleReportUpdate type shared with On_NewAttackBattleReport, but a different
    /// event.
    /// </summary>
    public void On_NewMineAttackBattleReport(long ID)
    {
        if (onNewMineAttackBattleReport != null)
        {
            onNewMineAttackBattleReport(ID);
        }
    }

    public void On_MineAttackBattleReportUpdate()
    {
        if (onMineAttackBattleReportUpdate != null)
        {
            onMineAttackBattleReportUpdate();
        }
    }

    /// <summary>
    /// Forwards the vector named mineIDList.
    /// </summary>
    public void On_exploreMineResult(vectorMineHoleSimpleInfo mineIDList)
    {
        if (null != onexploreMineResult)
        {
            onexploreMineResult(mineIDList);
        }
    }

    /// <summary>
    /// Raises onExploreMineFail.
    /// </summary>
    public void On_exploreMineFail()
    {
        if (onExploreMineFail != null)
        {
            onExploreMineFail();
        }
    }

    /// <summary>
    /// Forwards the mine ID, the item ID and the count in order.
    /// </summary>
    public void On_getMineResourcesResutl(long mineID, int itemID, int count)
    {
        if (ongetMineResourcesResutl != null)
        {
            ongetMineResourcesResutl(mineID, itemID, count);
        }
    }

    public void On_QuitMine(long mineID)
    {
        if (onQuitMine != null)
        {
            onQuitMine(mineID);
        }
    }

    public void On_RecvNewMineInvite(vectorMineHoleInviteInfo vectorMIneInvite)
    {
        if (null != onRecvNewMineInvite)
        {
            onRecvNewMineInvite(vectorMIneInvite);
        }
    }

	/// <summary>
	/// Raises onRemoveMineHoleInvite with the InviteID.
	/// </summary>
	public void On_RemoveMineHoleInvite(long InviteID)
	{
		if (onRemoveMineHoleInvite != null) {
			onRemoveMineHoleInvite (InviteID);
		}
	}

	/// <summary>
	/// Raises onUpdateMineInviteInfo.
	/// </summary>
	public void On_updateMineInviteInfo(MineHoleInviteInfo mineholeInviteInfo)
	{
		if (onUpdateMineInviteInfo != null) {
			onUpdateMineInviteInfo (mineholeInviteInfo);
		}
	}

	// InviteID在自己这边没有作用，作用在server端，所以不需要本地保存，直接传给server即可
    public void On_acceptInviteForMineHoleResult(long ID,string account)
    {
        // Forwards the ID and the account together.
        if (null != onAcceptInviteForMineHoleResult)
        {
            onAcceptInviteForMineHoleResult(ID, account);
        }
    }

    public void On_UpdateMyAssistantMineInfo(OperationResponse pOperation, MineHoleSimpleInfo pMineHoleSimpleInfo)
    {
        if (null != onUpdateMyAssistantMineInfo)
        {
            onUpdateMyAssistantMineInfo(pOperation, pMineHoleSimpleInfo);
        }
    }

    public void On_sendServerMineHoleList()
    {
        if (null != onsendServerMineHoleList)
        {
            onsendServerMineHoleList();
        }
    }


    /// <summary>
    /// Forwards the opponent vector.
    /// </summary>
    public void On_RequestMineHolePvPOpponent(vectoPvPOpponentInfos infoVec)
    {
        if (null != onRequestMineHolePvPOpponent)
        {
            onRequestMineHolePvPOpponent(infoVec);
        }
    }

    public void On_CreateMineHolePvPGameOk()
    {
        if (null != onCreateMineHolePvPGameOk)
        {
            onCreateMineHolePvPGameOk();
        }
    }

    public void On_StartMineHolePvPGameResult()
    {
        if (null != onStartMineHolePvPGameResult)
        {
            onStartMineHolePvPGameResult();
        }
    }

	/// <summary>
	/// Raises onupdateMineHoleManageInfo.
	/// </summary>
	public void On_updateMineHoleManageInfo()
	{
		if (null != onupdateMineHoleManageInfo) {
			onupdateMineHoleManageInfo ();
		}
	}
    #endregion

    /// <summary>
    /// Raises onGetMaxHopeBuyNum.
    /// </summary>
    public void On_GetMaxHopeBuyNumResult()
    {
        if (null != onGetMaxHopeBuyNum)
        {
            onGetMaxHopeBuyNum();
        }
    }

    #region systemshop
    /// <summary>
    /// Forwards the five shop values to the VIP shop event.
    /// </summary>
    public void On_VipShop_request_succeed(int NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems VipShopItems)
    {
        if (null != onVipShop_request_succeed)
            onVipShop_request_succeed(NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, VipShopItems);
    }

    public void On_VipShop_buy_succeed(int Postion, int Id, int BuyCount)
    {
        if (null != onVipShop_buy_succeed)
            onVipShop_buy_succeed(Postion, Id, BuyCount);
    }
    /// <summary>
    /// Forwards the same five values to the general shop event, keeping the parameter name
    /// VipShopItems.
    /// </summary>
    public void On_Shop_request_succeed(int NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems VipShopItems)
    {
        if (null != onShop_request_succeed)
            onShop_request_succeed(NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, VipShopItems);
    }

    public void On_Shop_buy_succeed(int Postion, int Id, int BuyCount)
    {
        if (null != onShop_buy_succeed)
            onShop_buy_succeed(Postion, Id, BuyCount);
    }

    //添加商店商品
    public void On_ShopDatas_Result(EShopType Type,ShopDatas Datas)
    {
        // Raises OnShopDatas with the shop type and its data.
        if (null != OnShopDatas)
            OnShopDatas(Type,Datas);
    }

    //购买商店商品
    public void On_ShopBuy_Result(EShopType Type,int id)
    {
        // Raises OnShopBuy with the shop type and the item id.
        if (null != OnShopBuy)
            OnShopBuy(Type,id);
    }
    #endregion

    /// <summary>
    /// Raises the plain field onInviteOK; On_InviteFail raises its own field.
    /// </summary>
    public void On_InviteOK()
    {
        if (null != onInviteOK)
            onInviteOK();
    }

    public void On_InviteFail()
    {
        if (null != onInviteFail)
            onInviteFail();
    }

    public void On_GetLeaderboardDetailInfoResult(SLeaderBoardDetailInfo leaderboardDetailInfo)
    {
        if (null != onGetLeaderboardDetailInfoResult)
        {
            onGetLeaderboardDetailInfoResult(leaderboardDetailInfo);
        }
    }

    /// <summary>
    /// Passes the same List instance to the handlers.
    /// </summary>
    public void On_SearchClanList( System.Collections.Generic.List<GuildInfo> clanList )
    {
	    if (null != onSearchClanList)
        {
            onSearchClanList(clanList);
        }
    }

	/// <summary>
	/// Forwards the list and AllCount together.
	/// </summary>
	public void On_RefreshClanList( System.Collections.Generic.List<GuildInfo> clanList,int AllCount)
	{
		if (null != onRefreshClanList)
		{
			onRefreshClanList(clanList,AllCount);
		}
	}

    /// <summary>
    /// Forwards the guild property and the member vector.
    /// </summary>
    public void On_ClanUpdate(GuildProperty SelfClanInfo, vectorGuildMemberInfos MemberDataInfos)
    {
        if (null != onClanUpdate)
        {
            onClanUpdate(SelfClanInfo, MemberDataInfos);
        }
    }

    public void On_PostGuild()
    {
        if(null != onPostGuild)
        {
            onPostGuild();
        }
    }

    public void On_ClanApplicant()
    {
        if (null != onClanApplicant)
        {
            onClanApplicant();
        }
    }

    /// <summary>
    /// Raises onClanNewMember; removal and update have their own raisers.
    /// </summary>
    public void On_ClanNewMember(GuildMemberInfo member)
    {
        if (null != onClanNewMember)
        {
            onClanNewMember(member);
        }
    }

    public void On_ClanRemoveMember(GuildMemberInfo member)
    {
        if (null != onClanRemoveMember)
        {
            onClanRemoveMember(member);
        }
    }

    public void On_ClanUpdateMember(GuildMemberInfo member)
    {
        if (null != onClanUpdateMember)
        {
            onClanUpdateMember(member);
        }
    }

    public void On_ClanUpdateMemberJob()
    {
        if(null != onClanUpdateMemberJob)
        {
            onClanUpdateMemberJob();
        }
    }

    /// <summary>
    /// Forwards the long member ID.
    /// </summary>
    public void On_ClanMemberInfoUpdate(long MemberId)
    {
        if(null != onClanMemberInfoUpdate)
        {
            onClanMemberInfoUpdate(MemberId);
        }
    }

    public void On_ClanCreate()
    {
        if (null != onClanCreate)
        {
            onClanCreate();
        }
    }

    /// <summary>
    /// Forwards the long guild ID.
    /// </summary>
    public void On_GuildJoinSucceed(long GuildId)
    {
        if (null != onGuildJoinSucceed)
        {
            onGuildJoinSucceed(GuildId);
        }
    }

    public void On_ClanRequestPass()
    {
        if(null != onClanRequestPass)
        {
            onClanRequestPass();
        }
    }

    public void On_ClanQuit()
    {
        if (null != onClanQuit)
        {
            onClanQuit();
        }
    }

    public void On_ClanQuestUpdate()
    {
        if(null != onClanQuestUpdate)
        {
            onClanQuestUpdate();
        }
    }

    public void On_ClanLevelUp()
    {
        if (null != onClanLevelUp)
        {
            onClanLevelUp();
        }
    }

    public void On_ClanDonateLevelUp()
    {
        if(null != onClanDonateLevelUp)
        {
            onClanDonateLevelUp();
        }
    }

    public void On_RequestClanMarket(vectorGuildAuctionItems itemList)
    {
        if(null != onRequestClanMarket)
        {
            onRequestClanMarket(itemList);
        }
    }

    /// <summary>
    /// Forwards the item ID, the new price and the member ID in order.
    /// </summary>
    public void On_GuildAuctionItemNewPrice(long ItemId, int NewPrice, long MemberId)
    {
        if (null != onGuildAuctionItemNewPrice)
            onGuildAuctionItemNewPrice(ItemId,NewPrice,MemberId);
    }

    public void On_RequestClanHistory(vectorGuildDynamicInfos itemList)
    {
        if(null != onRequestClanHistory)
        {
            onRequestClanHistory(itemList);
        }
    }

    /// <summary>
    /// Passes the description string unchanged, including null.
    /// </summary>
    public void On_ClanDesUpdate(string Des)
    {
        if(null != onClanDesUpdate)
        {
            onClanDesUpdate(Des);
        }
    }

    /// <summary>
    /// Forwards the map ID and the rankings.
    /// </summary>
    public void On_ClanPveLeaderBoardRequestOk(int PveMapId, vectorGuildPveRankings Rankings)
    {
        if (onClanPveLeaderBoardRequestOk != null)
            onClanPveLeaderBoardRequestOk(PveMapId, Rankings);
    }

    public void On_ResetGuildMap(int MapId)
    {
        if (null != onResetGuildMap)
            onResetGuildMap(MapId);
    }

    public void On_GuildPveMapDataUpdate(int PveMapId)
    {
        if (null != onGuildPveMapDataUpdate)
            onGuildPveMapDataUpdate(PveMapId);
    }

    public void On_GuildPveOverPrize(int Dedicate)
    {
        if (null != onGuildPveOverPrize)
            onGuildPveOverPrize(Dedicate);
    }
    
    public void On_GuildAuctionGetItemCount(int Count)
    {
        if (null != onGuildAuctionGetItemCount)
            onGuildAuctionGetItemCount(Count);
    }

    /// <summary>
    /// Raises OnGuildSendMailToAllsucceed.
    /// </summary>
    public void On_Guild_SendMailToAll_succeed()
    {
        if (null != OnGuildSendMailToAllsucceed)
            OnGuildSendMailToAllsucceed();
    }

    public void On_GuildLevelUpdate()
    {
        if (null != onGuildLevelUpdate)
            onGuildLevelUpdate();
    }
    public void On_GuildExpUpdate()
    {
        if (null != onGuildExpUpdate)
            onGuildExpUpdate();
    }


    /// <summary>
    /// Raises the plain field onFight5_FightCount_Notify.
    /// </summary>
    public void On_Fight5_FightCount_Notify() {
        if (onFight5_FightCount_Notify != null)
        {
            onFight5_FightCount_Notify();
        }
    }

    /// <summary>
    /// Raises onFight5_ExchangeAttackCount; the success suffix exists only in this method's name.
    /// </summary>
    public void On_Fight5_ExchangeAttackCount_succeed()
    {
        if (onFight5_ExchangeAttackCount != null)
        {
            onFight5_ExchangeAttackCount();
        }
    }

    public void On_Fight5_ExchangeAttackCount_failed()
    {
        if (onFight5_ExchangeAttackCount_failed != null)
        {
            onFight5_ExchangeAttackCount_failed();
        }
    }

    /// <summary>
    /// Raises onFight5_GetRankings with the bool result and the list.
    /// </summary>
    public void On_Fight5_GetRankings_request_succeed(bool Result, vectorFight5_RankingsList RankingsList)
    {
        if (onFight5_GetRankings != null)
        {
            onFight5_GetRankings(Result, RankingsList);
        }
    }

    /// <summary>
    /// Raises the plain field onFight5_Data_request.
    /// </summary>
    public void On_Fight5_Data_request(bool result) {
        if (onFight5_Data_request != null)
        {
            onFight5_Data_request(result);
        }
    }

    public void On_Fight5_SelectBaseScore_request_succeed(int YourSelectScoreId)
    {
        if (onFight5_SelectBaseScore_request_succeed != null)
        {
            onFight5_SelectBaseScore_request_succeed(YourSelectScoreId);
        }
    }

    public void On_Fight5_OpenCard_request_succeed(int YourSelectScoreId)
    {
        if (onFight5_OpenCard_request_succeed != null)
        {
            onFight5_OpenCard_request_succeed(YourSelectScoreId);
        }
    }

    public void On_UpdateFight5RankInfo()
    {
        if (onUpdateFight5RankInfo != null)
        {
            onUpdateFight5RankInfo();
        }
    }

    /// <summary>
    /// Raises onFight5GameOver despite the different method name.
    /// </summary>
    public void On_FiveBattleGameOver()
    {
        if (onFight5GameOver != null)
        {
            onFight5GameOver();
        }
    }

    /// <summary>
    /// Raises the plain field onFight5_ClearFight_request.
    /// </summary>
    public void On_Fight5_ClearFight_request()
    {
        if (onFight5_ClearFight_request != null)
        {
            onFight5_ClearFight_request();
        }
    }

    /// <summary>
    /// Raises the event onFight5_FightResult with the bool result.
    /// </summary>
    public void On_Fight5_FightResult(bool result)
    {
        if (onFight5_FightResult != null)
        {
            onFight5_FightResult(result);
        }
    }

    public void On_Update_MyPveEventRank()
    {
        if (onUpdate_MyPveEventRank != null)
        {
            onUpdate_MyPveEventRank();
        }
    }

    public void On_Update_PVEActivity()
    {
        if (onUpdate_PVEActivity != null)
        {
            onUpdate_PVEActivity();
        }
    }

    public void On_Update_PveActivityPoint()
    {
        if (onUpdate_PveActivityPoint != null)
        {
            onUpdate_PveActivityPoint();
        }
    }

    /// <summary>
    /// Forwards the map and both counts in order.
    /// </summary>
    public void On_UpdateBoxGachaInfo(GachaInfoMap ActivityCardMap, int NotActivityCardNumber, int AllCardNumber)
    {
        if (null != onUpdateBoxGachaInfo)
        {
            onUpdateBoxGachaInfo(ActivityCardMap, NotActivityCardNumber, AllCardNumber);
        }
    }

    /// <summary>
    /// Forwards the leaderboard type and the list.
    /// </summary>
    public void On_RequestPveActivityLeaderboardOK(ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard)
    {
        if (null != onRequestPveActivityLeaderboardOK)
        {
            onRequestPveActivityLeaderboardOK(leaderboardType, leadboard);
        }
    }

    /// <summary>
    /// Forwards the box ID and the card vector.
    /// </summary>
    public void On_BuyShopCardBagForGuildboxAck(int BoxId, VecItemInfoSimple cardVec)
    {
        if (null != onBuyShopCardBagForGuildboxAck)
        {
            onBuyShopCardBagForGuildboxAck(BoxId, cardVec);
        }
    }

    public void On_Guild_LivenessUpdate()
    {
        if (onGuild_LivenessUpdate != null)
        {
            onGuild_LivenessUpdate();
        }
    }

    public void On_Guild_DedicateUpdate()
    {
        if (onGuild_DedicateUpdate != null)
        {
            onGuild_DedicateUpdate();
        }
    }

    public void On_Guild_UnlockBoxResult(int BoxId)
    {
        if (onGuild_UnlockBoxResult != null)
        {
            onGuild_UnlockBoxResult(BoxId);
        }
    }

    /// <summary>
    /// Raises the plain field on_GuildDailyStatus_rsponse, whose name differs from this method only
    /// in the case of its first letter.
    /// </summary>
    public void On_GuildDailyStatus_rsponse()
    {
        if (null != on_GuildDailyStatus_rsponse)
            on_GuildDailyStatus_rsponse();
    }

    public void On_CreateGuildBossResult()
    {
        if (null != on_CreateGuildBossResult)
            on_CreateGuildBossResult();
    }

    public void On_InspireGuildBossResult()
    {
        if (null != on_InspireGuildBossResult)
            on_InspireGuildBossResult();
    }

    public void On_ResetGuildBossAttackCountResult()
    {
        if (null != on_ResetGuildBossAttackCountResult)
            on_ResetGuildBossAttackCountResult();
    }

    /// <summary>
    /// Forwards both boss structures together.
    /// </summary>
    public void On_GetGuildBossResult(SBossInfo bossInfo, SPlayerBossInfo playerBossInfo)
    {
        if (null != onGetGuildBossResult)
        {
            onGetGuildBossResult(bossInfo, playerBossInfo);
        }
    }

    public void On_UpdateBossInfo(SBossInfo bossInfo)
    {
        if (null != onUpdateBossInfo)
        {
            onUpdateBossInfo(bossInfo);
        }
    }

    public void On_UpdatePlayerBossInfo(SPlayerBossInfo playerBossInfo)
    {
        if (null != onUpdatePlayerBossInfo)
        {
            onUpdatePlayerBossInfo(playerBossInfo);
        }
    }

    /// <summary>
    /// Forwards guild and personal liveness as longs.
    /// </summary>
    public void On_GuildDailyLiveness_update(long GuildLiveness, long SelfLiveness)
    {
        if (onGuildDailyLiveness_update != null)
        {
            onGuildDailyLiveness_update(GuildLiveness, SelfLiveness);
        }
    }

    /// <summary>
    /// Raises onRequestShopBoxData with the mapIntInt.
    /// </summary>
    public void On_requestShopBoxData(mapIntInt _mapIntInt)
    {
        if (onRequestShopBoxData != null)
        {
            onRequestShopBoxData(_mapIntInt);
        }
    }

    /// <summary>
    /// 领取公会礼包
    /// </summary>
    public void On_getShopBoxItem()
    {
        // Raises the plain field onGetShopBoxItem.
        if (onGetShopBoxItem != null)
        {
            onGetShopBoxItem();
        }
    }

    public void On_UpdateLiveness()
    {
        if (onUpdateLiveness != null)
        {
            onUpdateLiveness();
        }
    }

    public void On_GuildMyst_Time_notify()
    {
        if (onGuildMyst_Time_notify != null)
        {
            onGuildMyst_Time_notify();
        }
    }

    public void On_GuildMyst_OnlineCount_notify()
    {
        if (onGuildMyst_OnlineCount_notify != null)
        {
            onGuildMyst_OnlineCount_notify();
        }
    }

    public void On_GuildMyst_InfoUpdate_notify(GuildMyst_FightInfo Data)
    {
        if (onGuildMyst_InfoUpdate_notify != null)
        {
            onGuildMyst_InfoUpdate_notify(Data);
        }
    }

    /// <summary>
    /// Raises the plain field onGuildMyst_GetInfo_Succeed, while On_GuildMyst_InfoUpdate_notify
    /// raises an event with the same parameter.
    /// </summary>
    public void On_GuildMyst_GetInfo_Succeed(GuildMyst_FightInfo Data)
    {
        if (onGuildMyst_GetInfo_Succeed != null)
        {
            onGuildMyst_GetInfo_Succeed(Data);
        }
    }

    public void On_GuildMyst_GetRankList_Self_Succeed(vectorGuildMyst_SelfRank Data)
    {
        if (onGuildMyst_GetRankList_Self_Succeed != null)
        {
            onGuildMyst_GetRankList_Self_Succeed(Data);
        }
    }

    public void On_GuildMyst_GetRankList_Guild_Succeed(vectorGuildMyst_GuildRank Data)
    {
        if (onGuildMyst_GetRankList_Guild_Succeed != null)
        {
            onGuildMyst_GetRankList_Guild_Succeed(Data);
        }
    }

    public void On_GuildMyst_GetRankList_GuildMember_Succeed(vectorGuildMyst_GuildMemberRank Data)
    {
        if (onGuildMyst_GetRankList_GuildMember_Succeed != null)
        {
            onGuildMyst_GetRankList_GuildMember_Succeed(Data);
        }
    }

    public void On_GuildMyst_SetDefenseCards_Succeed()
    {
        if (onGuildMyst_SetDefenseCards_Succeed != null)
        {
            onGuildMyst_SetDefenseCards_Succeed();
        }
    }

    /// <summary>
    /// Forwards the Slot.
    /// </summary>
    public void On_GuildMyst_ReliveCard_Succeed(int Slot)
    {
        if (onGuildMyst_ReliveCard_Succeed != null)
        {
            onGuildMyst_ReliveCard_Succeed(Slot);
        }
    }

    public void On_GuildMyst_ClearFightCoolTime_Succeed()
    {
        if (onGuildMyst_ClearFightCoolTime_Succeed != null)
        {
            onGuildMyst_ClearFightCoolTime_Succeed();
        }
    }

    public void On_GuildMyst_SearchOpponent_Succeed(GuildMyst_Opponent Opponent)
    {
        if (onGuildMyst_SearchOpponent_Succeed != null)
        {
            onGuildMyst_SearchOpponent_Succeed(Opponent);
        }
    }

    public void On_GuildMyst_Gaming_Succeed()
    {
        if (onGuildMyst_Gaming_Succeed != null)
        {
            onGuildMyst_Gaming_Succeed();
        }
    }

    /// <summary>
    /// Forwards the uint NextChangeTime and the opponent.
    /// </summary>
    public void On_GuildMyst_ChangeOpponent_succeed(uint NextChangeTime, GuildMyst_Opponent Opponent)
    {
        if (onGuildMyst_ChangeOpponent_succeed != null)
        {
            onGuildMyst_ChangeOpponent_succeed(NextChangeTime, Opponent);
        }
    }

    public void On_furnanceLevelUpResult()
    {
        if (onfurnanceLevelUpResult != null)
        {
            onfurnanceLevelUpResult();
        }
    }

    /// <summary>
    /// Raises onfurnanceLevelUpSuccNotify; note the lowercase f in the field name.
    /// </summary>
    public void On_FurnanceLevelUpSuccNotify()
    {
        if (onfurnanceLevelUpSuccNotify != null)
        {
            onfurnanceLevelUpSuccNotify();
        }
    }

    public void On_subtractFurnanceLevelupTimeResult()
    {
        if (onsubtractFurnanceLevelupTimeResult != null)
        {
            onsubtractFurnanceLevelupTimeResult();
        }
    }

    /// <summary>
    /// Forwards the UUID and subMinute.
    /// </summary>
    public void On_subtractEquipComposeTimeResult(long UUID, int subMinute)
    {
        if (onsubtractEquipComposeTimeResult != null)
        {
            onsubtractEquipComposeTimeResult(UUID, subMinute);
        }
    }

    public void On_EquipComposeResult(int desEquipID, long EquipUUID)
    {
        if (onEquipComposeResult != null)
        {
            onEquipComposeResult(desEquipID, EquipUUID);
        }
    }

    /// <summary>
    /// Forwards the bag, the slot, the equip ID and the material map.
    /// </summary>
    public void On_EquipSplitResult(int bagID, int slot, int equipID, mapIntInt dstMaterialMap)
    {
        if (onEquipSplitResult != null)
        {
            onEquipSplitResult(bagID, slot, equipID, dstMaterialMap);
        }
    }

    public void On_furnanceEquipSuccNotify(long uuid)
    {
        if (onfurnanceEquipSuccNotify != null)
        {
            onfurnanceEquipSuccNotify(uuid);
        }
    }

    /// <summary>
    /// Raises ongetFurnanceEquipResult with the uuid and the equipID.
    /// </summary>
    public void On_GetFurnanceEquipResult(long uuid, int equipID)
    {
        if (ongetFurnanceEquipResult != null)
        {
            ongetFurnanceEquipResult(uuid,equipID);
        }
    }

    /// <summary>
    /// Raises the event for the player's own list; On_requestMemberFurnanceEquipListResult raises
    /// the member list event.
    /// </summary>
    public void On_requestMyFurnanceEquipListResult(MapSFurnanceEquipInfo furanceEquipList)
    {
        if (onrequestMyFurnanceEquipListResult != null)
        {
            onrequestMyFurnanceEquipListResult(furanceEquipList);
        }
    }

    public void On_requestFurnanceStaticDataResult()
    {
        if (onrequestFurnanceStaticDataResult != null)
        {
            onrequestFurnanceStaticDataResult();
        }
    }

    public void On_UpdateExpedtionEnergy()
    {
        if (onUpdateExpedtionEnergy != null)
        {
            onUpdateExpedtionEnergy();
        }
    }

    public void On_getFurnanceRelateInfoResult()
    {
        if (ongetFurnanceRelateInfoResult != null)
        {
            ongetFurnanceRelateInfoResult();
        }
    }

    public void On_requestMemberFurnanceEquipListResult(MapSFurnanceEquipInfo furanceEquipList)
    {
        if (onrequestMemberFurnanceEquipListResult != null)
        {
            onrequestMemberFurnanceEquipListResult(furanceEquipList);
        }
    }

    public void On_GetGuildExpedition()
    {
        if (onGetGuildExpedition != null)
        {
            onGetGuildExpedition();
        }
    }

    public void On_CreateGuildExpedition()
    {
        if (onCreateGuildExpedition != null)
        {
            onCreateGuildExpedition();
        }
    }
    
    public void On_JoinGuildExpedition()
    {
        if (onJoinGuildExpedition != null)
        {
            onJoinGuildExpedition();
        }
    }

    public void On_JoinGuildExpeditionLimit()
    {
        if (onJoinGuildExpeditionLimit != null)
        {
            onJoinGuildExpeditionLimit();
        }
    }

    public void On_DoubleGuildExpeditionReward()
    {
        if (onDoubleGuildExpeditionReward != null)
        {
            onDoubleGuildExpeditionReward();
        }
    }

    public void On_GetGuildExpeditionReward()
    {
        if (onGetGuildExpeditionReward != null)
        {
            onGetGuildExpeditionReward();
        }
    }

    public void On_BuyGuildExpeditionNum()
    {
        if (onBuyGuildExpeditionNum != null)
        {
            onBuyGuildExpeditionNum();
        }
    }

    /// <summary>
    /// Raises onUpdateGuildExpedition with the task.
    /// </summary>
    public void On_UpdateGuildExpedition(SGuildExpeditionTask guildExpedition)
    {
        if (onUpdateGuildExpedition != null)
        {
            onUpdateGuildExpedition(guildExpedition);
        }
    }

    /// <summary>
    /// Raises onRemoveUpdateGuildExpedition, which shares the delegate type of the update event.
    /// </summary>
    public void On_RemoveUpdateGuildExpedition(SGuildExpeditionTask guildExpedition)
    {
        if (onRemoveUpdateGuildExpedition != null)
        {
            onRemoveUpdateGuildExpedition(guildExpedition);
        }
    }

    public void On_UpdatePlayerGuildExpedition()
    {
        if (onUpdatePlayerGuildExpedition != null)
        {
            onUpdatePlayerGuildExpedition();
        }
    }

    public void On_QuickGuildExpedition()
    {
        if (onQuickGuildExpedition != null)
        {
            onQuickGuildExpedition();
        }
    }

    /// <summary>
    /// Forwards sellMoney and timeMoney.
    /// </summary>
    public void On_UnsetHireCardResult(int sellMoney, int timeMoney)
    {
        if (onUnsetHireCardResult != null)
        {
            onUnsetHireCardResult(sellMoney, timeMoney);
        }
    }

    public void On_SetHireCardResult()
    {
        if (onSetHireCardResult != null)
        {
            onSetHireCardResult();
        }
    }

    /// <summary>
    /// Forwards the player ID, the operation type and the hire card info.
    /// </summary>
    public void On_GuildUpdateHireCardNotify(long _PlayerID, EOpreateType opreateType, SHireCardInfo cardHireInfo)
    {
        if (onGuildUpdateHireCardNotify != null)
        {
            onGuildUpdateHireCardNotify(_PlayerID, opreateType, cardHireInfo);
        }
    }

    public void On_GetGuildHireCardListResult()
    {
        if (onGetGuildHireCardListResult != null)
        {
            onGetGuildHireCardListResult();
        }
    }

    public void On_GetMyHireCardResult()
    {
        if (onGetMyHireCardResult != null)
        {
            onGetMyHireCardResult();
        }
    }

    public void On_GetPlayerUseCardResult()
    {
        if (onGetPlayerUseCardResult != null)
        {
            onGetPlayerUseCardResult();
        }
    }

    /// <summary>
    /// Raises the plain field onUdpatePlayerUseInfo with the player ID.
    /// </summary>
    public void On_UdpatePlayerUseInfo(long _PlayerID)
    {
        if (onUdpatePlayerUseInfo != null)
        {
            onUdpatePlayerUseInfo(_PlayerID);
        }
    }

    public void On_AddTeamCard()
    {
        if (onAddTeamCard != null)
        {
            onAddTeamCard();
        }
    }

    /// <summary>
    /// Forwards fSuccess.
    /// </summary>
    public void On_RepeatAction(bool fSuccess)
    {
        if (onRepeatAction != null)
        {
            onRepeatAction(fSuccess);
        }
    }

    /// <summary>
    /// Forwards dayID and index.
    /// </summary>
    public void On_BuyHalfItemResult(int dayID, int index)
    {
        if (onBuyHalfItemResult != null)
        {
            onBuyHalfItemResult(dayID, index);
        }
    }

    /// <summary>
    /// Forwards the day, the base type and the index.
    /// </summary>
    public void On_GetSevenDaysRewardResult(int dayID, ESevenDaysBaseType baseType, int index)
    {
        if (onGetSevenDaysRewardResult != null)
        {
            onGetSevenDaysRewardResult(dayID, baseType, index);
        }
    }

    public void On_UpdateSevenDaysData()
    {
        if (onUpdateSevenDaysData != null)
        {
            onUpdateSevenDaysData();
        }
    }

    public void On_UpdateRaidBossDropId()
    {
        if (onUpdateRaidBossDropId != null)
        {
            onUpdateRaidBossDropId();
        }
    }

    /// <summary>
    /// Forwards the three maps.
    /// </summary>
    public void On_GetActivityData(MapActivityControlData controlData, MapActivityRewardData rewardMap, ActivityRecMap activityRecMap)
    {
        if (null != onGetActivityData)
        {
            onGetActivityData(controlData, rewardMap, activityRecMap);
        }
    }

    public void On_GetActivityReward(int id)
    {
        if (onGetActivityReward != null)
        {
            onGetActivityReward(id);
        }
    }

    public void On_GetActivityShopData(MapEventShop EventShopItems)
    {
        if (onGetActivityShopData != null)
        {
            onGetActivityShopData(EventShopItems);
        }
    }

    /// <summary>
    /// Forwards the month card map and the mapIntInt.
    /// </summary>
    public void On_GetFunctionMonthCardData(MapVipFunctionMonthCard FunctionMonthcardDataMap, mapIntInt getRecMap)
    {
        if (onGetFunctionMonthCardData != null)
        {
            onGetFunctionMonthCardData( FunctionMonthcardDataMap, getRecMap);
        }
    }

    /// <summary>
    /// Raises onLobbyCardClick; not-yet cards go through On_LobbyNotYetCardClick.
    /// </summary>
    public void On_LobbyCardClick(CardInfo _Info)
    {
        if (onLobbyCardClick != null)
        {
            onLobbyCardClick(_Info);
        }
    }

    public void On_LobbyNotYetCardClick(CardInfo _Info)
    {
        if (onLobbyNotYetCardClick != null)
        {
            onLobbyNotYetCardClick(_Info);
        }
    }

    /// <summary>
    /// Forwards the old and the new CardInfo in that order.
    /// </summary>
    public void On_LobbyCardLevelUp(CardInfo _Old, CardInfo _New)
    {
        if (onLobbyCardLevelUp != null)
        {
            onLobbyCardLevelUp(_Old, _New);
        }
    }

    public void On_LobbyCardEvolveAnimEnd()
    {
        if (onLobbyCardEvolveAnimEnd != null)
        {
            onLobbyCardEvolveAnimEnd();
        }
    }

    public void On_LobbyCardLevelUpAnimEnd()
    {
        if (onLobbyCardLevelUpAnimEnd != null)
        {
            onLobbyCardLevelUpAnimEnd();
        }
    }

    public void On_LobbyCardUpgradeStarAnimEnd()
    {
        if (onLobbyCardUpgradeStarAnimEnd != null)
        {
            onLobbyCardUpgradeStarAnimEnd();
        }
    }

    /// <summary>
    /// Raises onEquipmentEvolveAnimEnd with the byte, uint and int values.
    /// </summary>
    public void On_EquipmentEvolveAnimEnd(byte srcbagID, uint srcslot, int equipslot)
    {
        if (onEquipmentEvolveAnimEnd != null)
        {
            onEquipmentEvolveAnimEnd(srcbagID, srcslot, equipslot);
        }
    }

    /// <summary>
    /// Raises onEquipmentStarAnimEnd, which shares the type with the evolve event.
    /// </summary>
    public void On_EquipmentStarAnimEnd(byte srcbagID, uint srcslot, int equipslot)
    {
        if (onEquipmentStarAnimEnd != null)
        {
            onEquipmentStarAnimEnd(srcbagID, srcslot, equipslot);
        }
    }

    /// <summary>
    /// Raises the plain field onCloseTopDlg.
    /// </summary>
    public void OnClose_TopDlg()
    {
        if (onCloseTopDlg != null)
        {
            onCloseTopDlg();
        }
    }

    /// <summary>
    /// Forwards the int ID.
    /// </summary>
    public void On_LobbyMainCameraClick(int _ID)
    {
        if (onLobbyMainCameraClick != null)
        {
            onLobbyMainCameraClick(_ID);
        }
    }

    //特效
    public delegate void OnVignette(bool _Open);
    /// <summary>
    /// A plain field declared beside its raiser instead of in the region at the top of the class.
    /// </summary>
    public OnVignette onVignette;
    public void On_Vignette(bool _Open)
    {
        if (onVignette != null)
            onVignette(_Open);
    }

    /// <summary>
    /// A plain field using the OnlobbyColliders type declared near the top of the class.
    /// </summary>
    public OnlobbyColliders onlobbyColliders;
    /// <summary>
    /// Forwards the _Open flag.
    /// </summary>
    public void On_lobbyColliders(bool _Open)
    {
        if(onlobbyColliders != null)
            onlobbyColliders(_Open);
    }
    

    /// <summary>
    /// Raises the plain field onUpgradeCardStar.
    /// </summary>
    public void On_UpgradeCardStar()
    {
        if (onUpgradeCardStar != null)
            onUpgradeCardStar();
    }

    public void On_UpgradeEquipmentStar()
    {
        if (onUpgradeEquipmentStar != null)
            onUpgradeEquipmentStar();
    }
    /// <summary>
    /// 刷新icon
    /// </summary>
    public void On_ResetIcon()
    {
        // Raises onResetIcon.
        if (onResetIcon != null)
        {
            onResetIcon();
        }
    }

    /// <summary>
    /// 一次装备全部提升完毕，会在全部之后发送一次
    /// </summary>
    public void On_LevelupAllEquipOK(int srcbagID, int srcslot)
    {
        // Forwards the int bag ID and slot.
        if (onLevelupAllEquipOK != null)
            onLevelupAllEquipOK(srcbagID, srcslot);
    }

    /// <summary>
    /// Raises onVignetteShowTitle; this is separate from onVignette.
    /// </summary>
    public void On_VignetteShowTitle(bool _flag)
    {
        if (onVignetteShowTitle != null)
            onVignetteShowTitle(_flag);
    }

    /// <summary>
    /// Raises onVFX_CardLevelUp.
    /// </summary>
    public void VFX_CardLevelUp()
    {
        if (onVFX_CardLevelUp != null)
            onVFX_CardLevelUp();
    }

    /// <summary>
    /// Raises onDoMoelAnimation.
    /// </summary>
    public void OnDoMoelAnimation()
    {
        if(onDoMoelAnimation != null)
            onDoMoelAnimation();
    }

    /// <summary>
    /// Passes the GameObject reference unchanged.
    /// </summary>
    public void On_AddNewVfx_Map(GameObject _Obj)
    {
        if (onAddNewVfx_Map != null)
            onAddNewVfx_Map(_Obj);
    }

    /// <summary>
    /// Raises the plain field onCloseNewShardDlg declared just below.
    /// </summary>
    public void On_CloseNewShardDlg()
    {
        if (onCloseNewShardDlg != null)
        {
            onCloseNewShardDlg();
        }
    }
    /// <summary>
    /// Plain field raised by On_CloseNewShardDlg.
    /// </summary>
    public voidDelegate onCloseNewShardDlg;

    /// <summary>
    /// Signature for onHidePanel, which is separate from the onHide event raised by HidePanel.
    /// </summary>
    public delegate void OnHidePanel(bool Flag);
    public event OnHidePanel onHidePanel;
    /// <summary>
    /// Raises onHidePanel with Flag; handlers attached to onHide are not called.
    /// </summary>
    public void On_HidePanel(bool Flag)
    {
        if (onHidePanel != null)
            onHidePanel(Flag);
    }
}
