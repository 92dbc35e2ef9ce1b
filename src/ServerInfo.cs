/*
 * Serialises game records such as boss state, rewards, leaderboard rows, recharges, events,
 * achievements and mission tracking, plus the lists and maps that hold them. Each type has a
 * static Write that appends its fields to a Packet and a static Read that builds a fresh instance
 * from one. No field carries a tag or length: a record is its fields in a fixed order, and each
 * collection is an int count followed by that many entries, with the key first in dictionaries.
 * Composite records call the Write and Read of their nested types. A change to any field order
 * must therefore be made in both methods of that type, and it alters every container that embeds
 * it. ECurrencyItemID, EMissionState and EMissionTrackType wrap a single int and go on the wire as
 * that int.
 */
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Maps a long key to an SBattlefieldReport. On the wire this is the entry count, then for each
/// entry the long key followed by whatever SBattlefieldReport.Write emits for the value.
/// </summary>
public class mapBattlefieldReports : Dictionary<long, SBattlefieldReport>
{
    public mapBattlefieldReports() {}

    static public void Write(Packet os, mapBattlefieldReports v)
	{
		// The count goes first so Read knows how many key/value pairs to consume. Pairs follow in
		// the dictionary's enumeration order, which Read does not rely on because it rebuilds by
		// key.
		os.WriteInt(v.Count);
		foreach (var item in v)
		{
            os.WriteLong(item.Key);
			SBattlefieldReport.Write(os, item.Value);
		}
	}

	static public void Read(Packet ins, out mapBattlefieldReports v)
	{
		v = new mapBattlefieldReports();
		int count = ins.ReadInt();
		// A zero or negative count skips the loop and yields an empty map. Dictionary.Add throws
		// ArgumentException if the stream repeats a key, which aborts the read partway through.
		for (int i = 0; i < count; i++)
		{
			long key;
            key = ins.ReadLong();
			SBattlefieldReport value;
			SBattlefieldReport.Read(ins, out value);
            v.Add(key, value);
		}
	}
}



/// <summary>
/// Example for {"hp": 5, "mp": 0}: Write emits int 2, then "hp", 5, "mp", 0, with pair order
/// following enumeration. Read consumes the same sequence and restores both pairs.
/// </summary>
public class MapStringInt : Dictionary<string, int>
{
    public MapStringInt() { }

    static public void Write(Packet os, MapStringInt v)
    {
        // v.Count is read at once, so a null map throws NullReferenceException here. Owners such
        // as SBossInfo must therefore assign their MapStringInt before they are written.
        os.WriteInt(v.Count);
        foreach (var item in v)
        {
            os.WriteString(item.Key);
            os.WriteInt(item.Value);
        }
    }

    static public void Read(Packet ins, out MapStringInt v)
    {
        v = new MapStringInt();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            string key;
            key = ins.ReadString();
            int value;
            value = ins.ReadInt();
            // A repeated key in the stream makes Add throw ArgumentException instead of
            // overwriting the earlier value.
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Boss record. Its Write and Read exchange, in order: two longs, three ints, the HP pair, three
/// int times, the boss type, two strings, the inspire count and the per-key inspire map.
/// </summary>
public class SBossInfo
{
    public string owner = string.Empty;
    public string ownerNickname = string.Empty;

    public long dbID;
    public long bossGuildID;//老板敌对的公会dbID
    public int minLevel;
    public int maxLevel;
    public int bossID;
	public long leftHP;
	public long totalHP;
    public int startTime;
    public int endTime;
    public int targetTime;  //挑战时间
    public EBossType bossType;

    public int totalInspireNum;     //公会鼓舞总数     
    public MapStringInt inspireMap;     //个人鼓舞次数   

    /// <summary>
    /// Zeroes the numeric fields but leaves inspireMap and bossType null. Write hands inspireMap to
    /// MapStringInt.Write, which reads its Count, so inspireMap must be assigned before an instance
    /// built here is written.
    /// </summary>
    public SBossInfo()
    {
        dbID = 0;
        bossGuildID = 0;
        minLevel = 0;
        maxLevel = 0;
        bossID = 0;
        leftHP = 0;
        totalHP = 1;//初始值不为零,防止DIV 0
        startTime = 0;
        endTime = 0;
        targetTime = 0;
        totalInspireNum = 0;
    }

    /// <summary>
    /// The statement order is the wire contract and Read repeats it exactly. Moving or inserting
    /// one field here without the same change in Read shifts every later value.
    /// </summary>
    static public void Write(Packet os, SBossInfo v)
    {
        os.WriteLong(v.dbID);
        os.WriteLong(v.bossGuildID);
        os.WriteInt(v.minLevel);
        os.WriteInt(v.maxLevel);
        os.WriteInt(v.bossID);

        os.WriteLong(v.leftHP);
        os.WriteLong(v.totalHP);
        os.WriteInt(v.startTime);
        os.WriteInt(v.endTime);
        os.WriteInt(v.targetTime);
        EBossType.Write(os, v.bossType);
        os.WriteString(v.owner);
        os.WriteString(v.ownerNickname);

        os.WriteInt(v.totalInspireNum);
        MapStringInt.Write(os, v.inspireMap);
    }

    /// <summary>
    /// v starts from the constructor, but every field is then overwritten. inspireMap is always
    /// allocated by MapStringInt.Read, even when its count is zero, so a read record never holds a
    /// null map.
    /// </summary>
    static public void Read(Packet ins, out SBossInfo v)
    {
        v = new SBossInfo();

        v.dbID = ins.ReadLong();
        v.bossGuildID = ins.ReadLong();
        v.minLevel = ins.ReadInt();
        v.maxLevel = ins.ReadInt();
        v.bossID = ins.ReadInt();

        v.leftHP = ins.ReadLong();
        // Read replaces the constructor's 1 with the wire value, so a record whose totalHP was
        // zero when written comes back as zero.
        v.totalHP = ins.ReadLong();
        v.startTime = ins.ReadInt();
        v.endTime = ins.ReadInt();
        v.targetTime = ins.ReadInt();
        EBossType.Read(ins, out v.bossType);
        v.owner = ins.ReadString();
        v.ownerNickname = ins.ReadString();

        v.totalInspireNum = ins.ReadInt();
        MapStringInt.Read(ins, out v.inspireMap);
    }
}

/// <summary>
/// Boss records keyed by long. The key is written before each record and is separate from the
/// record's own dbID; Read does not check that the two agree.
/// </summary>
public class mapBossInfo : Dictionary<long, SBossInfo>
{
    public mapBossInfo()
    {
    }

    static public void Write(Packet os, mapBossInfo v)
    {
        os.WriteInt(v.Count);
        foreach (var item in v)
        {
            os.WriteLong(item.Key);
            SBossInfo.Write(os, item.Value);
        }
    }

    static public void Read(Packet ins, out mapBossInfo v)
    {
        v = new mapBossInfo();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            long key;
            key = ins.ReadLong();
            SBossInfo value;
            SBossInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Untyped ArrayList, so Add accepts any object. Write casts each element to SBossInfo in its
/// foreach, so an element of another type throws InvalidCastException there. No keys are written
/// and entries keep list order.
/// </summary>
public class vectorBossInfos : ArrayList
{
    static public void Write(Packet os, vectorBossInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SBossInfo i in v)
        {
            SBossInfo.Write(os, i);
        }
    }

    static public void Read(Packet ins, out vectorBossInfos v)
    {
        v = new vectorBossInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SBossInfo item;
            SBossInfo.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Per-player boss state: an id, an account string, hp and three counters.
/// </summary>
public class SPlayerBossInfo
{
    public string account = string.Empty;
    public long dbID;
    public long hp;
    public int leftAttackNum;
    public int inspireNum;
    public int resetNum;
    
    public SPlayerBossInfo()
    {
        dbID = 0;
        hp = 0;
        leftAttackNum = 0;
        inspireNum = 0;
        resetNum = 0;
    }

    /// <summary>
    /// Wire order is dbID, account, hp and then the three counters, which differs from the
    /// declaration order. Read follows the wire order.
    /// </summary>
    static public void Write(Packet os, SPlayerBossInfo v)
    {
        os.WriteLong(v.dbID);
        os.WriteString(v.account);

        os.WriteLong(v.hp);
        os.WriteInt(v.leftAttackNum);
        os.WriteInt(v.inspireNum);
        os.WriteInt(v.resetNum);
    }

    static public void Read(Packet ins, out SPlayerBossInfo v)
    {
        v = new SPlayerBossInfo();

        v.dbID = ins.ReadLong();
        v.account = ins.ReadString();

        v.hp = ins.ReadLong();
        v.leftAttackNum = ins.ReadInt();
        v.inspireNum = ins.ReadInt();
        v.resetNum = ins.ReadInt();
    }
}

/// <summary>
/// Same value encoding as MapStringBossInfo but with a long key. The two forms are not
/// interchangeable on the wire, because one reads a long where the other expects a string.
/// </summary>
public class MapInt64BossInfo : Dictionary<long, SPlayerBossInfo>
{
    public MapInt64BossInfo() { }

    static public void Write(Packet os, MapInt64BossInfo v)
    {
        os.WriteInt(v.Count);
        foreach (var item in v)
        {
            os.WriteLong(item.Key);
            SPlayerBossInfo.Write(os, item.Value);
        }
    }

    static public void Read(Packet ins, out MapInt64BossInfo v)
    {
        v = new MapInt64BossInfo();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            long key;
            key = ins.ReadLong();
            SPlayerBossInfo value;
            SPlayerBossInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}

/// <summary>
/// String-keyed counterpart of MapInt64BossInfo. A repeated key on read throws ArgumentException
/// from Add.
/// </summary>
public class MapStringBossInfo : Dictionary<string, SPlayerBossInfo>
{
    public MapStringBossInfo() { }

    static public void Write(Packet os, MapStringBossInfo v)
    {
        os.WriteInt(v.Count);
        foreach (var item in v)
        {
            os.WriteString(item.Key);
            SPlayerBossInfo.Write(os, item.Value);
        }
    }

    static public void Read(Packet ins, out MapStringBossInfo v)
    {
        v = new MapStringBossInfo();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            string key;
            key = ins.ReadString();
            SPlayerBossInfo value;
            SPlayerBossInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}


/// <summary>
/// Int wrapper for a currency item id. The named ids run contiguously from eCoin at 99999 to
/// ForeverCoin at 100021, 23 values in all, with eMin one below and eMax one above. A value v is
/// therefore a named currency exactly when eMin &lt; v &lt; eMax. Neither the constructors nor Set
/// check that range.
/// </summary>
public class ECurrencyItemID
{
    public const int eMin                   = 99998;
    public const int eCoin                  = 99999;
    public const int eGold                  = 100000;
    public const int eFriendPoint           = 100001;
    public const int eCrystal               = 100002;
    public const int honourCoin             = 100003;
    public const int ePvpMoney              = 100004;
    public const int eRaidStone             = 100005;
    public const int eSoul                  = 100006;
    public const int eEnergyHope            = 100007;
    public const int eExp                   = 100008;
    public const int eRechargeGold          = 100009;
    public const int eGuildDedicate         = 100010;
    public const int eGuildLiveness         = 100011;
    public const int ePveActivityPoint      = 100012;
    public const int eFight5Coin            = 100013;
    public const int eExpeditionEnergy      = 100014;
    public const int eOre                   = 100015;
    public const int eOil                   = 100016;
    public const int eSlag                  = 100017;
    //月卡
    public const int eTempMonthCard         = 100018;
    public const int eTempFunctionMonthCard = 100019;
	//永久
	public const int ForeverBadge 			= 100020;
	public const int ForeverCoin 			= 100021;
    
    public const int eMax                   = 100022;
    //用于货币的 道具ID
    private int _value;
    /// <summary>
    /// Without an argument the value starts at eMin, which is outside the named range. Read
    /// overwrites it straight away.
    /// </summary>
    public ECurrencyItemID() { _value = ECurrencyItemID.eMin; }
    public ECurrencyItemID(int v) { _value = v; }

	/// <summary>
	/// Only _value goes on the wire, as one int. The constants are compile-time values and are
	/// never serialised.
	/// </summary>
	static public void Write(Packet ins, ECurrencyItemID v)
	{
		ins.WriteInt(v._value);
	}

	static public void Read(Packet os, out ECurrencyItemID v)
	{
		v = new ECurrencyItemID();
		v._value = os.ReadInt();
	}

	public int Get() { return _value; }
	public void Set(int v) { _value = v; }
	/// <summary>
	/// Returns the decimal digits of the id, for example "100002" for eCrystal, not the constant's
	/// name.
	/// </summary>
	public string GetString() { return _value.ToString(); }
};

/// <summary>
/// One reward entry, written as three ints in the order itemID, count, level.
/// </summary>
public class SRewardItem
{
    public int itemID;
    public int count;
    public int level;

    /// <summary>
    /// count and level default to 1 and itemID stays 0. Read overwrites all three, so these
    /// defaults apply only to instances built in code.
    /// </summary>
    public SRewardItem()
    {
        count = 1;
        level = 1;
    }

    static public void Write(Packet os, SRewardItem v)
    {
        os.WriteInt(v.itemID);
        os.WriteInt(v.count);
        os.WriteInt(v.level);
    }

    static public void Read(Packet ins, out SRewardItem v)
    {
        v = new SRewardItem();
        v.itemID = ins.ReadInt();
        v.count = ins.ReadInt();
        v.level = ins.ReadInt();
    }
}

/// <summary>
/// Typed List of reward entries. Unlike the ArrayList-based vectors, a wrong element type is
/// rejected when compiling rather than by a cast inside Write.
/// </summary>
public class vectorRewardItems : List<SRewardItem>
{
    public vectorRewardItems(){}

    /// <summary>
    /// A null list throws NullReferenceException at v.Count. Embedding records such as
    /// STreasureMonsterInfo and SEventPointReward must therefore set their list before writing.
    /// </summary>
    static public void Write(Packet os, vectorRewardItems v)
    {
        os.WriteInt(v.Count);
        foreach (SRewardItem i in v)
        {
            SRewardItem.Write(os, i);
        }
    }

    static public void Read(Packet ins, out vectorRewardItems v)
    {
        v = new vectorRewardItems();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SRewardItem item;
            SRewardItem.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// List of reward lists, one inner list per entry. Example: one entry with two items and one with
/// none encode as 2, then 2 followed by two itemID/count/level triples, then 0.
/// </summary>
public class vectorSweepReward : List<vectorRewardItems>
{
    public vectorSweepReward(){}

    static public void Write(Packet os, vectorSweepReward v)
    {
        os.WriteInt(v.Count);
        foreach(vectorRewardItems i in v)
        {
            vectorRewardItems.Write(os, i);
        }
    }
    static public void Read(Packet ins, out vectorSweepReward v)
    {
        v = new vectorSweepReward();
        int count = ins.ReadInt();
        for( int i = 0; i < count; i++)
        {
            vectorRewardItems item;
            vectorRewardItems.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// A level followed by a drop list. dropitems is not created by the constructor, so it must be
/// assigned before Write, which passes it to vectorRewardItems.Write and reads its Count.
/// </summary>
public class STreasureMonsterInfo
{
	public int				level;
	public vectorRewardItems	dropitems;

	public STreasureMonsterInfo(){}
	
	static public void Write(Packet os, STreasureMonsterInfo v)
	{
		os.WriteInt(v.level);
		vectorRewardItems.Write(os, v.dropitems);
	}

	
	static public void Read(Packet ins, out STreasureMonsterInfo v)
	{
		v = new STreasureMonsterInfo();
		v.level = ins.ReadInt();
		// vectorRewardItems.Read always allocates the list, so a read instance never has a null
		// dropitems even when the count is zero.
		vectorRewardItems.Read(ins, out v.dropitems);
	}
}

/// <summary>
/// Leaderboard row written as nickname, rank, score. Read uses the same order.
/// </summary>
public class SPvPLeaderBoardInfo
{
    public string nickname = string.Empty;
    public int rank;
    public int score;

    public SPvPLeaderBoardInfo() { }

    static public void Write(Packet os, SPvPLeaderBoardInfo v)
    {
        os.WriteString(v.nickname);
        os.WriteInt(v.rank);
        os.WriteInt(v.score);
    }

    static public void Read(Packet ins, out SPvPLeaderBoardInfo v)
    {
        v = new SPvPLeaderBoardInfo();
        v.nickname = ins.ReadString();
        v.rank = ins.ReadInt();
        v.score = ins.ReadInt();
    }
}

/// <summary>
/// ArrayList of leaderboard rows. Write casts each element to SPvPLeaderBoardInfo, so any other
/// element type throws InvalidCastException during the write.
/// </summary>
public class vectorPvPLeaderBoardInfos : ArrayList
{
    public vectorPvPLeaderBoardInfos()
    {
    }

    static public void Write(Packet os, vectorPvPLeaderBoardInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SPvPLeaderBoardInfo i in v)
        {
            SPvPLeaderBoardInfo.Write(os, i);
        }
    }

    static public void Read(Packet ins, out vectorPvPLeaderBoardInfos v)
    {
        v = new vectorPvPLeaderBoardInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SPvPLeaderBoardInfo item;
            SPvPLeaderBoardInfo.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Rows keyed by an int that is written separately from the row's rank field. Read does not check
/// that the key and rank agree.
/// </summary>
public class mapPvPLeaderBoardInfos : Dictionary<int, SPvPLeaderBoardInfo>
{
    public mapPvPLeaderBoardInfos()
    {
    }

    static public void Write(Packet os, mapPvPLeaderBoardInfos v)
    {
        os.WriteInt(v.Count);
        foreach (var item in v)
        {
            os.WriteInt(item.Key);
            SPvPLeaderBoardInfo.Write(os, item.Value);
        }
    }

    static public void Read(Packet ins, out mapPvPLeaderBoardInfos v)
    {
        v = new mapPvPLeaderBoardInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SPvPLeaderBoardInfo value;
            SPvPLeaderBoardInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Detail view of a leaderboard entry. cardArray sits between account and guildName on the wire, so
/// guildName is read correctly only if SDefCardArrayInfo.Read consumes exactly what its Write
/// produced.
/// </summary>
public class SLeaderBoardDetailInfo
{
    public string nickname = string.Empty;
    public string account = string.Empty;
    public SDefCardArrayInfo cardArray = null;
    public string guildName = string.Empty;

    public SLeaderBoardDetailInfo()
    {
    }

    static public void Write(Packet os, SLeaderBoardDetailInfo v)
    {
        os.WriteString(v.nickname);
        os.WriteString(v.account);
        SDefCardArrayInfo.Write(os, v.cardArray);
        os.WriteString(v.guildName);
    }

    static public void Read(Packet ins, out SLeaderBoardDetailInfo v)
    {
        v = new SLeaderBoardDetailInfo();
        v.nickname = ins.ReadString();
        v.account = ins.ReadString();
        SDefCardArrayInfo.Read(ins, out v.cardArray);
        v.guildName = ins.ReadString();
    }
}

/// <summary>
/// One recharge record.
/// </summary>
public class SOfflineRechargeInfo
{
    public string ordid = string.Empty;
    public int gold;
    public long ID;
    public long rechargetime;
    public E_MonthCardType type;

    public SOfflineRechargeInfo()
    {
    }

    /// <summary>
    /// Wire order is gold, ID, rechargetime, ordid, type, not the declaration order, which puts
    /// ordid first. Read follows this order.
    /// </summary>
    static public void Write(Packet os, SOfflineRechargeInfo v)
    {
        os.WriteInt(v.gold);
        os.WriteLong(v.ID);
        os.WriteLong(v.rechargetime);
        os.WriteString(v.ordid);
        E_MonthCardType.Write(os, v.type);
    }

    static public void Read(Packet ins, out SOfflineRechargeInfo v)
    {
        v = new SOfflineRechargeInfo();
        v.gold = ins.ReadInt();
        v.ID = ins.ReadLong();
        v.rechargetime = ins.ReadLong();
        v.ordid = ins.ReadString();
        E_MonthCardType.Read(ins, out v.type);
    }
}

/// <summary>
/// Recharge records keyed by long. The key is stored apart from the record's ID field and the two
/// are not cross-checked on read.
/// </summary>
public class mapOfflineRechargeInfos : Dictionary<long, SOfflineRechargeInfo>
{
    public mapOfflineRechargeInfos()
    {
    }

    static public void Write(Packet os, mapOfflineRechargeInfos v)
    {
        os.WriteInt(v.Count);
        foreach (var item in v)
        {
            os.WriteLong(item.Key);
            SOfflineRechargeInfo.Write(os, item.Value);
        }
    }

    static public void Read(Packet ins, out mapOfflineRechargeInfos v)
    {
        v = new mapOfflineRechargeInfos();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            long key;
            key = ins.ReadLong();
            SOfflineRechargeInfo value;
            SOfflineRechargeInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Timed event with a map-id range.
/// </summary>
public class SEventData
{
    public string Name = string.Empty;
    public int ID;
    public long startTime;
    public long endTime;
    public int startMapID;
    public int endMapID;
    public bool repeat; //ID是否循环

    /// <summary>
    /// repeat is not set here and keeps the bool default of false. Name starts as an empty string
    /// rather than null, so WriteString always receives a string for a new instance.
    /// </summary>
    public SEventData()
    {
        ID = 0;
        startTime = 0;
        endTime = 0;
        startMapID = 0;
        endMapID = 0;
    }

    /// <summary>
    /// ID is written before Name even though Name is declared first. Read must keep that order.
    /// </summary>
    static public void Write(Packet os, SEventData v)
    {
        os.WriteInt(v.ID);
        os.WriteString(v.Name);
        os.WriteLong(v.startTime);
        os.WriteLong(v.endTime);
        os.WriteInt(v.startMapID);
        os.WriteInt(v.endMapID);
        os.WriteBool(v.repeat); //ID是否循环
    }

    static public void Read(Packet ins, out SEventData v)
    {
        v = new SEventData();
        v.ID = ins.ReadInt();
        v.Name = ins.ReadString();
        v.startTime = ins.ReadLong();
        v.endTime = ins.ReadLong();
        v.startMapID = ins.ReadInt();
        v.endMapID = ins.ReadInt();
        v.repeat = ins.ReadBool(); //ID是否循环
    }
}

/// <summary>
/// Same layout as SEventData without the two map ids: ID, Name, two long times, repeat. The formats
/// are not interchangeable, because an SEventData reader would go on to read two ints that this
/// Write never emits.
/// </summary>
public class STournamentData
{
    public string Name = string.Empty;
    public int ID;
    public long startTime;
    public long endTime;
    public bool repeat; //ID是否循环

    public STournamentData()
    {
        ID = 0;
        startTime = 0;
        endTime = 0;
    }

    static public void Write(Packet os, STournamentData v)
    {
        os.WriteInt(v.ID);
        os.WriteString(v.Name);
        os.WriteLong(v.startTime);
        os.WriteLong(v.endTime);
        os.WriteBool(v.repeat); //ID是否循环
    }

    static public void Read(Packet ins, out STournamentData v)
    {
        v = new STournamentData();
        v.ID = ins.ReadInt();
        v.Name = ins.ReadString();
        v.startTime = ins.ReadLong();
        v.endTime = ins.ReadLong();
        v.repeat = ins.ReadBool();
    }
}

/// <summary>
/// No explicit constructor, so ID, counter and lastdate start at zero. Written as int, int, long.
/// </summary>
public class CriteriaProgress
{
    public int ID;
    public int counter;
    public long lastdate;
    static public void Write(Packet os, CriteriaProgress v)
    {
        os.WriteInt(v.ID);
        os.WriteInt(v.counter);
        os.WriteLong(v.lastdate);
    }

    static public void Read(Packet ins, out CriteriaProgress v)
    {
        v = new CriteriaProgress();
        v.ID = ins.ReadInt();
        v.counter = ins.ReadInt();
        v.lastdate = ins.ReadLong();
    }
}

/// <summary>
/// Progress entries keyed by int, stored separately from each entry's ID. Read does not require the
/// key and value.ID to match.
/// </summary>
public class mapCriteriaProgress : Dictionary<int, CriteriaProgress>
{
    public mapCriteriaProgress()
    {
    }

    static public void Write(Packet os, mapCriteriaProgress v)
    {
        os.WriteInt(v.Count);
        foreach (var item in v)
        {
            os.WriteInt(item.Key);
            CriteriaProgress.Write(os, item.Value);
        }
    }

    static public void Read(Packet ins, out mapCriteriaProgress v)
    {
        v = new mapCriteriaProgress();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            CriteriaProgress value;
            CriteriaProgress.Read(ins, out value);
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Two fields on the wire: a long time followed by a bool flag, starting at 0 and false.
/// </summary>
public class SCompletedAchievementInfo
{
    public long completedtime = 0;
    public bool rewardflag = false;

    static public void Write(Packet os, SCompletedAchievementInfo v)
    {
        os.WriteLong(v.completedtime);
        os.WriteBool(v.rewardflag);
    }

    static public void Read(Packet ins, out SCompletedAchievementInfo v)
    {
        v = new SCompletedAchievementInfo();
        v.completedtime = ins.ReadLong();
        v.rewardflag = ins.ReadBool();
    }
}

/// <summary>
/// Achievement entries keyed by int. An empty map is written as a single 0 count.
/// </summary>
public class mapCompletedAchievement : Dictionary<int, SCompletedAchievementInfo>
{
    public mapCompletedAchievement()
    {
    }

    static public void Write(Packet os, mapCompletedAchievement v)
    {
        os.WriteInt(v.Count);
        foreach (var item in v)
        {
            os.WriteInt(item.Key);
            SCompletedAchievementInfo.Write(os, item.Value);
        }
    }

    static public void Read(Packet ins, out mapCompletedAchievement v)
    {
        v = new mapCompletedAchievement();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            int key;
            key = ins.ReadInt();
            SCompletedAchievementInfo value;
            SCompletedAchievementInfo.Read(ins, out value);
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Three currency amounts plus an item list, preceded by rankID and eventPoint.
/// </summary>
public class SEventPointReward
{
    public int rankID;
    public int eventPoint;
    public int coin;
    public int gold;
    public int crystal;

    /// <summary>
    /// Starts null. Write passes it to vectorRewardItems.Write, which reads its Count, so it must
    /// be assigned before writing. Read always replaces it with a freshly allocated list.
    /// </summary>
    public vectorRewardItems RewardItems = null;
    public SEventPointReward()
    {
        rankID = 0;
        eventPoint = 0;
        coin = 0;
        gold = 0;
        crystal = 0;
    }

    static public void Write(Packet os, SEventPointReward v)
    {
        os.WriteInt(v.rankID);
        os.WriteInt(v.eventPoint);
        os.WriteInt(v.coin);
        os.WriteInt(v.gold);
        os.WriteInt(v.crystal);
        vectorRewardItems.Write(os, v.RewardItems);
    }

    static public void Read(Packet ins, out SEventPointReward v)
    {
        v = new SEventPointReward();
        v.rankID = ins.ReadInt();
        v.eventPoint = ins.ReadInt();
        v.coin = ins.ReadInt();
        v.gold = ins.ReadInt();
        v.crystal = ins.ReadInt();
        vectorRewardItems.Read(ins, out v.RewardItems);
    }
}

/// <summary>
/// ArrayList of SEventPointReward. Each element is cast on Write, so it must be an
/// SEventPointReward.
/// </summary>
public class vectorEventPointReward : ArrayList
{
    public vectorEventPointReward()
    {
    }

    static public void Write(Packet os, vectorEventPointReward v)
    {
        os.WriteInt(v.Count);
        foreach (SEventPointReward i in v)
        {
            SEventPointReward.Write(os, i);
        }
    }

    static public void Read(Packet ins, out vectorEventPointReward v)
    {
        v = new vectorEventPointReward();
        int count = ins.ReadInt();
        for (int i = 0; i < count; i++)
        {
            SEventPointReward item;
            SEventPointReward.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Mission state as an int wrapper with three named values, 0 to 2, defaulting to Accepted. Read
/// and Set accept any int, so values outside 0 to 2 pass through unchanged.
/// </summary>
public class EMissionState
{
	public const int	eMissionState_Accepted 				= 0;
	public const int	eMissionState_Completed 			= 1;
	public const int	eMissionState_Commited 				= 2;

	private int	_value;
	public EMissionState() { _value = EMissionState.eMissionState_Accepted; }
	public EMissionState(int v) { _value = v; }
	
	/// <summary>
	/// The whole state is one int on the wire. Passing null throws NullReferenceException when
	/// v._value is read.
	/// </summary>
	static public void Write(Packet ins, EMissionState v)
	{
		ins.WriteInt(v._value);
	}

	static public void Read(Packet os, out EMissionState v)
	{
		v = new EMissionState();
		v._value = os.ReadInt();
	}

	public int Get() { return _value; }
	public void Set(int v) { _value = v; }
	public string GetString() { return _value.ToString(); }
};

/// <summary>
/// Track type as an int wrapper with four named values, 0 to 3, defaulting to CaptureMonster. No
/// range check is applied to read or set values.
/// </summary>
public class EMissionTrackType
{
	public const int	eMissionTrackType_CaptureMonster 	= 0;
	public const int	eMissionTrackType_SpecialAreaWin 	= 1;
	public const int	eMissionTrackType_PvPWin 			= 2;
	public const int	eMissionTrackType_PvPChainWin 		= 3;

	private int	_value;
	public EMissionTrackType() { _value = EMissionTrackType.eMissionTrackType_CaptureMonster; }
	public EMissionTrackType(int v) { _value = v; }
	
	static public void Write(Packet ins, EMissionTrackType v)
	{
		ins.WriteInt(v._value);
	}

	static public void Read(Packet os, out EMissionTrackType v)
	{
		v = new EMissionTrackType();
		v._value = os.ReadInt();
	}

	public int Get() { return _value; }
	public void Set(int v) { _value = v; }
	public string GetString() { return _value.ToString(); }
};

/// <summary>
/// Tracked mission: id, state, progress count and a long dbID.
/// </summary>
public class SMissionTrackInfo
{
	public int		id;
	public long		dbID;
	public EMissionState	state;
	public int		nowCount;

	/// <summary>
	/// state is left null. EMissionState.Write reads v._value, so writing before state is assigned
	/// throws NullReferenceException.
	/// </summary>
	public SMissionTrackInfo()
	{
		id = 0;
		nowCount = 0;
		dbID = 0;
	}

	/// <summary>
	/// Wire order is id, state, nowCount, dbID, which differs from the declaration order. Read
	/// repeats this order.
	/// </summary>
	static public void Write(Packet os, SMissionTrackInfo v)
	{
		os.WriteInt(v.id);
		EMissionState.Write(os, v.state);
		os.WriteInt(v.nowCount);
		os.WriteLong(v.dbID);
	}

	static public void Read(Packet ins, out SMissionTrackInfo v)
	{
		v = new SMissionTrackInfo();
		v.id = ins.ReadInt();
		EMissionState.Read(ins, out v.state);
		v.nowCount = ins.ReadInt();
		v.dbID = ins.ReadLong();
	}
}

/// <summary>
/// Mission tracks keyed by long, with the key written ahead of each record and independent of the
/// record's dbID.
/// </summary>
public class mapMissionTrack : Dictionary<long, SMissionTrackInfo>
{
	public mapMissionTrack(){}

	static public void Write(Packet os, mapMissionTrack v)
	{
		os.WriteInt(v.Count);
		foreach (var item in v)
		{
			os.WriteLong(item.Key);
			SMissionTrackInfo.Write(os, item.Value);
		}
	}

	static public void Read(Packet ins, out mapMissionTrack v)
	{
		v = new mapMissionTrack();
		int count = ins.ReadInt();
		for (int i = 0; i < count; i++)
		{
			long key;
			key = ins.ReadLong();
			SMissionTrackInfo value;
			SMissionTrackInfo.Read(ins, out value);
			v.Add(key, value);
		}
	}
}

/// <summary>
/// Daily mission record. Here trackType and state are plain ints on the wire, not the wrapper
/// classes used by SMissionTrackInfo and SMissionControlInfo.
/// </summary>
public class SDailyMissionTrackInfo
{
	public int		id;
	public int		missionId;
	public int		taskId;
	public int		trackType;
	public int		objectID;
	public int    	append;
	public int		state;
	public int		nowCount;
	public int		Count;

	public int		gold;
	public int		coin;
	public int		exp;
    public int      hope;
	public mapIntInt	itemMap;

	public SDailyMissionTrackInfo()
	{
		id = 0;
		missionId = 0;
		taskId = 0;
		trackType = 0;
		objectID = 0;
		append = 0;
		// state starts at 3 rather than 0. Read overwrites it with the wire value.
		state = 3;
		nowCount = 0;
		Count = 0;
		gold = 0;
		coin = 0;
		exp = 0;
        hope = 0;
	}

	/// <summary>
	/// Thirteen ints followed by itemMap. Read must take them in the same order, and itemMap is not
	/// created by the constructor, so it must be assigned before writing.
	/// </summary>
	static public void Write(Packet os, SDailyMissionTrackInfo v)
	{
		os.WriteInt(v.id);
		os.WriteInt(v.missionId);
		os.WriteInt(v.taskId);
		os.WriteInt(v.trackType);
		os.WriteInt(v.objectID);
		os.WriteInt(v.append);
		os.WriteInt(v.state);
		os.WriteInt(v.nowCount);
		os.WriteInt(v.Count);
		os.WriteInt(v.gold);
		os.WriteInt(v.coin);
		os.WriteInt(v.exp);
        os.WriteInt(v.hope);
		mapIntInt.Write(os, v.itemMap);
	}

	static public void Read(Packet ins, out SDailyMissionTrackInfo v)
	{
		v = new SDailyMissionTrackInfo();
		v.id = ins.ReadInt();
		v.missionId = ins.ReadInt();
		v.taskId = ins.ReadInt();
		v.trackType = ins.ReadInt();
		v.objectID = ins.ReadInt();
		v.append = ins.ReadInt();
		v.state = ins.ReadInt();
		v.nowCount = ins.ReadInt();
		v.Count = ins.ReadInt();
		v.gold = ins.ReadInt();
		v.coin = ins.ReadInt();
		v.exp = ins.ReadInt();
        v.hope = ins.ReadInt();
		mapIntInt.Read(ins, out v.itemMap);
	}
}

/// <summary>
/// ArrayList of daily mission records. Write casts each element, so only SDailyMissionTrackInfo
/// instances may be added.
/// </summary>
public class vectorDailyMissionTrackInfo : ArrayList
{
	public vectorDailyMissionTrackInfo(){}

	static public void Write(Packet os, vectorDailyMissionTrackInfo v)
	{
		os.WriteInt(v.Count);
		foreach(SDailyMissionTrackInfo i in v)
		{
			SDailyMissionTrackInfo.Write(os, i);
		}
	}

	static public void Read(Packet ins, out vectorDailyMissionTrackInfo v)
	{
		v = new vectorDailyMissionTrackInfo();
		int count = ins.ReadInt();
		for( int i = 0; i < count; i++)
		{
			SDailyMissionTrackInfo item;
			SDailyMissionTrackInfo.Read(ins, out item);
			v.Add(item);
		}
	}
}

/// <summary>
/// Int key to a list of daily records. Example: key 1 holding two records and key 4 holding none
/// encode as 2, then 1, 2 and two records, then 4, 0.
/// </summary>
public class mapDailyMissionTrack : Dictionary< int, vectorDailyMissionTrackInfo >
{
	public mapDailyMissionTrack( ){}

	static public void Write(Packet os, mapDailyMissionTrack v)
	{
		os.WriteInt(v.Count);
		foreach (var item in v)
		{
			os.WriteInt(item.Key);
			vectorDailyMissionTrackInfo.Write(os, item.Value);
		}
	}

	static public void Read(Packet ins, out mapDailyMissionTrack v)
	{
		v = new mapDailyMissionTrack();
		int count = ins.ReadInt();
		for (int i = 0; i < count; i++)
		{
			int key;
			key = ins.ReadInt();
			vectorDailyMissionTrackInfo value;
			vectorDailyMissionTrackInfo.Read(ins, out value);
			v.Add(key, value);
		}
	}
}

/// <summary>
/// Mission control window: ids, a start/end time pair, two counters, a content id and a track type.
/// </summary>
public class SMissionControlInfo
{
	public int		id;
	public long		dbID;
	public long		startTime;
	public long		endTime;
	public int		maxNum;
	public int		left;
	public int		contentID;

	public EMissionTrackType	type;
	
	/// <summary>
	/// type is left null. EMissionTrackType.Write reads v._value, so it must be assigned before
	/// Write.
	/// </summary>
	public SMissionControlInfo()
	{
		id = 0;
		dbID = 0;
		startTime = 0;
		endTime = 0;
		maxNum = 0;
		left = 0;
		contentID = 0;
	}

	/// <summary>
	/// Order is id, dbID, the two times, the three ints, then type. Read mirrors it.
	/// </summary>
	static public void Write(Packet os, SMissionControlInfo v)
	{
		os.WriteInt(v.id);
		os.WriteLong(v.dbID);
		os.WriteLong(v.startTime);
		os.WriteLong(v.endTime);
		os.WriteInt(v.maxNum);
		os.WriteInt(v.left);
		os.WriteInt(v.contentID);
		EMissionTrackType.Write(os, v.type);
	}

	static public void Read(Packet ins, out SMissionControlInfo v)
	{
		v = new SMissionControlInfo();
		v.id = ins.ReadInt();
		v.dbID = ins.ReadLong();
		v.startTime = ins.ReadLong();
		v.endTime = ins.ReadLong();
		v.maxNum = ins.ReadInt();
		v.left = ins.ReadInt();
		v.contentID = ins.ReadInt();
		EMissionTrackType.Read(ins, out v.type);
	}
}

/// <summary>
/// ArrayList with no explicit constructor. Write casts each element to SMissionControlInfo, and
/// entries keep list order with no keys written.
/// </summary>
public class vectorMissionControl : ArrayList
{
	static public void Write(Packet os, vectorMissionControl v)
	{
		os.WriteInt(v.Count);
		foreach (SMissionControlInfo i in v)
		{
			SMissionControlInfo.Write(os, i);
		}
	}

	static public void Read(Packet ins, out vectorMissionControl v)
	{
		v = new vectorMissionControl();
		int count = ins.ReadInt();
		for (int i = 0; i < count; i++)
		{
			SMissionControlInfo item;
			SMissionControlInfo.Read(ins, out item);
			v.Add(item);
		}
	}
}

/// <summary>
/// Control records keyed by long. Duplicate keys in the stream make Read throw ArgumentException
/// from Add.
/// </summary>
public class mapMissionControl : Dictionary<long, SMissionControlInfo>
{
	public mapMissionControl( ){}

	static public void Write(Packet os, mapMissionControl v)
	{
		os.WriteInt(v.Count);
		foreach (var item in v)
		{
			os.WriteLong(item.Key);
			SMissionControlInfo.Write(os, item.Value);
		}
	}

	static public void Read(Packet ins, out mapMissionControl v)
	{
		v = new mapMissionControl();
		int count = ins.ReadInt();
		for (int i = 0; i < count; i++)
		{
			long key;
			key = ins.ReadLong();
			SMissionControlInfo value;
			SMissionControlInfo.Read(ins, out value);
			v.Add(key, value);
		}
	}
}

/// <summary>
/// An int id and a long time, written and read in that order.
/// </summary>
public class SPlaynomics
{
    public int id;
    public long time;
    public SPlaynomics()
    {
        id = 0;
        time = 0;
    }

    static public void Write(Packet os, SPlaynomics v)
    {
        os.WriteInt(v.id);
        os.WriteLong(v.time);
    }

    static public void Read(Packet ins, out SPlaynomics v)
    {
        v = new SPlaynomics();
        v.id = ins.ReadInt();
        v.time = ins.ReadLong();
    }
}
