/*
 * Holds the local player's session state in one lazily created shared object whose public fields
 * other code writes and reads directly. Most members are plain values or collections grouped by
 * game area. A few read-only properties derive their values: the purchase counters from
 * KeyValueRMap, and the VIP spend and mine limits from DataManager's VIPLevelData and
 * VIPnewVIPData tables, keyed by VIP level. SetTutorialState changes TutorialState locally and
 * sends it to the server in one step. Reset swaps the shared object for a new one that carries
 * over only the account and server identity.
 */
using System.Collections.Generic;

// The local player's model: filled by the SessionGameClient callbacks, read by the screens.
public class PlayerInfomation
{
    private static PlayerInfomation s_Instance;
    /// <summary>
    /// Created on first read. Reset later replaces the object, so code that cached an earlier
    /// Instance keeps reading the old session's data; read Instance again after a reset.
    /// </summary>
    public static PlayerInfomation Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new PlayerInfomation();
            }
            return s_Instance;
        }
    }

    //每日签到状态 (SDayReward.DayRewardSimple.dayRewardStatusVec)
    public enum DayRewardStatus
    {
        DRS_CANNOT_GET = 0,
        DRS_CAN_GET = 1,
        DRS_GOT = 2,
    }

    // account and login
    public string UserName = string.Empty;
    public string Password = string.Empty;
    public string UserID = string.Empty;
    public int UserType;
    public string UserNameServer = string.Empty;
    public string LoginToken = string.Empty;
    public long CharacterID;
    public bool IsGuest;
    public bool IsLoggedIn;
    public string ServerID = string.Empty;
    public string ServerName = string.Empty;
    public int ServerCode;
    public readonly string KEY_LoginType = "KEY_LoginType"; // PlayerPrefs key of the last login type

    // player
    public string NickName = string.Empty;
    public int PortraitId;
    public int Level;
    public int EXP;
    public int NeedExp;
    public int PrevLevel;
    public int PrevExp;
    public int PrevNeedExp;
    public int Energy;
    public int EnergyMax;
    public int PreEnergy;
    public long EnergyUpdateTime;
    public int SkillPoint;
    public int SkillPointMax;
    public long SkillPointUpdateTime;
    public int TutorialState;
    public int Coin;
    public int Gold;
    public int Soul;
    public int pvpMoney;
    public int LostIslandMoney;
    public int BossMoney;
    public int Fight5Money;
    public string Friendreferrer = string.Empty;
    public int RecvHopeNum;
    public bool isFirstCharged;
    public bool isGotten;
    public Dictionary<int, int> firstRechardData = new Dictionary<int, int>();
    public int ShopFreeDrawCount;
    /// <summary>
    /// Read through KeyValueGetNum by EKeyType key; the counter properties below depend on it.
    /// </summary>
    public Dictionary<int, keyValueInfo> KeyValueRMap = new Dictionary<int, keyValueInfo>();
    public vectorInt NotificationVec = new vectorInt();

    // VIP and month cards
    public int VIPLevel;
    public int VIPGold;
    public int VipMaxLevel;
    public int MonthCardLeftDay;
    public int MonthCardTimeOut;
    public E_MonthCardType MonthCardType = new E_MonthCardType();
    public int FunctionMonthCardLeftDay;
    public int FunctionMonthCardTimeOut;
    public bool IsChargeMonthCard;
    public bool BuyHopeFlag;
    public int MaxBuyHopeNum;
    public int RaidBossDropIdIndex;

    // bags, cards and decks
    public int BagCardCapacity;
    public int BagEquipmentCapacity;
    public int BagBankCapacity;
    /// <summary>
    /// Panel_SelectCard offers every value here as a candidate card and sends the chosen card's
    /// BagSlot.
    /// </summary>
    public Dictionary<int, CardInfo> CardData = new Dictionary<int, CardInfo>();
    public Dictionary<int, UseItemInfo> ItemBagData = new Dictionary<int, UseItemInfo>();
    public Dictionary<int, EquipmentInfo> EquipmentBagData = new Dictionary<int, EquipmentInfo>();
    public Dictionary<int, DeckInfo> DeckData = new Dictionary<int, DeckInfo>();
    public DeckInfo DefDeck = new DeckInfo();
    public List<CardInfo> PreBattleDeck = new List<CardInfo>();

    // maps and battles
    public int MapID;
    public int GameType;
    public int LastTmpMapID;
    public SBattlefieldReplyInfo ReplayFile;
    public int MissionState;
    public int MissionStateHard;
    public int MissionStatenigHtmare;
    public bool IsUpdateMission;
    public List<int> UnlockInfo = new List<int>();
    public mapIntInt MapStarInfo = new mapIntInt();
    public StarRewardMap MapStarRewardInfo = new StarRewardMap();
    public StarRewardDataMap MapStarRewardData = new StarRewardDataMap();
    public SPveMapCount pveMapCountInfo;
    public mapIntInt openMapIDs = new mapIntInt();
    public mapIntInt nextOpenMap = new mapIntInt();
    public IDSMapSwithDataMap mapSwithData;
    public mapIntInt EventMapLevelInfo;
    public int LostIslandID;
    public int islandReward;
    public SPVEActivityRelate PveActivityRelate;
    public int PveEventIsEvent;
    public int EventEndTime;
    public int PointEndTime;
    public int DoubleBeginTime;
    public int DoubleEndTime;
    public int PveEventTodayRank;
    public int PveEventAllTodayRank;

    // PvP and boss
    public int PVPRank;
    public int PVPRank_Old;
    public int PVPRewardNum;
    public int PVPrewardHour;
    public int pvpLeftNum;
    public int PvpNextTime;
    public int BossLeftNum;
    public string SelectOpponentName = string.Empty;
    public Dictionary<int, PlayerInfo> PvPOpponentInfos = new Dictionary<int, PlayerInfo>();
    public Dictionary<long, SBattlefieldReport> AttackReport = new Dictionary<long, SBattlefieldReport>();
    public Dictionary<long, SBattlefieldReport> DefenceReport = new Dictionary<long, SBattlefieldReport>();
    public Dictionary<long, SBattlefieldReport> MineAttackReport = new Dictionary<long, SBattlefieldReport>();
    public Dictionary<long, SBattlefieldReport> MineDefenceReport = new Dictionary<long, SBattlefieldReport>();

    // Fight5
    public Fight5_Data Fight5Data;
    public int BeforeRound;
    public int BeforeRoundScore;
    public int BeforeTodayScore;
    public uint ParzeStartTime;
    public uint ParzeOverTime;
    public uint FiveBattleOverTime;

    // mines
    public vectorMineHoleSimpleInfo MineinfoSimpleVec = new vectorMineHoleSimpleInfo();
    public vectorMineHoleSimpleInfo MyAssistantMineInfoList = new vectorMineHoleSimpleInfo();
    public List<MineHoleInviteInfo> MineHoleInviteInfoList = new List<MineHoleInviteInfo>();
    public PlayerManageMineHoleInfo ManageMineInfoSimple = new PlayerManageMineHoleInfo();

    // rewards, missions, achievements, mail
    public SDayReward DayRewrad;
    public mapIntInt dayRewardVipMap = new mapIntInt();
    public SDayOnlineRewardInfo OnlineRewardInfo = new SDayOnlineRewardInfo();
    public Dictionary<int, SLevelupReward> LevelupReward = new Dictionary<int, SLevelupReward>();
    public Dictionary<int, SDailyMissionTrackInfo> DailyMissionInfo = new Dictionary<int, SDailyMissionTrackInfo>();
    public Dictionary<int, bool> AchievementRewardFlag = new Dictionary<int, bool>();
    public Dictionary<int, CriteriaProgress> AchievementProgress = new Dictionary<int, CriteriaProgress>();
    public Dictionary<long, SMailInfo> Mails = new Dictionary<long, SMailInfo>();

    // friends and chat
    public Dictionary<string, PlayerInfo> FriendDict = new Dictionary<string, PlayerInfo>();
    public Dictionary<string, PlayerInfo> FriendApplicantDict = new Dictionary<string, PlayerInfo>();
    public int FriendMaxNum;
    public PlayerInfo NewFriend;
    public List<ChatMessage> SavedChatInfo = new List<ChatMessage>();

    // guild
    public MyClanInfo Clan;
    public long CurrentJoinClanID;
    public bool IsPostGuildId;
    public int boxID;
    public int TodayGuildLevel;
    public int GuildDonateLeftNum;
    public mapIntInt GuildDailyStatus = new mapIntInt();
    public MapPlayerHireCardInfo GuildHireCardMap = new MapPlayerHireCardInfo();
    public MapHireCardInfo MyHireCardMap = new MapHireCardInfo();
    public MapGuildMemberUseInfo GuildUseCardMap = new MapGuildMemberUseInfo();
    public SExpeditionTaskDB ExpeditionTaskData;
    public MapExpeditionReset ExpeditionData;

    // counts the server keeps in the key-value map (On_UpdateLeftTimes / On_SendLeftTimeMap)
    public int PvpBuyNum { get { return KeyValueGetNum(EKeyType.eKeyType_PvpBuyNum); } }
    public int BossBuyNum { get { return KeyValueGetNum(EKeyType.eKeyType_BossBuyNum); } }
    public int CoinBuy { get { return KeyValueGetNum(EKeyType.eKeyType_CoinBuyNum); } }
    public int HopeBuyNum { get { return KeyValueGetNum(EKeyType.eKeyType_HopeBuyNum); } }
    public int resetNum { get { return KeyValueGetNum(EKeyType.eKeyType_IslandResetNum); } }

    /// <summary>
    /// Looks the key up without throwing, so a missing entry yields 0 rather than an exception;
    /// otherwise it returns that entry's getnum.
    /// </summary>
    private int KeyValueGetNum(int key)
    {
        keyValueInfo info;
        return KeyValueRMap.TryGetValue(key, out info) ? info.getnum : 0;
    }

    //下一VIP等级所需的累计钻石
    public int VIPNextGold
    {
        get
        {
            // Asks for the next level's row, or the cap's own row once VIPLevel reaches
            // VipMaxLevel. Example: VIPLevel 3 with VipMaxLevel 10 reads row 4. While VipMaxLevel
            // is still 0, the default, and VIPLevel is 0, it reads row 0.
            int level = VIPLevel < VipMaxLevel ? VIPLevel + 1 : VipMaxLevel;
            // A level with no row yields 0, and VIPNeedGold then also comes out as 0.
            return DataManager.Instance.VIPLevelData.ContainsKey(level) ? DataManager.Instance.VIPLevelData[level].SpendMoney : 0;
        }
    }

    public int VIPNeedGold
    {
        // Example: VIPNextGold 500 and VIPGold 320 give 180. Once VIPGold passes the threshold,
        // the result is clamped to 0, never negative.
        get { return System.Math.Max(0, VIPNextGold - VIPGold); }
    }

    public int MineMaxNum
    {
        // Uses the current VIPLevel row; a level missing from the table gives 0 mines.
        get { return DataManager.Instance.VIPnewVIPData.ContainsKey(VIPLevel) ? DataManager.Instance.VIPnewVIPData[VIPLevel].MineMaxNum : 0; }
    }

    //记录新的引导进度并通知服务器
    public void SetTutorialState(int state)
    {
        // Updated locally before sending, without waiting for a server reply, so screens see the
        // new state at once.
        TutorialState = state;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetPlayerTutorial((uint)state));
    }

    //断线回到登录: 清空本次会话的数据, 保留账号信息以便重新登录
    public void Reset()
    {
        // A new object instead of clearing fields: every collection starts empty and every field
        // returns to its initializer. Only the seven fields copied below survive, so LoginToken,
        // CharacterID, IsLoggedIn, ServerCode and all player data are cleared.
        PlayerInfomation fresh = new PlayerInfomation();
        fresh.UserName = UserName;
        fresh.Password = Password;
        fresh.UserID = UserID;
        fresh.UserType = UserType;
        fresh.IsGuest = IsGuest;
        fresh.ServerID = ServerID;
        fresh.ServerName = ServerName;
        // From here on Instance returns the fresh object.
        s_Instance = fresh;
    }
}
