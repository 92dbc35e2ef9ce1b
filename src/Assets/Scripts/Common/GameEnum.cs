/*
 * Holds the game's shared constants and tunable numbers as static fields of GameEnum, each
 * starting from a built-in default. LoadConfig reads the "_config" text resource as key=value
 * lines into a dictionary and overwrites the fields whose keys appear. It then passes the same
 * dictionary to InitParseConfig and InitParseConFig_OpenSystem for the remaining settings and the
 * two lookup tables. A field read before LoadConfig runs, or whose key is absent, keeps its
 * default, and the const fields cannot be changed by config at all.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameEnum 
{
	public static int BAG_Other = -1;
	public static int BAG_CARD = 2;
	public static int BAG_BANK = 3;
	public static int BAG_EQUIPMENT = 4;
	public static int BAG_GuildEmplpy = 5;

	/// <summary>
	/// Copied from EGameType once, when the class's static fields are initialised.
	/// </summary>
	public static int GAME_TYPE_MISSION = EGameType.eGameType_Mission;
	public enum LoginType { Facebook = 1, Web = 2 } // the UserType Panel_StartNew sets: 1 after a Facebook login, 2 for guest and account logins

	//UI界面动画
    public const float PanelSwitchDuration = 0.5f;
	public const float PanelMoveDuration = 0.3f;

	public const char MULTI = '×';

	//MISSIONTRACK
	public static int MissionTrackType_Null = 0;
	public static int MissionTrackType_PVE_Normal = 1; //与NMission(NMission表)有关
	public static int MissionTrackType_SkillLevelUP = 2; //与NCard(skill_lvl_up=X)有关
	public static int MissionTrackType_lottery = 3; //与N1（N人一起广播开启）有关
	public static int MissionTrackType_PVE_Hard = 4; //与Mission(当前关卡id,胜利) 有关
	public static int MissionTrackType_RaidBoss = 5; //与NDailyMission(是否有此活动) 有关
	public static int MissionTrackType_PVE_EXP = 6; //与MissionBattleInfo(搜索表 Result(id),ExpFactor=X)有关
	public static int MissionTrackType_PVE_Single = 7; //与Mission(MaxEnemyNum和NowEnemyNum都为1，Result是1)有关
	public static int MissionTrackType_PVE_Money = 8;
	public static int MissionTrackType_PVP = 9; //TakeOnline(对战Count)有关
	public static int MissionTrackType_HOLE = 10; //Attack胜利次数
	public static int MissionTrackType_LOSTILAND_KILL_ENEMY = 11; //DefeatBossDamage乱岛杀怪数 
	public static int MissionTrackType_MONTHCARD_REWARD = 12; //MonthCard 月卡领奖
	public static int MissionTrackType_MONTHCARD_HOPE = 13; //MonthCard 月卡发送希望
	public static int MissionTrackType_Special = 14; //特殊Mission类型，通过行为触发
    public static int MissionTrackType_Random_Activity = 16; //随机mission获取的类型（活动副本次数）
    public static int MissionTrackType_Random_CardLevelup = 17; //随机mission获取的类型（强化次数）
    public static int MissionTrackType_vip = 18; //vip
    public static int MissionTrackType_sendFriendHope = 19; //发送朋友希望
    public static int MissionTrackType_completeNMission = 20; //已通关的NMission个数
    public static int MissionTrackType_sendHope100 = 21;     //总共送出100希望
    public static int MissionTrackType_Expedition = 22;     //远征值
    public static int MissionTrackType_TouchStone = 23;     //试炼之墓类型
    /// <summary>
    /// Set one above the last type value, 23, so it marks the end of the type range.
    /// </summary>
    public static int MissionTrackType_End = 24;    //之后注意增加类型序号
	public static int FirstGuildMapId = 210001;
	public static int FirstMapID = 10101;
	public static int FirstMapIDHard = 20101;
	public static int FirstMapIDNightmare = 30101;
	public static int LostIsLandMapID = 70000;
	//EVENT
	public static int MinEventType = 3;
	public static int MaxEventType = 13;

	public static int DefTeamID = 5;
	public static int TeamMaxNum = 6;
	public static int EquipmentMaxLevel = 60;
	public static int CardMaxLevel = 60;
    //英雄试炼
    public const int BaseMapADDID = 10000;
    public const int BigMapADDID = 100;
	public static string LoginURL = "http://game.example";
	public static string PROMO_URL = "http://game.example/news/";
	
	public static string CurrencyName = string.Empty;
	public static int PVPAttackNum = 10;
	public static int PVPResetCoolDownGold = 20;
	public static int DoubelEngageCost = 50;//发动交锋的钻石
	public static int GetEnergyMax = 10;
	public static int SendEnergyHopeNum = 5;
	
	public static int GuildCreateCost = 100;
	public static int GuildDonateMaxNum = 1;
	public static int GuildBadgeMaxNum = 5;
	public static int RecoveryOneHopeSecond = 5;
	
	public static int SweepLevel = 1;
	public static int SupperSweepLevel = 8;
	
	public static int AddSkillPointMoney = 100;
	public static int SkillRevertTime = 300;
	/// <summary>
	/// Maps a card level to a money amount; InitParseConfig refills it from the BuyCardExpMoney
	/// config pairs.
	/// </summary>
	public static Dictionary<int, int> BuyCardExpMoney = new Dictionary<int, int>();
	public static int SweepTicketID = 9999;
	
	public static int OPEN_Mission_LEVEL = 1;
	public static int OPEN_EVENT_LEVEL = 8;
	public static int OPEN_PVP_LEVEL = 13;
	public static int OPEN_LostIsland_LEVEL = 15;
	public static int OPEN_Expedition_LEVEL = 15;
	public static int OPEN_Guild_LEVEL = 16;
	public static int OPEN_BOSS_LEVEL = 17;
	public static int OPEN_Mine_LEVEL = 18;
	
	/// <summary>
	/// Used as a set: each system id from the OpenSystem config is stored as both key and value.
	/// </summary>
	public static Dictionary<int, int> UnOpenSystem = new Dictionary<int, int>();
	
	public static int BossLeftNumMax = 5;
	public static int MineAttackMax = 10;
	public static int MaxSkillLevel = 60;
	
	public static void LoadConfig()
	{
		string[] configString = ResourceManager.LoadText("_config");
		
		Dictionary<string, string> configDict = new Dictionary<string, string>();
		
		foreach (string conString in configString)
		{
			string[] keyValue = conString.Split('=');
			// Only lines with exactly one '=' are kept, so blank lines and lines like "a=b=c" are
			// skipped. Keys and values are not trimmed, so "PVPAttackNum = 12" stores the key
			// "PVPAttackNum " and is never matched below.
			if (keyValue.Length == 2)
			{
				// Add throws on a repeated key, so a key written twice stops LoadConfig with an
				// exception before any field is set.
				configDict.Add(keyValue[0], keyValue[1]);
			}
		}

		if (configDict.ContainsKey("PROMO_URL"))
		{
			PROMO_URL = configDict["PROMO_URL"];
		}
		
		if (configDict.ContainsKey("PVPAttackNum"))
		{
			// int.Parse throws on a non-numeric value. Fields already assigned above keep their
			// new values, and every field after this one keeps its default.
			PVPAttackNum = int.Parse(configDict["PVPAttackNum"]);
		}
		
		if (configDict.ContainsKey("PVPResetCoolDownGold"))
		{
			PVPResetCoolDownGold = int.Parse(configDict["PVPResetCoolDownGold"]);
		}
		
		if (configDict.ContainsKey("GetEnergyMax"))
		{
			GetEnergyMax = int.Parse(configDict["GetEnergyMax"]);
		}
		
		if (configDict.ContainsKey("SendEnergyHopeNum"))
		{
			SendEnergyHopeNum = int.Parse(configDict["SendEnergyHopeNum"]);
		}
		
		if (configDict.ContainsKey("GuildCreateCost"))
		{
			GuildCreateCost = int.Parse(configDict["GuildCreateCost"]);
		}
		
		if (configDict.ContainsKey("GuildDonateMaxNum"))
		{
			GuildDonateMaxNum = int.Parse(configDict["GuildDonateMaxNum"]);
		}
		
		if (configDict.ContainsKey("GuildBadgeMaxNum"))
		{
			GuildBadgeMaxNum = int.Parse(configDict["GuildBadgeMaxNum"]);
		}
		
		// Both helpers read the same dictionary, and any key they do not find leaves the matching
		// field unchanged.
		InitParseConfig(configDict);
		InitParseConFig_OpenSystem(configDict);
	}
	
	
	private static void InitParseConFig_OpenSystem(Dictionary<string, string> dict)
	{
		if (dict.ContainsKey("OpenSystem"))
		{
			// Cleared only when the key exists, so without it the table keeps whatever it held
			// before.
			UnOpenSystem.Clear();
			string dataString = dict["OpenSystem"];
			string[] strs = dataString.Split(',');
		
			for (int i = 0; i < strs.Length; i++)
			{
				int openID = int.Parse(strs[i]);
				// Example: OpenSystem=3,7 gives {3:3, 7:7}. A repeated id makes Add throw, and an
				// empty value splits to one empty string, which int.Parse rejects.
				UnOpenSystem.Add(openID, openID);
			}
		}
		if (dict.ContainsKey("OPEN_Mission_LEVEL"))
		{
			OPEN_Mission_LEVEL = int.Parse(dict["OPEN_Mission_LEVEL"]);
		}
		
		if (dict.ContainsKey("OPEN_EVENT_LEVEL"))
		{
			OPEN_EVENT_LEVEL = int.Parse(dict["OPEN_EVENT_LEVEL"]);
		}
		
		if (dict.ContainsKey("OPEN_PVP_LEVEL"))
		{
			OPEN_PVP_LEVEL = int.Parse(dict["OPEN_PVP_LEVEL"]);
		}
		
		if (dict.ContainsKey("OPEN_LostIsland_LEVEL"))
		{
			OPEN_LostIsland_LEVEL = int.Parse(dict["OPEN_LostIsland_LEVEL"]);
		}
		
		if (dict.ContainsKey("OPEN_Expedition_LEVEL"))
		{
			OPEN_Expedition_LEVEL = int.Parse(dict["OPEN_Expedition_LEVEL"]);
		}
		
		if (dict.ContainsKey("OPEN_Guild_LEVEL"))
		{
			OPEN_Guild_LEVEL = int.Parse(dict["OPEN_Guild_LEVEL"]);
		}
		
		if (dict.ContainsKey("OPEN_BOSS_LEVEL"))
		{
			OPEN_BOSS_LEVEL = int.Parse(dict["OPEN_BOSS_LEVEL"]);
		}
		
		if (dict.ContainsKey("OPEN_Mine_LEVEL"))
		{
			OPEN_Mine_LEVEL = int.Parse(dict["OPEN_Mine_LEVEL"]);
		}
	}
	
	
	private static void InitParseConfig(Dictionary<string, string> dict)
	{
		if (dict.ContainsKey("AddSkillPointMoney"))
		{
			AddSkillPointMoney = int.Parse(dict["AddSkillPointMoney"]);
		}
		//扫荡
		if (dict.ContainsKey("SweepLevel"))
		{
			SweepLevel = int.Parse(dict["SweepLevel"]);
		}
		if (dict.ContainsKey("SupperSweepLevel"))
		{
			SupperSweepLevel = int.Parse(dict["SupperSweepLevel"]);
		}
		
		if (dict.ContainsKey("SkillRevertTime"))
		{
			SkillRevertTime = int.Parse(dict["SkillRevertTime"]);
		}
		// Cleared on every call, even when the key is missing, so the table ends empty unless the
		// config supplies it.
		BuyCardExpMoney.Clear();
		if (dict.ContainsKey("BuyCardExpMoney"))
		{
			string[] strs = dict["BuyCardExpMoney"].Split(',');
			// Reads the list as level,money pairs, so BuyCardExpMoney=1,100,5,300 gives {1:100,
			// 5:300}. With an odd count the last number is dropped, because Length / 2 rounds
			// down.
			for (int i = 0; i < strs.Length / 2; i++)
			{
				int lvKey = int.Parse(strs[i*2]);
				int moneyvalue = int.Parse(strs[i*2+1]);
				BuyCardExpMoney.Add(lvKey, moneyvalue);
			}
		}
	}
	
	public static bool isCurrency(int ID)
	{
		// Both bounds are exclusive, so eMin and eMax themselves are not treated as currencies.
		if (ID > ECurrencyItemID.eMin && ID < ECurrencyItemID.eMax)
		{
			return true;
		}
		
		 return false;
	}
}
