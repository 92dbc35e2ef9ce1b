/*
 * Defines the messages passed through Packet for rewards, account state, game server lists, chat,
 * PvP opponents, bosses and battle reports. Each type has a static Write that appends its fields
 * to a Packet and a static Read that creates a new instance and fills it from one. A composite
 * type calls its members' Write and Read in a fixed order, so its wire form is its members'
 * encodings in that order. Read must take fields in exactly the order Write emitted them, so
 * adding, removing or reordering a field on one side shifts every later read. Enum-like classes
 * carry one int, and list and map classes write their count first, then each element or key/value
 * pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds a rank span and its item list. The constructor zeroes both ranks but leaves itemInfoVec
/// null, so only Read or the caller gives it a list.
/// </summary>
public class SArenaReward {
	public int startRank;
	public int endRank;
	public VecItemInfoSimple itemInfoVec;

	public SArenaReward()
	{
		startRank = 0;
		endRank = 0;
	}

	public static void Write(Packet os, SArenaReward v)
	{
		os.WriteInt(v.startRank);
		os.WriteInt(v.endRank);
		// The list is written after the two rank ints, so its encoding follows endRank directly on
		// the wire.
		VecItemInfoSimple.Write(os, v.itemInfoVec);
	}

	public static void Read(Packet ins, out SArenaReward v)
	{
		v = new SArenaReward();
		v.startRank = ins.ReadInt();
		v.endRank = ins.ReadInt();
		// The field itself is the out target, so the nested Read stores the new list straight into
		// the instance being built.
		VecItemInfoSimple.Read(ins, out v.itemInfoVec);
	}
}

/// <summary>
/// An untyped ArrayList that Write and Read treat as a list of SArenaReward; Add accepts any
/// object, but writing assumes every element is an SArenaReward.
/// </summary>
public class VecArenaReward : System.Collections.ArrayList {

	public VecArenaReward()
	{
	}

	public static void Write(Packet os, VecArenaReward v)
	{
		// The count goes first so Read knows how many entries follow; an empty list writes only
		// the count 0.
		os.WriteInt(v.Count);
		// The typed foreach casts each element. A non-SArenaReward element throws
		// InvalidCastException after the count and earlier elements are already in the packet. A
		// null element is passed to SArenaReward.Write, which dereferences it.
		foreach ( SArenaReward i in v) {
			SArenaReward.Write(os,i);
		}
	}

	public static void Read(Packet ins, out VecArenaReward v)
	{
		v = new VecArenaReward();
		// The count is read once, in the loop initializer. A count of 0 or any negative value
		// leaves the list empty, and a count of 3 reads three rewards back to back.
		for(int c=ins.ReadInt(),i=0; i<c; ++i) {
			SArenaReward temp;
			SArenaReward.Read(ins,out temp);
			v.Add(temp);
		}
	}
}

/// <summary>
/// Holds one day's reward state. The constructor sets the two numbers only, so returnCode and
/// dayRewardStatusVec stay null until Read or the caller assigns them.
/// </summary>
public class SDayRewardSimple {
	public int dayID;
	public long daytime;
	public EServerErrorType returnCode;
	public vectorInt dayRewardStatusVec;

	public SDayRewardSimple()
	{
		dayID = 0;
		daytime = 0;
	}

	public static void Write(Packet os, SDayRewardSimple v)
	{
		os.WriteInt(v.dayID);
		os.WriteLong(v.daytime);
		// The result code sits between daytime and the status list on the wire, so its encoding
		// has to match EServerErrorType.Read on the other side.
		EServerErrorType.Write(os,v.returnCode);
		vectorInt.Write(os, v.dayRewardStatusVec);
	}

	public static void Read(Packet ins, out SDayRewardSimple v)
	{
		v = new SDayRewardSimple();
		v.dayID = ins.ReadInt();
		v.daytime = ins.ReadLong();
		EServerErrorType.Read(ins,out v.returnCode);
		vectorInt.Read(ins, out v.dayRewardStatusVec);
	}
}

/// <summary>
/// Pairs the day summary with an item map. The map follows the summary, so a reader that needs only
/// the summary still has to read the map to reach whatever comes after this value.
/// </summary>
public class SDayReward {
	public SDayRewardSimple DayRewardSimple;
	public mapitemInfoSimple itemInfoSimpleMap;

	public SDayReward()
	{
	}

	public static void Write(Packet os, SDayReward v)
	{
		SDayRewardSimple.Write(os, v.DayRewardSimple);
		mapitemInfoSimple.Write(os, v.itemInfoSimpleMap);
	}

	public static void Read(Packet ins, out SDayReward v)
	{
		v = new SDayReward();
		SDayRewardSimple.Read(ins, out v.DayRewardSimple);
		mapitemInfoSimple.Read(ins, out v.itemInfoSimpleMap);
	}
}

/// <summary>
/// Wraps an int status with named values 0, 1 and 2; the default constructor starts at 0,
/// eRewardStatus_Not_Finish. Nothing checks that a value that is set or read is one of these, so
/// any int passes through Write and Read unchanged.
/// </summary>
public class ERewardStatus {
	private int _value;

	public const int eRewardStatus_Not_Finish = 0;
	public const int eRewardStatus_Finish = 1;
	public const int eRewardStatus_Get = 2;

	public ERewardStatus()
	{
		_value = 0;
	}

	public ERewardStatus( int v )
	{
		_value = v;
	}

	/// <summary>
	/// Here the Packet named ins is the one being written to; the wrapped value goes out as a
	/// single int.
	/// </summary>
	public static void Write(Packet ins, ERewardStatus v)
	{
		ins.WriteInt(v._value);
	}

	public static void Read(Packet os, out ERewardStatus v)
	{
		v = new ERewardStatus();
		// Read assigns the private field directly, skipping Set. The result is never null even if
		// the int matches no constant.
		v._value = os.ReadInt();
	}

	public int Get()
	{
		return _value;
	}

	public void Set(int v)
	{
		_value = v;
	}

	/// <summary>
	/// Returns the decimal number rather than the constant's name, e.g. "2" for eRewardStatus_Get.
	/// </summary>
	public string GetString()
	{
		return _value.ToString();
	}
}

/// <summary>
/// Two ints, both zero by default, written levelID first and then flag.
/// </summary>
public class SLevelupRewardSimple {
	public int levelID;
	public int flag;

	public SLevelupRewardSimple()
	{
		levelID = 0;
		flag = 0;
	}

	public static void Write(Packet os, SLevelupRewardSimple v)
	{
		os.WriteInt(v.levelID);
		os.WriteInt(v.flag);
	}

	public static void Read(Packet ins, out SLevelupRewardSimple v)
	{
		v = new SLevelupRewardSimple();
		v.levelID = ins.ReadInt();
		v.flag = ins.ReadInt();
	}
}

/// <summary>
/// List of SLevelupRewardSimple, encoded as a count followed by that many two-int entries. A count
/// of 2 therefore takes five ints in total.
/// </summary>
public class vectorSLevelupRewardSimple : System.Collections.ArrayList {

	public vectorSLevelupRewardSimple()
	{
	}

	public static void Write(Packet os, vectorSLevelupRewardSimple v)
	{
		os.WriteInt(v.Count);
		// Each element is cast to SLevelupRewardSimple. An element of another type stops the write
		// partway, after the count is already out.
		foreach ( SLevelupRewardSimple i in v) {
			SLevelupRewardSimple.Write(os,i);
		}
	}

	public static void Read(Packet ins, out vectorSLevelupRewardSimple v)
	{
		v = new vectorSLevelupRewardSimple();
		for(int c=ins.ReadInt(),i=0; i<c; ++i) {
			SLevelupRewardSimple temp;
			SLevelupRewardSimple.Read(ins,out temp);
			v.Add(temp);
		}
	}
}

/// <summary>
/// Adds an int-to-int item map after the level info. Its wire form is a plain SLevelupRewardSimple
/// followed by the map, so it cannot be read as the simple type alone.
/// </summary>
public class SLevelupReward {
	public SLevelupRewardSimple LevelupRewardInfo;
	public mapIntInt itemMap;

	public SLevelupReward()
	{
	}

	public static void Write(Packet os, SLevelupReward v)
	{
		SLevelupRewardSimple.Write(os, v.LevelupRewardInfo);
		mapIntInt.Write(os, v.itemMap);
	}

	public static void Read(Packet ins, out SLevelupReward v)
	{
		v = new SLevelupReward();
		SLevelupRewardSimple.Read(ins, out v.LevelupRewardInfo);
		mapIntInt.Read(ins, out v.itemMap);
	}
}

/// <summary>
/// List of full SLevelupReward entries; each entry carries its own map, so entries vary in length
/// and must be read one after another.
/// </summary>
public class vectorSLevelupReward : System.Collections.ArrayList {

	public vectorSLevelupReward()
	{
	}

	public static void Write(Packet os, vectorSLevelupReward v)
	{
		os.WriteInt(v.Count);
		foreach ( SLevelupReward i in v) {
			SLevelupReward.Write(os,i);
		}
	}

	public static void Read(Packet ins, out vectorSLevelupReward v)
	{
		v = new vectorSLevelupReward();
		for(int c=ins.ReadInt(),i=0; i<c; ++i) {
			SLevelupReward temp;
			SLevelupReward.Read(ins,out temp);
			v.Add(temp);
		}
	}
}

/// <summary>
/// The constructor sets only ID, so both flags start false. On the wire they follow ID in
/// declaration order: finishflag, then getflag.
/// </summary>
public class SOnlineOneRewardInfoSimple {
	public int ID;
	public bool finishflag;
	public bool getflag;

	public SOnlineOneRewardInfoSimple()
	{
		ID = 0;
	}

	public static void Write(Packet os, SOnlineOneRewardInfoSimple v)
	{
		os.WriteInt(v.ID);
		os.WriteBool(v.finishflag);
		os.WriteBool(v.getflag);
	}

	public static void Read(Packet ins, out SOnlineOneRewardInfoSimple v)
	{
		v = new SOnlineOneRewardInfoSimple();
		v.ID = ins.ReadInt();
		v.finishflag = ins.ReadBool();
		v.getflag = ins.ReadBool();
	}
}

/// <summary>
/// Map keyed by int. Write emits the pairs in the Dictionary's enumeration order, and each key is
/// written just before its value.
/// </summary>
public class mapDayOnlineRewardInfoSimple : System.Collections.Generic.Dictionary<int, SOnlineOneRewardInfoSimple> {

	public mapDayOnlineRewardInfoSimple()
	{
	}

	public static void Write(Packet os, mapDayOnlineRewardInfoSimple v)
	{
		os.WriteInt(v.Count);
		foreach ( KeyValuePair<int, SOnlineOneRewardInfoSimple> kv in v) {
			os.WriteInt(kv.Key);
			SOnlineOneRewardInfoSimple.Write(os, kv.Value);
		}
	}

	public static void Read(Packet ins, out mapDayOnlineRewardInfoSimple v)
	{
		v = new mapDayOnlineRewardInfoSimple();
		// Dictionary.Add throws ArgumentException if the packet holds the same key twice, so a
		// duplicate key stops the read rather than overwriting the earlier entry.
		for(int c=ins.ReadInt(),i=0; i<c; ++i) {
			int key = ins.ReadInt();
			SOnlineOneRewardInfoSimple temp;
			SOnlineOneRewardInfoSimple.Read(ins,out temp);
			v.Add(key, temp);
		}
	}
}

/// <summary>
/// The full form of one online reward: the simple record followed by an item map, so its encoding
/// starts exactly like SOnlineOneRewardInfoSimple.
/// </summary>
public class SOnlineOneRewardInfo {
	public SOnlineOneRewardInfoSimple OnlineOneRewardInfoSimple;
	public mapIntInt itemMap;

	public SOnlineOneRewardInfo()
	{
	}

	public static void Write(Packet os, SOnlineOneRewardInfo v)
	{
		SOnlineOneRewardInfoSimple.Write(os, v.OnlineOneRewardInfoSimple);
		mapIntInt.Write(os, v.itemMap);
	}

	public static void Read(Packet ins, out SOnlineOneRewardInfo v)
	{
		v = new SOnlineOneRewardInfo();
		SOnlineOneRewardInfoSimple.Read(ins, out v.OnlineOneRewardInfoSimple);
		mapIntInt.Read(ins, out v.itemMap);
	}
}

/// <summary>
/// Same layout as mapDayOnlineRewardInfoSimple, a count and then key/value pairs, but every value
/// also carries an item map.
/// </summary>
public class mapDayOnlineRewardInfo : System.Collections.Generic.Dictionary<int, SOnlineOneRewardInfo> {

	public mapDayOnlineRewardInfo()
	{
	}

	public static void Write(Packet os, mapDayOnlineRewardInfo v)
	{
		os.WriteInt(v.Count);
		foreach ( KeyValuePair<int, SOnlineOneRewardInfo> kv in v) {
			os.WriteInt(kv.Key);
			SOnlineOneRewardInfo.Write(os, kv.Value);
		}
	}

	public static void Read(Packet ins, out mapDayOnlineRewardInfo v)
	{
		v = new mapDayOnlineRewardInfo();
		// As with the simple map, a repeated key in the input makes Add throw.
		for(int c=ins.ReadInt(),i=0; i<c; ++i) {
			int key = ins.ReadInt();
			SOnlineOneRewardInfo temp;
			SOnlineOneRewardInfo.Read(ins,out temp);
			v.Add(key, temp);
		}
	}
}

/// <summary>
/// Wire form: lastdaytime as a long, totaltime as an int, then the map. With an empty map this is
/// long, int, int 0, which matches SDayOnlineRewardInfoSimple byte for byte. Once the map has
/// entries the two forms differ, because each value here carries an extra map.
/// </summary>
public class SDayOnlineRewardInfo {
	public long lastdaytime;
	public int totaltime;
	public mapDayOnlineRewardInfo rewardinfo;

	public SDayOnlineRewardInfo()
	{
		lastdaytime = 0;
		totaltime = 0;
	}

	public static void Write(Packet os, SDayOnlineRewardInfo v)
	{
		os.WriteLong(v.lastdaytime);
		os.WriteInt(v.totaltime);
		mapDayOnlineRewardInfo.Write(os, v.rewardinfo);
	}

	public static void Read(Packet ins, out SDayOnlineRewardInfo v)
	{
		v = new SDayOnlineRewardInfo();
		v.lastdaytime = ins.ReadLong();
		v.totaltime = ins.ReadInt();
		mapDayOnlineRewardInfo.Read(ins, out v.rewardinfo);
	}
}

/// <summary>
/// The summary variant used inside SAccountInfoDataGroup; it shares the two leading fields and the
/// map count with SDayOnlineRewardInfo.
/// </summary>
public class SDayOnlineRewardInfoSimple {
	public long lastdaytime;
	public int totaltime;
	public mapDayOnlineRewardInfoSimple rewardinfo;

	public SDayOnlineRewardInfoSimple()
	{
		lastdaytime = 0;
		totaltime = 0;
	}

	public static void Write(Packet os, SDayOnlineRewardInfoSimple v)
	{
		os.WriteLong(v.lastdaytime);
		os.WriteInt(v.totaltime);
		mapDayOnlineRewardInfoSimple.Write(os, v.rewardinfo);
	}

	public static void Read(Packet ins, out SDayOnlineRewardInfoSimple v)
	{
		v = new SDayOnlineRewardInfoSimple();
		v.lastdaytime = ins.ReadLong();
		v.totaltime = ins.ReadInt();
		mapDayOnlineRewardInfoSimple.Read(ins, out v.rewardinfo);
	}
}

/// <summary>
/// The constructor leaves firstrechargeflag at its default false. The wire order is long, bool,
/// int, int, following the field order.
/// </summary>
public class SDayRechargeRewardInfo {
	public long todaytime;
	public bool firstrechargeflag;
	public int totalrechargelevel;
	public int totalrechargeCount;

	public SDayRechargeRewardInfo()
	{
		todaytime = 0;
		totalrechargelevel = 0;
		totalrechargeCount = 0;
	}

	public static void Write(Packet os, SDayRechargeRewardInfo v)
	{
		os.WriteLong(v.todaytime);
		os.WriteBool(v.firstrechargeflag);
		os.WriteInt(v.totalrechargelevel);
		os.WriteInt(v.totalrechargeCount);
	}

	public static void Read(Packet ins, out SDayRechargeRewardInfo v)
	{
		v = new SDayRechargeRewardInfo();
		v.todaytime = ins.ReadLong();
		v.firstrechargeflag = ins.ReadBool();
		v.totalrechargelevel = ins.ReadInt();
		v.totalrechargeCount = ins.ReadInt();
	}
}

/// <summary>
/// The account snapshot, made by chaining many nested Write and Read calls. Two SDayReward values,
/// two SMonthCardInfo values and two mapIntInt values appear back to back, so which field is which
/// is fixed only by their position in Write and Read.
/// </summary>
public class SAccountInfoDataGroup {
	public SAccountDetailInfo accountDetailInfo;
	public SMoneyInfo moneyInfo;
	public SDayReward dayRewardSerial;
	public SDayReward dayRewardAccumulate;
	public int accumulateLoginDays;
	public long randomDayRewardTime;
	public int isGetRandomDayReward;
	public vectorSLevelupRewardSimple levelupRewardVec;
	public SVipInfo vipInfo;
	public SMonthCardInfo goldMonthCardInfo;
	public SMonthCardInfo functionMonthCardInfo;
	public int haveBuyCardNum;
	public mapExtendInfos extendinfo;
	public SDayOnlineRewardInfoSimple onlinerewardinfo;
	public SDayRechargeRewardInfo rechargerewardinfo;
	public SOnceShopItemInfo onceshopiteminfo;
	public int GachaStepNum;
	public int GachaBoxNum;
	public mapIntInt haveGetCardsInGachaBoxMap;
	public mapIntInt haveGetActivityCardsMap;

	public SAccountInfoDataGroup()
	{
		// These five fields start at 1, not 0. Read overwrites every field, so the defaults matter
		// only for instances built locally and written without being set.
		accumulateLoginDays = 1;
		randomDayRewardTime = 1;
		isGetRandomDayReward = 1;
		GachaStepNum = 1;
		GachaBoxNum = 1;
	}

	public static void Write(Packet os, SAccountInfoDataGroup v)
	{
		SAccountDetailInfo.Write(os, v.accountDetailInfo);
		SMoneyInfo.Write(os, v.moneyInfo);
		SDayReward.Write(os, v.dayRewardSerial);
		SDayReward.Write(os, v.dayRewardAccumulate);
		// An int, a long, then an int. Changing randomDayRewardTime's width on one side would
		// shift isGetRandomDayReward and every field after it.
		os.WriteInt(v.accumulateLoginDays);
		os.WriteLong(v.randomDayRewardTime);
		os.WriteInt(v.isGetRandomDayReward);
		// The level-up list holds only the simple records, not the full SLevelupReward with its
		// item map.
		vectorSLevelupRewardSimple.Write(os, v.levelupRewardVec);
		SVipInfo.Write(os, v.vipInfo);
		SMonthCardInfo.Write(os, v.goldMonthCardInfo);
		SMonthCardInfo.Write(os, v.functionMonthCardInfo);
		os.WriteInt(v.haveBuyCardNum);
		mapExtendInfos.Write(os, v.extendinfo);
		SDayOnlineRewardInfoSimple.Write(os, v.onlinerewardinfo);
		SDayRechargeRewardInfo.Write(os, v.rechargerewardinfo);
		// The once-shop info is followed by two gacha counters and then two int maps, in that
		// order.
		SOnceShopItemInfo.Write(os, v.onceshopiteminfo);
		os.WriteInt(v.GachaStepNum);
		os.WriteInt(v.GachaBoxNum);
		mapIntInt.Write(os, v.haveGetCardsInGachaBoxMap);
		mapIntInt.Write(os, v.haveGetActivityCardsMap);
	}

	public static void Read(Packet ins, out SAccountInfoDataGroup v)
	{
		// Read creates the instance and then fills its fields in the same sequence that Write
		// emits them.
		v = new SAccountInfoDataGroup();
		SAccountDetailInfo.Read(ins, out v.accountDetailInfo);
		SMoneyInfo.Read(ins, out v.moneyInfo);
		SDayReward.Read(ins, out v.dayRewardSerial);
		SDayReward.Read(ins, out v.dayRewardAccumulate);
		v.accumulateLoginDays = ins.ReadInt();
		v.randomDayRewardTime = ins.ReadLong();
		v.isGetRandomDayReward = ins.ReadInt();
		vectorSLevelupRewardSimple.Read(ins, out v.levelupRewardVec);
		SVipInfo.Read(ins, out v.vipInfo);
		SMonthCardInfo.Read(ins, out v.goldMonthCardInfo);
		SMonthCardInfo.Read(ins, out v.functionMonthCardInfo);
		v.haveBuyCardNum = ins.ReadInt();
		mapExtendInfos.Read(ins, out v.extendinfo);
		SDayOnlineRewardInfoSimple.Read(ins, out v.onlinerewardinfo);
		SDayRechargeRewardInfo.Read(ins, out v.rechargerewardinfo);
		SOnceShopItemInfo.Read(ins, out v.onceshopiteminfo);
		v.GachaStepNum = ins.ReadInt();
		v.GachaBoxNum = ins.ReadInt();
		mapIntInt.Read(ins, out v.haveGetCardsInGachaBoxMap);
		mapIntInt.Read(ins, out v.haveGetActivityCardsMap);
	}
}

/// <summary>
/// Both strings start as string.Empty, so a freshly built instance sends empty strings rather than
/// null for the keys unless they are assigned.
/// </summary>
public class UserJoinGameInfo {
	public int ID;
	public string lobbyKey = string.Empty;
	public string gatewayKey = string.Empty;

	public UserJoinGameInfo()
	{
	}

	public static void Write(Packet os, UserJoinGameInfo v)
	{
		os.WriteInt(v.ID);
		os.WriteString(v.lobbyKey);
		os.WriteString(v.gatewayKey);
	}

	public static void Read(Packet ins, out UserJoinGameInfo v)
	{
		v = new UserJoinGameInfo();
		v.ID = ins.ReadInt();
		v.lobbyKey = ins.ReadString();
		v.gatewayKey = ins.ReadString();
	}
}

public class GameServerInfo {
	public string instanceName = string.Empty;
	public string caption = string.Empty;
	public int playerCount;

	/// <summary>
	/// The constructor replaces the empty initializers with the literal texts "instanceName" and
	/// "caption". Read then overwrites both with whatever the packet holds.
	/// </summary>
	public GameServerInfo()
	{
		instanceName = "instanceName";
		caption = "caption";
	}

	public static void Write(Packet os, GameServerInfo v)
	{
		os.WriteString(v.instanceName);
		os.WriteString(v.caption);
		os.WriteInt(v.playerCount);
	}

	public static void Read(Packet ins, out GameServerInfo v)
	{
		v = new GameServerInfo();
		v.instanceName = ins.ReadString();
		v.caption = ins.ReadString();
		v.playerCount = ins.ReadInt();
	}
}

/// <summary>
/// Map keyed by string. Each key is written before its server record, and nothing in this code ties
/// the key to the record's instanceName.
/// </summary>
public class mapGameServerInfos : System.Collections.Generic.Dictionary<string, GameServerInfo> {

	public mapGameServerInfos()
	{
	}

	public static void Write(Packet os, mapGameServerInfos v)
	{
		os.WriteInt(v.Count);
		foreach ( KeyValuePair<string, GameServerInfo> kv in v) {
			os.WriteString(kv.Key);
			GameServerInfo.Write(os, kv.Value);
		}
	}

	public static void Read(Packet ins, out mapGameServerInfos v)
	{
		v = new mapGameServerInfos();
		// A duplicate key in the input throws from Add. A count of 0 or less yields an empty map.
		for(int c=ins.ReadInt(),i=0; i<c; ++i) {
			string key = ins.ReadString();
			GameServerInfo temp;
			GameServerInfo.Read(ins,out temp);
			v.Add(key, temp);
		}
	}
}

/// <summary>
/// Wraps an int chat type; the named values run from 0 to 6, with eChatType_Max = 7 one past the
/// last one.
/// </summary>
public class EChatType {
	private int _value;

	public const int eChatType_Invalid = 0;
	public const int eChatType_Broadcast = 1;
	public const int eChatType_Clan = 2;
	public const int eChatType_Private = 3;
	public const int eChatType_System = 4;
	public const int eChatType_Boss = 5;
	public const int eChatType_BossSystem = 6;
	public const int eChatType_Max = 7;
	/// <summary>
	/// Aliases for existing values: NormalChat is 1, GuildChat is 2, PrivateChat is 3, WorldChat is
	/// 4 (the same value as eChatType_System) and BossSystem is 6. Nothing here gives
	/// eChatType_Boss (5) an alias.
	/// </summary>
	public const int NormalChat = eChatType_Broadcast, GuildChat = eChatType_Clan, PrivateChat = eChatType_Private, WorldChat = eChatType_System, BossSystem = eChatType_BossSystem;

	public EChatType()
	{
		_value = 0;
	}

	public EChatType( int v )
	{
		_value = v;
	}

	/// <summary>
	/// Writes the one wrapped int into the Packet passed as ins.
	/// </summary>
	public static void Write(Packet ins, EChatType v)
	{
		ins.WriteInt(v._value);
	}

	public static void Read(Packet os, out EChatType v)
	{
		v = new EChatType();
		v._value = os.ReadInt();
	}

	public int Get()
	{
		return _value;
	}

	public void Set(int v)
	{
		_value = v;
	}

	public string GetString()
	{
		return _value.ToString();
	}
}

/// <summary>
/// Wraps an int parse kind with a single named value, 1, between Invalid (0) and Max (2). The
/// default constructor starts at Invalid.
/// </summary>
public class EChatParseType {
	private int _value;

	public const int eChatParseType_Invalid = 0;
	public const int eChatParseType_BossSystem = 1;
	public const int eChatParseType_Max = 2;

	public EChatParseType()
	{
		_value = 0;
	}

	public EChatParseType( int v )
	{
		_value = v;
	}

	public static void Write(Packet ins, EChatParseType v)
	{
		ins.WriteInt(v._value);
	}

	public static void Read(Packet os, out EChatParseType v)
	{
		v = new EChatParseType();
		v._value = os.ReadInt();
	}

	public int Get()
	{
		return _value;
	}

	public void Set(int v)
	{
		_value = v;
	}

	public string GetString()
	{
		return _value.ToString();
	}
}

/// <summary>
/// The default constructor starts at 0, which is the eFlipCardRF_Error value. An instance that is
/// never set therefore reads as an error result.
/// </summary>
public class EFlipCardResult {
	private int _value;

	public const int eFlipCardRF_Error = 0;
	public const int eFlipCardRF_FirstCard = 1;
	public const int eFlipCardRF_SameCard = 2;
	public const int eFlipCardRF_DifferentCard = 3;

	public EFlipCardResult()
	{
		_value = 0;
	}

	public EFlipCardResult( int v )
	{
		_value = v;
	}

	public static void Write(Packet ins, EFlipCardResult v)
	{
		ins.WriteInt(v._value);
	}

	public static void Read(Packet os, out EFlipCardResult v)
	{
		v = new EFlipCardResult();
		v._value = os.ReadInt();
	}

	public int Get()
	{
		return _value;
	}

	public void Set(int v)
	{
		_value = v;
	}

	public string GetString()
	{
		return _value.ToString();
	}
}

/// <summary>
/// A lobby-side opponent record carrying two card arrays. Its rank is a long here, while
/// SPvPOpponentInfo uses an int, so the two layouts are not interchangeable.
/// </summary>
public class LobbyPvPOpponentInfo {
	public string account = string.Empty;
	public string nickname = string.Empty;
	public SDefCardArrayInfo defBag;
	public SDefCardArrayInfo powerBag;
	public int powerMax;
	public long pvpRankID;
	public int pvpWinNum;
	public int Level;
	public string guildName = string.Empty;
	public int portrait;

	public LobbyPvPOpponentInfo()
	{
		powerMax = 0;
		pvpRankID = 0;
		pvpWinNum = 0;
		Level = 0;
		// portrait starts at 1001000 and level at 0. Read overwrites both, so these defaults apply
		// only to locally built records.
		portrait = 1001000;
	}

	public static void Write(Packet os, LobbyPvPOpponentInfo v)
	{
		os.WriteString(v.account);
		os.WriteString(v.nickname);
		// defBag and powerBag are written back to back with the same writer, so only their order
		// tells them apart on the wire.
		SDefCardArrayInfo.Write(os, v.defBag);
		SDefCardArrayInfo.Write(os, v.powerBag);
		os.WriteInt(v.powerMax);
		os.WriteLong(v.pvpRankID);
		os.WriteInt(v.pvpWinNum);
		os.WriteInt(v.Level);
		os.WriteString(v.guildName);
		os.WriteInt(v.portrait);
	}

	public static void Read(Packet ins, out LobbyPvPOpponentInfo v)
	{
		v = new LobbyPvPOpponentInfo();
		v.account = ins.ReadString();
		v.nickname = ins.ReadString();
		SDefCardArrayInfo.Read(ins, out v.defBag);
		SDefCardArrayInfo.Read(ins, out v.powerBag);
		v.powerMax = ins.ReadInt();
		v.pvpRankID = ins.ReadLong();
		v.pvpWinNum = ins.ReadInt();
		v.Level = ins.ReadInt();
		v.guildName = ins.ReadString();
		v.portrait = ins.ReadInt();
	}
}

/// <summary>
/// A ranked opponent with one card array. level defaults to 1 here, unlike the 0 used in
/// LobbyPvPOpponentInfo.
/// </summary>
public class SPvPOpponentInfo {
	public string account = string.Empty;
	public string nickname = string.Empty;
	public int rank;
	public int pvpWinNum;
	public SDefCardArrayInfo defBag;
	public string guildName = string.Empty;
	public int level;
	public int portrait;

	public SPvPOpponentInfo()
	{
		rank = 0;
		pvpWinNum = 0;
		level = 1;
		portrait = 1001000;
	}

	public static void Write(Packet os, SPvPOpponentInfo v)
	{
		os.WriteString(v.account);
		os.WriteString(v.nickname);
		os.WriteInt(v.rank);
		os.WriteInt(v.pvpWinNum);
		// The card array sits between the two counters and guildName, so the string read after it
		// depends on SDefCardArrayInfo.Read consuming exactly what its Write produced.
		SDefCardArrayInfo.Write(os, v.defBag);
		os.WriteString(v.guildName);
		os.WriteInt(v.level);
		os.WriteInt(v.portrait);
	}

	public static void Read(Packet ins, out SPvPOpponentInfo v)
	{
		v = new SPvPOpponentInfo();
		v.account = ins.ReadString();
		v.nickname = ins.ReadString();
		v.rank = ins.ReadInt();
		v.pvpWinNum = ins.ReadInt();
		SDefCardArrayInfo.Read(ins, out v.defBag);
		v.guildName = ins.ReadString();
		v.level = ins.ReadInt();
		v.portrait = ins.ReadInt();
	}
}

/// <summary>
/// Holds SPvPOpponentInfo entries, not LobbyPvPOpponentInfo. A lobby record added here makes Write
/// throw InvalidCastException partway through the list.
/// </summary>
public class vectoPvPOpponentInfos : System.Collections.ArrayList {

	public vectoPvPOpponentInfos()
	{
	}

	public static void Write(Packet os, vectoPvPOpponentInfos v)
	{
		os.WriteInt(v.Count);
		foreach ( SPvPOpponentInfo i in v) {
			SPvPOpponentInfo.Write(os,i);
		}
	}

	public static void Read(Packet ins, out vectoPvPOpponentInfos v)
	{
		v = new vectoPvPOpponentInfos();
		for(int c=ins.ReadInt(),i=0; i<c; ++i) {
			SPvPOpponentInfo temp;
			SPvPOpponentInfo.Read(ins,out temp);
			v.Add(temp);
		}
	}
}

/// <summary>
/// Wraps an int boss kind. eBossType_Min (0) and eBossType_Max (4) bracket the three named kinds 1
/// to 3, and the default constructor starts at Min.
/// </summary>
public class EBossType {
	private int _value;

	public const int eBossType_Min = 0;
	public const int eBossType_World = 1;
	public const int eBossType_Elite = 2;
	public const int eBossType_Guild = 3;
	public const int eBossType_Max = 4;

	public EBossType()
	{
		_value = 0;
	}

	public EBossType( int v )
	{
		_value = v;
	}

	public static void Write(Packet ins, EBossType v)
	{
		ins.WriteInt(v._value);
	}

	public static void Read(Packet os, out EBossType v)
	{
		v = new EBossType();
		v._value = os.ReadInt();
	}

	public int Get()
	{
		return _value;
	}

	public void Set(int v)
	{
		_value = v;
	}

	public string GetString()
	{
		return _value.ToString();
	}
}

/// <summary>
/// Boss configuration with mixed field widths: HP is a long, the four convert values are floats,
/// and the rest are ints and bools. The constructor zeroes only some numeric fields; type, the
/// lists, the drop tables and the reward map stay null until Read or the caller sets them.
/// </summary>
public class SBossData {
	public int bossID;
	public string bossName = string.Empty;
	public long HP;
	public float moneyConvert;
	public float popuConvert;
	public float extraConvert;
	public float baseConvert;
	public int minLevel;
	public int maxLevel;
	public int beginTime;
	public int endTime;
	public int lastTime;
	public EBossType type;
	public vectorInt dropIDVec;
	public int chance;
	public bool isValid;
	public int levelLimit;
	public vectorInt dropSplitIDVec;
	public int dropSplitChance;
	public VecItemInfoSimpleVec normalDrop;
	public VecItemInfoSimpleVec goldDrop;
	public int pveActivityPoint;
	public int pveActivityNumber;
	public mapIntInt GuildMemberAttackRewardMap;
	public int attackCount;

	public SBossData()
	{
		bossID = 0;
		HP = 0;
		moneyConvert = 0;
		popuConvert = 0;
		extraConvert = 0;
		baseConvert = 0;
		minLevel = 0;
		maxLevel = 0;
		beginTime = 0;
		endTime = 0;
		lastTime = 0;
		attackCount = 0;
	}

	public static void Write(Packet os, SBossData v)
	{
		os.WriteInt(v.bossID);
		os.WriteString(v.bossName);
		// HP is written as a long, so its 64-bit width has to match ReadLong on the reading side
		// for the floats that follow to line up.
		os.WriteLong(v.HP);
		os.WriteFloat(v.moneyConvert);
		os.WriteFloat(v.popuConvert);
		os.WriteFloat(v.extraConvert);
		os.WriteFloat(v.baseConvert);
		os.WriteInt(v.minLevel);
		os.WriteInt(v.maxLevel);
		os.WriteInt(v.beginTime);
		os.WriteInt(v.endTime);
		os.WriteInt(v.lastTime);
		// The boss type goes out as one int through EBossType.Write, between lastTime and the drop
		// list.
		EBossType.Write(os,v.type);
		vectorInt.Write(os, v.dropIDVec);
		os.WriteInt(v.chance);
		os.WriteBool(v.isValid);
		os.WriteInt(v.levelLimit);
		vectorInt.Write(os, v.dropSplitIDVec);
		os.WriteInt(v.dropSplitChance);
		// normalDrop and goldDrop use the same encoding, so only their order separates them.
		VecItemInfoSimpleVec.Write(os, v.normalDrop);
		VecItemInfoSimpleVec.Write(os, v.goldDrop);
		os.WriteInt(v.pveActivityPoint);
		os.WriteInt(v.pveActivityNumber);
		mapIntInt.Write(os, v.GuildMemberAttackRewardMap);
		os.WriteInt(v.attackCount);
	}

	public static void Read(Packet ins, out SBossData v)
	{
		v = new SBossData();
		v.bossID = ins.ReadInt();
		v.bossName = ins.ReadString();
		v.HP = ins.ReadLong();
		v.moneyConvert = ins.ReadFloat();
		v.popuConvert = ins.ReadFloat();
		v.extraConvert = ins.ReadFloat();
		v.baseConvert = ins.ReadFloat();
		v.minLevel = ins.ReadInt();
		v.maxLevel = ins.ReadInt();
		v.beginTime = ins.ReadInt();
		v.endTime = ins.ReadInt();
		v.lastTime = ins.ReadInt();
		EBossType.Read(ins,out v.type);
		vectorInt.Read(ins, out v.dropIDVec);
		v.chance = ins.ReadInt();
		v.isValid = ins.ReadBool();
		v.levelLimit = ins.ReadInt();
		vectorInt.Read(ins, out v.dropSplitIDVec);
		v.dropSplitChance = ins.ReadInt();
		VecItemInfoSimpleVec.Read(ins, out v.normalDrop);
		VecItemInfoSimpleVec.Read(ins, out v.goldDrop);
		v.pveActivityPoint = ins.ReadInt();
		v.pveActivityNumber = ins.ReadInt();
		mapIntInt.Read(ins, out v.GuildMemberAttackRewardMap);
		v.attackCount = ins.ReadInt();
	}
}

/// <summary>
/// The named states are powers of two (1, 2, 4, 8), so they can be OR-combined into one int. For
/// example, Read together with Share gives 2 | 8 = 10. The default 0 matches no named state.
/// </summary>
public class EBattlefieldReportState {
	private int _value;

	public const int eBattlefieldReportState_DefRecieve = 1;
	public const int eBattlefieldReportState_Read = 2;
	public const int eBattlefieldReportState_Revenge = 4;
	public const int eBattlefieldReportState_Share = 8;

	public EBattlefieldReportState()
	{
		_value = 0;
	}

	public EBattlefieldReportState( int v )
	{
		_value = v;
	}

	public static void Write(Packet ins, EBattlefieldReportState v)
	{
		ins.WriteInt(v._value);
	}

	public static void Read(Packet os, out EBattlefieldReportState v)
	{
		v = new EBattlefieldReportState();
		v._value = os.ReadInt();
	}

	public int Get()
	{
		return _value;
	}

	public void Set(int v)
	{
		_value = v;
	}

	public string GetString()
	{
		return _value.ToString();
	}
}

/// <summary>
/// A battle report with attacker and defender halves. isMine is set to false in the constructor and
/// is still written and read like the other fields.
/// </summary>
public class SBattlefieldReport {
	public long id;
	public string attackAccount = string.Empty;
	public string attackNickname = string.Empty;
	public bool win;
	public long fighttime;
	public int attackPortrait;
	public vectorItemInfos attackCards;
	public string defAccount = string.Empty;
	public string defNickname = string.Empty;
	public int defPortrait;
	public vectorItemInfos defCards;
	public int attackrank;
	public int defrank;
	public int flag;
	public bool isMine;

	public SBattlefieldReport()
	{
		id = 0;
		attackPortrait = 0;
		defPortrait = 0;
		attackrank = 0;
		defrank = 0;
		flag = 0;
		isMine = false;
	}

	public static void Write(Packet os, SBattlefieldReport v)
	{
		os.WriteLong(v.id);
		// win and fighttime are written right after id, before attackAccount, even though they are
		// declared later. The wire order is fixed by Write and Read, not by the order of the
		// declarations.
		os.WriteBool(v.win);
		os.WriteLong(v.fighttime);
		os.WriteString(v.attackAccount);
		os.WriteString(v.attackNickname);
		os.WriteInt(v.attackPortrait);
		// The attacker's card list is written before the defender's strings, so the defender
		// fields can be read only after the whole list has been consumed.
		vectorItemInfos.Write(os, v.attackCards);
		os.WriteString(v.defAccount);
		os.WriteString(v.defNickname);
		os.WriteInt(v.defPortrait);
		vectorItemInfos.Write(os, v.defCards);
		os.WriteInt(v.attackrank);
		os.WriteInt(v.defrank);
		os.WriteInt(v.flag);
		os.WriteBool(v.isMine);
	}

	public static void Read(Packet ins, out SBattlefieldReport v)
	{
		v = new SBattlefieldReport();
		// Read follows Write's order exactly, reading id, win and fighttime first.
		v.id = ins.ReadLong();
		v.win = ins.ReadBool();
		v.fighttime = ins.ReadLong();
		v.attackAccount = ins.ReadString();
		v.attackNickname = ins.ReadString();
		v.attackPortrait = ins.ReadInt();
		vectorItemInfos.Read(ins, out v.attackCards);
		v.defAccount = ins.ReadString();
		v.defNickname = ins.ReadString();
		v.defPortrait = ins.ReadInt();
		vectorItemInfos.Read(ins, out v.defCards);
		v.attackrank = ins.ReadInt();
		v.defrank = ins.ReadInt();
		v.flag = ins.ReadInt();
		v.isMine = ins.ReadBool();
	}

}

/// <summary>
/// Wraps a report with a replay file name and an int-to-int change map. The embedded report keeps
/// its own field order, and the replay string comes after isMine.
/// </summary>
public class SBattlefieldReplyInfo {
	public SBattlefieldReport report;
	public string replayFile = string.Empty;
	public mapIntInt battleChangeMap;

	public SBattlefieldReplyInfo()
	{
	}

	public static void Write(Packet os, SBattlefieldReplyInfo v)
	{
		SBattlefieldReport.Write(os, v.report);
		os.WriteString(v.replayFile);
		mapIntInt.Write(os, v.battleChangeMap);
	}

	public static void Read(Packet ins, out SBattlefieldReplyInfo v)
	{
		v = new SBattlefieldReplyInfo();
		SBattlefieldReport.Read(ins, out v.report);
		v.replayFile = ins.ReadString();
		mapIntInt.Read(ins, out v.battleChangeMap);
	}
}

/// <summary>
/// List of SBattlefieldReport. Each report is decoded in full before the next, because the card
/// lists inside make entries vary in length.
/// </summary>
public class vectorBattlefieldReports : System.Collections.ArrayList {

	public vectorBattlefieldReports()
	{
	}

	public static void Write(Packet os, vectorBattlefieldReports v)
	{
		os.WriteInt(v.Count);
		foreach ( SBattlefieldReport i in v) {
			SBattlefieldReport.Write(os,i);
		}
	}

	public static void Read(Packet ins, out vectorBattlefieldReports v)
	{
		v = new vectorBattlefieldReports();
		// A negative or zero count reads no reports. Otherwise the loop reads exactly the stated
		// number of reports, one after another.
		for(int c=ins.ReadInt(),i=0; i<c; ++i) {
			SBattlefieldReport temp;
			SBattlefieldReport.Read(ins,out temp);
			v.Add(temp);
		}
	}
}
