/*
 * Mine-hole records and their Packet readers and writers, using the same positional scheme: each
 * Write emits fields in a fixed order, and the paired Read allocates a new instance and reads them
 * back in that order. Two int-backed wrappers carry operation and status codes, and
 * mineOperateType_SUB exposes the operation codes under upper-case names. MineHoleSimpleInfo is a
 * long record that nests wrappers, card blocks, int maps and a string list, and
 * vectorMineHoleSimpleInfo sends lists of it.
 */
using System.Collections;
using System;

/// <summary>
/// Holds one int code. The default constructor yields 0, the same as mineUpdate, so a freshly built
/// value reads as an update. Read and Set accept any int, including ones outside 0 to 2.
/// </summary>
public class mineOperateType
{
	public const int mineUpdate = 0;
	public const int mineAdd = 1;
	public const int mineDelete = 2;
	private int _value;
	public  mineOperateType(){
		_value = 0;
	}
	public  mineOperateType(int v){
        _value = v;
    }
    public static void Write(Packet ins, mineOperateType v) 
    {
        ins.WriteInt(v._value);
    }
    public static void Read(Packet os, out mineOperateType v) 
    {
        v = new mineOperateType();
        v._value = os.ReadInt();
    }
	public int Get() { return _value; }
	public void Set(int v) { _value = v; }
	public string GetString() { return _value.ToString();}
}

public class mineOperateType_SUB : mineOperateType
{
	/// <summary>
	/// These constants copy the base ones at compile time, so MINEOPERATETYPE_MINEDEL equals
	/// mineDelete, which is 2. The subclass adds no state and relies on the inherited Write and
	/// Read.
	/// </summary>
	public const int MINEOPERATETYPE_MINEUPDATE = mineUpdate, MINEOPERATETYPE_MINEADD = mineAdd, MINEOPERATETYPE_MINEDEL = mineDelete;
}

/// <summary>
/// Same wrapper pattern as mineOperateType. The default value 0 coincides with eMineExploreStatus.
/// </summary>
public class E_MineStatus
{
	public const int eMineExploreStatus = 0;
	public const int eMineOccupiedStatus = 1;
	private int _value;
	public  E_MineStatus(){
		_value = 0;
	}
	public  E_MineStatus(int v){
        _value = v;
    }
    public static void Write(Packet ins, E_MineStatus v) 
    {
        ins.WriteInt(v._value);
    }
    public static void Read(Packet os, out E_MineStatus v) 
    {
        v = new E_MineStatus();
        v._value = os.ReadInt();
    }
	public int Get() { return _value; }
	public void Set(int v) { _value = v; }
	public string GetString() { return _value.ToString();}
}

/// <summary>
/// The layout is the account string, then mineID as a long, then beAttackTime as an int.
/// </summary>
public class mineBeAttack {
	public mineBeAttack(){
		mineID = 0;
		beAttackTime = 0;
	}

	public static void Write(Packet os, mineBeAttack v) {
		os.WriteString(v.account);
		os.WriteLong(v.mineID);
		os.WriteInt(v.beAttackTime);
	}

	public static void Read(Packet ins, out mineBeAttack v) {
		v = new mineBeAttack();
		v.account = ins.ReadString();
		v.mineID = ins.ReadLong();
		v.beAttackTime = ins.ReadInt();
	}
	public string account = string.Empty;
	public long mineID;
	public int beAttackTime;
};

/// <summary>
/// Three ints are followed by MineResourceMap, written through mapInt64Int's Write. The map has no
/// initializer and stays null until it is assigned or read.
/// </summary>
public class PlayerManageMineHoleInfo {
	public PlayerManageMineHoleInfo(){
		firstexploreTime = 0;
		exploreNums = 0;
		attackMoney = 0;
	}

	public static void Write(Packet os, PlayerManageMineHoleInfo v) {
					os.WriteInt(v.firstexploreTime);
					os.WriteInt(v.exploreNums);
					os.WriteInt(v.attackMoney);
					mapInt64Int.Write(os, v.MineResourceMap);
	}

	public static void Read(Packet ins, out PlayerManageMineHoleInfo v) {
		v = new PlayerManageMineHoleInfo();
		v.firstexploreTime = ins.ReadInt();
		v.exploreNums = ins.ReadInt();
		v.attackMoney = ins.ReadInt();
		mapInt64Int.Read(ins, out v.MineResourceMap);
	}
	public int firstexploreTime;		
	public int exploreNums;
	public int attackMoney;
	public mapInt64Int MineResourceMap;
};

/// <summary>
/// The constructor gives mineOwnerLevel 15, portrait and assistantPortrait 1001000, and reserve and
/// isMineValild 1, and leaves the other set ints at 0. These defaults survive only in locally built
/// instances, because Read overwrites every one of the 35 fields from the stream. The wrapper,
/// card, map and list fields start null.
/// </summary>
public class MineHoleSimpleInfo
{
	public MineHoleSimpleInfo(){
		mineID = 0;
		mineNumber = 0;
		mineOwnerLevel = 15;
		portrait = 1001000;
		minebirthTime = 0;
		mineLeftTime = 0;
		reserve = 1;
		assistantLevel = 0;
		assistantPortrait = 1001000;
		mineProduceSpeed = 0;
		minecardLevelSum = 0;
		isMineValild = 1;
		exploreProtectTime = 0;
		latestOwnerBeginTime = 0;
		reserve2 = 0;
	}

	public static void Write(Packet os, MineHoleSimpleInfo v) {
		os.WriteLong(v.mineID);
		os.WriteInt(v.mineNumber);
		EMineHoleLevel.Write(os ,v.mineLevel);
		EMineHoleType.Write(os ,v.mineType);
		EMineHoleProduceType.Write(os ,v.mineProduceType);
		os.WriteString(v.mineOwner);
		os.WriteString(v.mineOwnerNick);
		os.WriteInt(v.mineOwnerLevel);
		os.WriteInt(v.portrait);
		os.WriteString(v.mineOwnerInGuild);
		os.WriteInt(v.minebirthTime);
		os.WriteInt(v.mineLeftTime);
		os.WriteInt(v.mineBeginCalcTime);
		os.WriteInt(v.reserve);
		SDefCardArrayInfo.Write(os, v.cardinfo);
		os.WriteString(v.assistant);
		os.WriteString(v.assistantNick);
		os.WriteInt(v.assistantLevel);
		os.WriteInt(v.assistantPortrait);
		SDefCardArrayInfo.Write(os, v.assistantCardInfo);
		os.WriteInt(v.mineProduceSpeed);
		os.WriteInt(v.minecardLevelSum);
		os.WriteInt(v.isMineValild);
		// Five int maps follow in a fixed order. Swapping two of them, such as CollectResouces and
		// CollectResoucesAssistant, in only one method would still parse but put each map's data
		// into the other field.
		mapIntInt.Write(os ,v.CollectResouces);
		mapIntInt.Write(os ,v.CollectResoucesAssistant);
		mapIntInt.Write(os ,v.currentCanGetResources);
		mapIntInt.Write(os ,v.currentCanGetResourcesAssistant);
		mapIntInt.Write(os ,v.buflist);
		os.WriteInt(v.exploreProtectTime);
		vectorString.Write(os ,v.allOwnerList);
		os.WriteInt(v.latestOwnerBeginTime);
		os.WriteInt(v.reserve2);
		mapIntInt.Write(os ,v.reserve3);
		os.WriteInt(v.reserve4);
		os.WriteString(v.reserveString);
		// mineholeProgress comes last. E_MineStatus.Write reads the wrapper's field, so
		// mineholeProgress must be set before writing.
		E_MineStatus.Write(os ,v.mineholeProgress);
	}

	/// <summary>
	/// Reads fields in exactly Write's order. The constructor defaults are applied first and then
	/// replaced field by field.
	/// </summary>
	public static void Read(Packet ins, out MineHoleSimpleInfo v) {
		v = new MineHoleSimpleInfo();
		v.mineID = ins.ReadLong();
		v.mineNumber = ins.ReadInt();
		EMineHoleLevel.Read(ins, out v.mineLevel);
		EMineHoleType.Read(ins, out v.mineType);
		EMineHoleProduceType.Read(ins, out v.mineProduceType);
		v.mineOwner = ins.ReadString();
		v.mineOwnerNick = ins.ReadString();
		v.mineOwnerLevel = ins.ReadInt();
		v.portrait = ins.ReadInt();
		v.mineOwnerInGuild = ins.ReadString();
		v.minebirthTime = ins.ReadInt();
		v.mineLeftTime = ins.ReadInt();
		v.mineBeginCalcTime = ins.ReadInt();
		v.reserve = ins.ReadInt();
		SDefCardArrayInfo.Read(ins, out v.cardinfo);
		v.assistant = ins.ReadString();
		v.assistantNick = ins.ReadString();
		v.assistantLevel = ins.ReadInt();
		v.assistantPortrait = ins.ReadInt();
		SDefCardArrayInfo.Read(ins, out v.assistantCardInfo);
		v.mineProduceSpeed = ins.ReadInt();
		v.minecardLevelSum = ins.ReadInt();
		v.isMineValild = ins.ReadInt();
		mapIntInt.Read(ins, out v.CollectResouces);
		mapIntInt.Read(ins, out v.CollectResoucesAssistant);
		mapIntInt.Read(ins, out v.currentCanGetResources);
		mapIntInt.Read(ins, out v.currentCanGetResourcesAssistant);
		mapIntInt.Read(ins, out v.buflist);
		v.exploreProtectTime = ins.ReadInt();
		vectorString.Read(ins, out v.allOwnerList);
		v.latestOwnerBeginTime = ins.ReadInt();
		v.reserve2 = ins.ReadInt();
		mapIntInt.Read(ins, out v.reserve3);
		v.reserve4 = ins.ReadInt();
		v.reserveString = ins.ReadString();
		E_MineStatus.Read(ins, out v.mineholeProgress);
	}
	public long mineID;
	public int mineNumber;
	public EMineHoleLevel mineLevel;
	public EMineHoleType mineType;
	public EMineHoleProduceType mineProduceType;
	public string mineOwner = string.Empty;
	public string mineOwnerNick = string.Empty;
	public int mineOwnerLevel;
	public int portrait;
	public string mineOwnerInGuild = string.Empty;
	public int minebirthTime;
	public int mineLeftTime;
	public int mineBeginCalcTime;
	public int reserve;
	public SDefCardArrayInfo cardinfo;
	public string assistant = string.Empty;
	public string assistantNick = string.Empty;
	public int assistantLevel;
	public int assistantPortrait;
	public SDefCardArrayInfo assistantCardInfo;
	public int mineProduceSpeed;
	public int minecardLevelSum;
	public int isMineValild;
	public mapIntInt CollectResouces;
	public mapIntInt CollectResoucesAssistant;
	public mapIntInt currentCanGetResources;
	public mapIntInt currentCanGetResourcesAssistant;
	public mapIntInt buflist;
	public int exploreProtectTime;
	public vectorString allOwnerList;
	public int latestOwnerBeginTime;
	public int reserve2;
	public mapIntInt reserve3;
	public int reserve4;
	public string reserveString = string.Empty;
	public E_MineStatus mineholeProgress;
}

/// <summary>
/// Four ints travel here, in the order small, medium, big, then CreatedMineNumberInServer.
/// </summary>
public class MineHoleServerManage{
	public MineHoleServerManage(){
		TotalGeneratedSmallNum = 0;
		TotalGeneratedMediumNum = 0;
		TotalGeneratedBigNum = 0;
		CreatedMineNumberInServer = 0;
	}

	public static void Write(Packet os, MineHoleServerManage v) {
		os.WriteInt(v.TotalGeneratedSmallNum);
		os.WriteInt(v.TotalGeneratedMediumNum);
		os.WriteInt(v.TotalGeneratedBigNum);
		os.WriteInt(v.CreatedMineNumberInServer);
	}

	public static void Read(Packet ins, out MineHoleServerManage v) {
		v = new MineHoleServerManage();
		v.TotalGeneratedSmallNum = ins.ReadInt();
		v.TotalGeneratedMediumNum = ins.ReadInt();
		v.TotalGeneratedBigNum = ins.ReadInt();
		v.CreatedMineNumberInServer = ins.ReadInt();
	}
	public int TotalGeneratedSmallNum;
	public int TotalGeneratedMediumNum;
	public int TotalGeneratedBigNum;
	public int CreatedMineNumberInServer;
};

/// <summary>
/// Count-prefixed like the other vectors: an int count, then each MineHoleSimpleInfo in full. Write
/// needs a non-null list, and a count of zero or less reads back as an empty list.
/// </summary>
public class vectorMineHoleSimpleInfo : ArrayList {
    public vectorMineHoleSimpleInfo() {}
    public static void Write(Packet os, vectorMineHoleSimpleInfo v) {
        os.WriteInt(v.Count);
        foreach (MineHoleSimpleInfo a in v) { MineHoleSimpleInfo.Write(os, a); }
    }

    public static void Read(Packet ins, out vectorMineHoleSimpleInfo v) {
        v = new vectorMineHoleSimpleInfo();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { MineHoleSimpleInfo a; MineHoleSimpleInfo.Read(ins, out a); v.Add(a); }
    }
};
