/*
 * Defines the structures a Packet carries. Each has a static Write that emits its fields in a
 * fixed order and a static Read that builds a new object by consuming them in the same order.
 * Records write scalar fields directly and hand nested fields to the nested type's own Write and
 * Read. List types derived from ArrayList write an int count followed by each element, and
 * dictionary types write a count followed by key and value pairs. Code classes wrap one int and
 * travel as that int alone. The wire carries no field names or types, so a change of order on one
 * side must be made on the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// A type code with a float value. Write emits the int and then the float, and Read expects that
/// order.
/// </summary>
public class SStumbleValue {
	public int type;
	public float value;
	#region Function
	public SStumbleValue() {
	}	// end of SStumbleValue
	public static void Write(Packet os, SStumbleValue v) {
		os.WriteInt(v.type);
		os.WriteFloat(v.value);
	}	// end of Write
	/// <summary>
	/// Allocates a new SStumbleValue before reading, so the out value is set on every normal
	/// return.
	/// </summary>
	public static void Read(Packet ins, out SStumbleValue v) {
		v = new SStumbleValue();
		v.type = ins.ReadInt();
		v.value = ins.ReadFloat();
	}	// end of Read
	#endregion

}
/// <summary>
/// Elements are untyped in the ArrayList, but Write casts each one to SStumbleValue. Adding any
/// other type makes Write throw InvalidCastException, and a null element fails inside
/// SStumbleValue.Write when it reads the fields.
/// </summary>
public class StumbleValueVec : ArrayList {
	#region Function
	public StumbleValueVec() {
	}	// end of StumbleValueVec
	/// <summary>
	/// Writes the element count first so Read knows how many entries follow. An empty list writes
	/// just 0.
	/// </summary>
	public static void Write(Packet os, StumbleValueVec v) {
		os.WriteInt(v.Count);
		foreach (SStumbleValue di in v) {
			SStumbleValue.Write(os, (SStumbleValue)(di));
		}
	}	// end of Write
	public static void Read(Packet ins, out StumbleValueVec v) {
		v = new StumbleValueVec();
		// A count of zero or less skips the loop and returns an empty list.
		int l2 = ins.ReadInt();
		for (int i = 0; i < l2; ++i) {
			SStumbleValue cv5;
			SStumbleValue.Read(ins, out cv5);
			v.Add(cv5);
		}
	}	// end of Read
	#endregion

}
/// <summary>
/// Holds an ID, a list of card ids and a list of stumble values. The constructor leaves both lists
/// null.
/// </summary>
public class SStumbleData {
	public int ID;
	public vectorInt cardIdVec;
	public StumbleValueVec stumbleValueVec;
	#region Function
	public SStumbleData() {
	}	// end of SStumbleData
	/// <summary>
	/// Both list fields must be set before this call: StumbleValueVec.Write reads Count on its
	/// argument, so a null stumbleValueVec throws.
	/// </summary>
	public static void Write(Packet os, SStumbleData v) {
		os.WriteInt(v.ID);
		vectorInt.Write(os, (vectorInt)(v.cardIdVec));
		StumbleValueVec.Write(os, (StumbleValueVec)(v.stumbleValueVec));
	}	// end of Write
	/// <summary>
	/// Reads in the same order Write uses: ID, then the card id list, then the stumble value list.
	/// </summary>
	public static void Read(Packet ins, out SStumbleData v) {
		v = new SStumbleData();
		v.ID = ins.ReadInt();
		vectorInt.Read(ins, out v.cardIdVec);
		StumbleValueVec.Read(ins, out v.stumbleValueVec);
	}	// end of Read
	#endregion

}
/// <summary>
/// An int-keyed map. The key is written separately from the SStumbleData, whose own ID is also
/// sent, and Read does not compare the two.
/// </summary>
public class MapStumbleData : Dictionary<int, SStumbleData> {
	#region Function
	public MapStumbleData() {
	}	// end of MapStumbleData
	public static void Write(Packet os, MapStumbleData v) {
		os.WriteInt(v.Count);
		foreach (KeyValuePair<int, SStumbleData> di in v) {
			os.WriteInt(di.Key);
			SStumbleData.Write(os, (SStumbleData)(di.Value));
		}
	}	// end of Write
	/// <summary>
	/// Rebuilds the map with Add, so a packet that repeats a key throws ArgumentException instead
	/// of overwriting the earlier entry.
	/// </summary>
	public static void Read(Packet ins, out MapStumbleData v) {
		v = new MapStumbleData();
		int l2 = ins.ReadInt();
		for (int i = 0; i < l2; ++i) {
			int cv4 = ins.ReadInt();
			SStumbleData cv5;
			SStumbleData.Read(ins, out cv5);
			v.Add(cv4, cv5);
		}
	}	// end of Read
	#endregion

}
/// <summary>
/// Month card codes run from 0 to 5 in declaration order. The default constructor gives 0,
/// tempMonthCard.
/// </summary>
public class E_MonthCardType {
	public const int tempMonthCard = 0;
	public const int NormalSingleMonthCard = tempMonthCard + 1;
	public const int NormalForeverMonthCard = NormalSingleMonthCard + 1;
	public const int tempFunctionMonthCard = NormalForeverMonthCard + 1;
	public const int FunctionSingleMonthCard = tempFunctionMonthCard + 1;
	public const int FunctionForeverMonthCard = FunctionSingleMonthCard + 1;

	int _value;
	#region Function
	public E_MonthCardType() {
		_value = 0;
	}	// end of E_MonthCardType
	public E_MonthCardType(int v) {
		_value = v;
	}	// end of E_MonthCardType
	public static void Write(Packet ins, E_MonthCardType v) {
	    ins.WriteInt(v._value);
	}	// end of Write
	public static void Read(Packet os, out E_MonthCardType v) {
		v = new E_MonthCardType();
		v._value = os.ReadInt();
	}
	public int Get() {
		return _value;
	}
	public void Set(int v) {
		_value = v;
	}	// end of Set
	public string GetString() {
		return _value.ToString();
	}	// end of GetString
	#endregion

}
/// <summary>
/// An account record with 17 fields, sent in declaration order as 6 strings, 2 longs and 9 ints.
/// </summary>
public class SAccountInfoForServer {
	public string account = string.Empty;
	public string password = string.Empty;
	public string realName = string.Empty;
	public long ID;
	public int gender;
	public int type;
	public int usertype;
	public string createTime = string.Empty;
	public int status;
	public long statusChangeTime;
	public int totalOnlineTime;
	public int todayOnlineTime;
	public string lastLoginIP = string.Empty;
	public int lastLoginTime;
	public int collectLoginDays;
	public string currentIP = string.Empty;
	public int firstlogin;
	#region Function
	/// <summary>
	/// The field initializers first set the strings to empty. This constructor then replaces
	/// account, password and realName with fixed literal text, leaving createTime, lastLoginIP and
	/// currentIP empty. Read overwrites every field anyway.
	/// </summary>
	public SAccountInfoForServer() {
		account = "account";
		password = "123456";
		realName = "realName";
		ID = 0;
		gender = 0;
		type = 0;
		usertype = 0;
		status = 0;
		lastLoginTime = 0 ;
		collectLoginDays = 0;
	}		// end of SAccountInfoForServer
	/// <summary>
	/// ID and statusChangeTime go out as longs while lastLoginTime is an int. The reader must use
	/// ReadLong and ReadInt at exactly these positions, or every later field shifts.
	/// </summary>
	public static void Write(Packet os, SAccountInfoForServer v) {
		os.WriteString(v.account);
		os.WriteString(v.password);
		os.WriteString(v.realName);
		os.WriteLong(v.ID);
		os.WriteInt(v.gender);
		os.WriteInt(v.type);
		os.WriteInt(v.usertype);
		os.WriteString(v.createTime);
		os.WriteInt(v.status);
		os.WriteLong(v.statusChangeTime);
		os.WriteInt(v.totalOnlineTime);
		os.WriteInt(v.todayOnlineTime);
		os.WriteString(v.lastLoginIP);
		os.WriteInt(v.lastLoginTime);
		os.WriteInt(v.collectLoginDays);
		os.WriteString(v.currentIP);
		os.WriteInt(v.firstlogin);
	}	// end of Write
	public static void Read(Packet ins, out SAccountInfoForServer v) {
		v = new SAccountInfoForServer();
		v.account = ins.ReadString();
		v.password = ins.ReadString();
		v.realName = ins.ReadString();
		v.ID = ins.ReadLong();
		v.gender = ins.ReadInt();
		v.type = ins.ReadInt();
		v.usertype = ins.ReadInt();
		v.createTime = ins.ReadString();
		v.status = ins.ReadInt();
		v.statusChangeTime = ins.ReadLong();
		v.totalOnlineTime = ins.ReadInt();
		v.todayOnlineTime = ins.ReadInt();
		v.lastLoginIP = ins.ReadString();
		v.lastLoginTime = ins.ReadInt();
		v.collectLoginDays = ins.ReadInt();
		v.currentIP = ins.ReadString();
		v.firstlogin = ins.ReadInt();
	}	// end of Read
	#endregion

}
/// <summary>
/// A five-field account record. Its layout is not a prefix of SAccountInfoForServer, which puts
/// password and realName between account and ID, so neither can be read as the other.
/// </summary>
public class SAccountInfo {
	public string account = string.Empty;
	public long ID;
	public int type;
	public int usertype;
	public int firstlogin;
	#region Function
	public SAccountInfo() {
		account = "account";
		ID = 0;
		type = 0;
		usertype = 0;
		firstlogin = 0;
	}		// end of SAccountInfo
	public static void Write(Packet os, SAccountInfo v) {
		os.WriteString(v.account);
		os.WriteLong(v.ID);
		os.WriteInt(v.type);
		os.WriteInt(v.usertype);
		os.WriteInt(v.firstlogin);
	}	// end of Write
	public static void Read(Packet ins, out SAccountInfo v) {
		v = new SAccountInfo();
		v.account = ins.ReadString();
		v.ID = ins.ReadLong();
		v.type = ins.ReadInt();
		v.usertype = ins.ReadInt();
		v.firstlogin = ins.ReadInt();
	}	// end of Read
	#endregion

}
/// <summary>
/// The flag codes are 1 and 2. Unlike the other code classes here, GetString returns text from
/// enumstrings instead of digits.
/// </summary>
public class EAccountFirstFlagType {
	public const int eAccountFirstFlagType_Cardbag = 1;

	public const int eAccountFirstFlagType_Cardbag_Coin = 2;

	int _value;
	#region Function
	public EAccountFirstFlagType() {
		_value = 0;
	}	// end of EAccountFirstFlagType
	public EAccountFirstFlagType(int v) {
		_value = v;
	}	// end of EAccountFirstFlagType
	public static readonly string[] enumstrings = new string[] { "eAccountFirstFlagType_Cardbag", "eAccountFirstFlagType_Cardbag_Coin", };
	public static void Write(Packet ins, EAccountFirstFlagType v) {
	    ins.WriteInt(v._value);
	}	// end of Write
	public static void Read(Packet os, out EAccountFirstFlagType v) {
		v = new EAccountFirstFlagType();
		v._value = os.ReadInt();
	}	// end of Read
	public int Get() {
		return _value;
	}	// end of Get
	public void Set(int v) {
		_value = v;
	}	// end of Set
	/// <summary>
	/// Uses _value as an index into enumstrings after a bounds check. Values outside 0 to
	/// enumstrings.Length - 1, negatives included, return "Unknown Error" rather than throwing
	/// IndexOutOfRangeException.
	/// </summary>
	public string GetString() {
		if (_value >= 0 && _value < enumstrings.Length) {
			return enumstrings[_value];
		}
		return "Unknown Error";
	}	// end of GetString
	#endregion

}
/// <summary>
/// Four per-element integers, all 0 on construction. The wire order is fire, water, wind, earth,
/// which does not follow the EElementType numbering where water is 1 and fire is 2.
/// </summary>
public class SElementPowerInfo {
	public int elementFire;
	public int elementWater;
	public int elementWind;
	public int elementEarth;
	#region Function
	public SElementPowerInfo() {
		elementFire = 0;
		elementWater = 0;
		elementWind = 0;
		elementEarth = 0;
	}	// end of SElementPowerInfo
	public static void Write(Packet os, SElementPowerInfo v) {
		os.WriteInt(v.elementFire);
		os.WriteInt(v.elementWater);
		os.WriteInt(v.elementWind);
		os.WriteInt(v.elementEarth);
	}	// end of Write
	public static void Read(Packet ins, out SElementPowerInfo v) {
		v = new SElementPowerInfo();
		v.elementFire = ins.ReadInt();
		v.elementWater = ins.ReadInt();
		v.elementWind = ins.ReadInt();
		v.elementEarth = ins.ReadInt();
	}	// end of Read
	#endregion

}
/// <summary>
/// Invalid is 0, the four elements are 1 to 4, and Max is 5, one past Earth.
/// </summary>
public class EElementType {
	public const int eElementType_Invalid = 0;

	public const int eElementType_Water = eElementType_Invalid + 1;

	public const int eElementType_Fire = eElementType_Water + 1;

	public const int eElementType_Wind = eElementType_Fire + 1;

	public const int eElementType_Earth = eElementType_Wind + 1;

	public const int eElementType_Max = eElementType_Earth + 1;

	int _value;
	#region Function
	public EElementType() {
		_value = 0;
	}	// end of EElementType
	public EElementType(int v) {
		_value = v;
	}	// end of EElementType
	public static void Write(Packet ins, EElementType v) {
	    ins.WriteInt(v._value);
	}	// end of Write
	public static void Read(Packet os, out EElementType v) {
		v = new EElementType();
		v._value = os.ReadInt();
	}
	public int Get() {
		return _value;
	}
	public void Set(int v) {
		_value = v;
	}	// end of Set
	public string GetString() {
		return _value.ToString();
	}	// end of GetString
	#endregion

}
/// <summary>
/// Key codes run from None 0 to End 21, with pveActivity at 20 as the last before End.
/// </summary>
public class EKeyType {
	public const int eKeyType_None = 0;

	public const int eKeyType_SendHope = eKeyType_None + 1;

	public const int eKeyType_DrawFreeCard = eKeyType_SendHope + 1;

	public const int eKeyType_PvpBuyNum = eKeyType_DrawFreeCard + 1;

	public const int eKeyType_BossBuyNum = eKeyType_PvpBuyNum + 1;

	public const int eKeyType_CoinBuyNum = eKeyType_BossBuyNum + 1;

	public const int eKeyType_HopeBuyNum = eKeyType_CoinBuyNum + 1;

	public const int eKeyType_IslandResetNum = eKeyType_HopeBuyNum + 1;

	public const int eKeyType_GoldFirstDrawMustCard = eKeyType_IslandResetNum + 1;

	public const int eKeyType_GoldDrawCardCount = eKeyType_GoldFirstDrawMustCard + 1;

	public const int eKeyType_GoldDrawCardNoFailCount = eKeyType_GoldDrawCardCount + 1;

	public const int eKeyType_CoinDrawCardNoFailCount = eKeyType_GoldDrawCardNoFailCount + 1;

	public const int eKeyType_GoldDrawCardMarkCountMax = eKeyType_CoinDrawCardNoFailCount + 1;

	public const int eKeyType_CoinDrawCardMarkCountMax = eKeyType_GoldDrawCardMarkCountMax + 1;

	public const int eKeyType_MissionRereshNum = eKeyType_CoinDrawCardMarkCountMax + 1;

	public const int eKeyType_VipRewardSweetNum = eKeyType_MissionRereshNum + 1;

	public const int eKeyType_TodayCompletedMission = eKeyType_VipRewardSweetNum + 1;

	public const int eKeyType_send100Hope = eKeyType_TodayCompletedMission + 1;

	public const int eKeyType_golddrawForActivity = eKeyType_send100Hope + 1;

	public const int eKeyType_recoverAttackCoin = eKeyType_golddrawForActivity + 1;

	public const int eKeyType_pveActivity = eKeyType_recoverAttackCoin + 1;

	public const int eKeyType_End = eKeyType_pveActivity + 1;

	int _value;
	#region Function
	public EKeyType() {
		_value = 0;
	}	// end of EKeyType
	public EKeyType(int v) {
		_value = v;
	}	// end of EKeyType
	public static void Write(Packet ins, EKeyType v) {
	    ins.WriteInt(v._value);
	}	// end of Write
	public static void Read(Packet os, out EKeyType v) {
		v = new EKeyType();
		v._value = os.ReadInt();
	}
	public int Get() {
		return _value;
	}
	public void Set(int v) {
		_value = v;
	}	// end of Set
	public string GetString() {
		return _value.ToString();
	}	// end of GetString
	#endregion

}
/// <summary>
/// Gold cost codes start at 0 with BuyHope and end at 8 with ReviveIslandCard. There is no None
/// entry, so a default instance means BuyHope.
/// </summary>
public class EGoldCostType {
	public const int eGoldCostType_BuyHope = 0;

	public const int eGoldCostType_ResetMap = eGoldCostType_BuyHope + 1;

	public const int eGoldCostType_BuyPvp = eGoldCostType_ResetMap + 1;

	public const int eGoldCostType_BuyBoss = eGoldCostType_BuyPvp + 1;

	public const int eGoldCostType_ResetIsland = eGoldCostType_BuyBoss + 1;

	public const int eGoldCostType_ResetGuildBossAttack = eGoldCostType_ResetIsland + 1;

	public const int eGoldCostType_GuildExpeditionRobot = eGoldCostType_ResetGuildBossAttack + 1;

	public const int eGoldCostType_GuildBuyPveCount = eGoldCostType_GuildExpeditionRobot + 1;

	public const int eGoldCostType_ReviveIslandCard = eGoldCostType_GuildBuyPveCount + 1;

	int _value;
	#region Function
	public EGoldCostType() {
		_value = 0;
	}	// end of EGoldCostType
	public EGoldCostType(int v) {
		_value = v;
	}	// end of EGoldCostType
	public static void Write(Packet ins, EGoldCostType v) {
	    ins.WriteInt(v._value);
	}	// end of Write
	public static void Read(Packet os, out EGoldCostType v) {
		v = new EGoldCostType();
		v._value = os.ReadInt();
	}
	public int Get() {
		return _value;
	}
	public void Set(int v) {
		_value = v;
	}	// end of Set
	public string GetString() {
		return _value.ToString();
	}	// end of GetString
	#endregion

}
/// <summary>
/// An item id with a count. A new instance starts at id 0 with Count 1, but Read replaces both with
/// the packet values.
/// </summary>
public class itemInfoSimple {
	public int itemID;
	public int Count;
	#region Function
	public itemInfoSimple() {
		itemID = 0;
		Count = 1;
	}	// end of itemInfoSimple
	public static void Write(Packet os, itemInfoSimple v) {
		os.WriteInt(v.itemID);
		os.WriteInt(v.Count);
	}	// end of Write
	public static void Read(Packet ins, out itemInfoSimple v) {
		v = new itemInfoSimple();
		v.itemID = ins.ReadInt();
		v.Count = ins.ReadInt();
	}	// end of Read
	#endregion

}
public class VecItemInfoSimple : ArrayList {
	#region Function
	public VecItemInfoSimple() {
	}	// end of VecItemInfoSimple
	/// <summary>
	/// Writes the count, then itemID and Count for each entry. Every element must be an
	/// itemInfoSimple, or the foreach cast throws.
	/// </summary>
	public static void Write(Packet os, VecItemInfoSimple v) {
		os.WriteInt(v.Count);
		foreach (itemInfoSimple di in v) {
			itemInfoSimple.Write(os, (itemInfoSimple)(di));
		}
	}	// end of Write
	public static void Read(Packet ins, out VecItemInfoSimple v) {
		v = new VecItemInfoSimple();
		int l2 = ins.ReadInt();
		for (int i = 0; i < l2; ++i) {
			itemInfoSimple cv5;
			itemInfoSimple.Read(ins, out cv5);
			v.Add(cv5);
		}
	}	// end of Read
	#endregion

}
/// <summary>
/// A list of item lists in which each inner list carries its own count. Two inner lists holding one
/// item and no items encode as the ints 2, 1, itemID, Count, 0.
/// </summary>
public class VecItemInfoSimpleVec : ArrayList {
	#region Function
	public VecItemInfoSimpleVec() {
	}	// end of VecItemInfoSimpleVec
	public static void Write(Packet os, VecItemInfoSimpleVec v) {
		os.WriteInt(v.Count);
		foreach (VecItemInfoSimple di in v) {
			VecItemInfoSimple.Write(os, (VecItemInfoSimple)(di));
		}
	}	// end of Write
	public static void Read(Packet ins, out VecItemInfoSimpleVec v) {
		v = new VecItemInfoSimpleVec();
		// Each outer entry is read with VecItemInfoSimple.Read, which consumes its own count
		// before its items.
		int l2 = ins.ReadInt();
		for (int i = 0; i < l2; ++i) {
			VecItemInfoSimple cv5;
			VecItemInfoSimple.Read(ins, out cv5);
			v.Add(cv5);
		}
	}	// end of Read
	#endregion

}
/// <summary>
/// Maps an int id to an item list. Each entry is written as the key followed by the list's count
/// and items.
/// </summary>
public class MapIDVecItemSimple : Dictionary<int, VecItemInfoSimple> {
	#region Function
	public MapIDVecItemSimple() {
	}	// end of MapIDVecItemSimple
	public static void Write(Packet os, MapIDVecItemSimple v) {
		os.WriteInt(v.Count);
		foreach (KeyValuePair<int, VecItemInfoSimple> di in v) {
			os.WriteInt(di.Key);
			VecItemInfoSimple.Write(os, (VecItemInfoSimple)(di.Value));
		}
	}	// end of Write
	/// <summary>
	/// Add throws ArgumentException when a key repeats in the packet.
	/// </summary>
	public static void Read(Packet ins, out MapIDVecItemSimple v) {
		v = new MapIDVecItemSimple();
		int l2 = ins.ReadInt();
		for (int i = 0; i < l2; ++i) {
			int cv4 = ins.ReadInt();
			VecItemInfoSimple cv5;
			VecItemInfoSimple.Read(ins, out cv5);
			v.Add(cv4, cv5);
		}
	}	// end of Read
	#endregion

}
/// <summary>
/// Wraps one vectorInt. The field stays null until Read fills it or a caller assigns it, and Write
/// passes it to vectorInt.Write as it stands.
/// </summary>
public class SCompletedMissionInfo {
	public vectorInt CompletedMissionVec;
	#region Function
	public SCompletedMissionInfo() {
	}	// end of SCompletedMissionInfo
	public static void Write(Packet os, SCompletedMissionInfo v) {
		vectorInt.Write(os, (vectorInt)(v.CompletedMissionVec));
	}	// end of Write
	public static void Read(Packet ins, out SCompletedMissionInfo v) {
		v = new SCompletedMissionInfo();
		vectorInt.Read(ins, out v.CompletedMissionVec);
	}	// end of Read
	#endregion

}
