/*
 * Defines network message records for mine holes, notifications, shops, activity records, the
 * Fight5 mode, account levels and map activities. Each class has a static Write that serializes an
 * instance into a Packet and a static Read that builds a fresh instance from one. Composite
 * records call the Write and Read of their nested types, so a message is written and read
 * depth-first in one fixed field order. Read must consume fields in exactly the order Write
 * produced them, or every later value lands in the wrong field. List and map wrappers put an int
 * count before their elements, and the enum-like classes wrap one int beside named constants.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Collections.Generic;

/// <summary>
/// A dictionary keyed by long whose wire form is an int count followed by each pair as a long key
/// and then the value's own encoding. For example, two entries become int 2, key1, value1, key2,
/// value2.
/// </summary>
public class mapMineHoleSimpleInfo : Dictionary<long, MineHoleSimpleInfo>
{
    public mapMineHoleSimpleInfo() {}

    public static void Write(Packet os, mapMineHoleSimpleInfo v)
    {
        // The count goes first so Read knows how many pairs to loop over. A null map throws
        // NullReferenceException here, before anything reaches the packet.
        os.WriteInt(v.Count);
        foreach (KeyValuePair<long, MineHoleSimpleInfo> item in v)
        {
            os.WriteLong(item.Key);
            MineHoleSimpleInfo.Write(os, item.Value);
        }
    }

    /// <summary>
    /// Returns a new map on every call. A count of zero or a negative count skips the loop and
    /// yields an empty map.
    /// </summary>
    public static void Read(Packet ins, out mapMineHoleSimpleInfo v)
    {
        v = new mapMineHoleSimpleInfo();
        int size = ins.ReadInt();
        long key;
        MineHoleSimpleInfo value;
        for (int i = 0; i < size; i++)
        {
            key = ins.ReadLong();
            MineHoleSimpleInfo.Read(ins, out value);
            // Dictionary.Add throws ArgumentException when the stream carries the same key twice.
            // The read then stops partway, with the packet already advanced past the pairs
            // consumed so far.
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Invite record for a mine hole. Its wire order differs from its declaration order: Write sends
/// ID, mineID and the three enum wrappers before inviteAccount. A new field therefore has to be
/// placed at the same position in both Write and Read, not wherever it is declared.
/// </summary>
public class MineHoleInviteInfo
{
    public long ID;
    public string inviteAccount = string.Empty;
    public long mineID;
    public EMineHoleLevel mineLevel;
    public EMineHoleType mineType;
    public EMineHoleProduceType mineProduceType;
    public int inviterPortrait;
    public int inviterLevel;
    public int minebirthTime;
    public int leftMineTime;
    /// <summary>
    /// CardInfo, AssistantCardInfo, CollectResouces, buflist and the three enum fields are not set
    /// by the constructor. They stay null until assigned by the caller or filled by Read.
    /// </summary>
    public SDefCardArrayInfo CardInfo;
    public SDefCardArrayInfo AssistantCardInfo;
    public int mineProduceSpeed;
    public mapIntInt CollectResouces;
    public string inviteNickname = string.Empty;
    public string beInviterAccount = string.Empty;
    public string beInviterNIckname = string.Empty;
    public int beInviterPortrait;
    public int beInviterLevel;
    public mapIntInt buflist;
    
    /// <summary>
    /// These defaults only matter for an instance built locally and then written. Read constructs
    /// one and then overwrites every primitive field from the stream, so none of these numbers
    /// survives a Read.
    /// </summary>
    public MineHoleInviteInfo()
    {
        ID = 0;
        mineID = 0;
        inviterPortrait = 1001000;
        inviterLevel = 1;
        minebirthTime = 0;
        leftMineTime = 0;
        mineProduceSpeed = 0;
        beInviterPortrait = 1001000;
        beInviterLevel = 1;
    }

    /// <summary>
    /// Serializes twenty fields in a fixed sequence: ids, the level/type/produce enums, inviter
    /// data, timing, two card arrays, speed, the collected-resources map, names, the invitee's
    /// portrait and level, and finally the buff map. Any reordering or insertion here must be
    /// mirrored line for line in Read.
    /// </summary>
    public static void Write(Packet os, MineHoleInviteInfo v)
    {
        os.WriteLong(v.ID);
        os.WriteLong(v.mineID);
        EMineHoleLevel.Write(os, v.mineLevel);
        EMineHoleType.Write(os, v.mineType);
        EMineHoleProduceType.Write(os, v.mineProduceType);
        os.WriteString(v.inviteAccount);
        os.WriteInt(v.inviterPortrait);
        os.WriteInt(v.inviterLevel);
        os.WriteInt(v.minebirthTime);
        os.WriteInt(v.leftMineTime);
        SDefCardArrayInfo.Write(os, v.CardInfo);
        SDefCardArrayInfo.Write(os, v.AssistantCardInfo);
        os.WriteInt(v.mineProduceSpeed);
        // Because mapIntInt carries a variable number of entries, the byte position of every field
        // after it depends on that map's size. A reader that skips or misreads it will misplace
        // inviteNickname and everything that follows.
        mapIntInt.Write(os, v.CollectResouces);
        os.WriteString(v.inviteNickname);
        os.WriteString(v.beInviterAccount);
        os.WriteString(v.beInviterNIckname);
        os.WriteInt(v.beInviterPortrait);
        os.WriteInt(v.beInviterLevel);
        mapIntInt.Write(os, v.buflist);
    }

    /// <summary>
    /// Mirrors Write step for step. The enum and nested reads pass fields directly as out
    /// arguments, replacing whatever the constructor left in them.
    /// </summary>
    public static void Read(Packet ins, out MineHoleInviteInfo v)
    {
        v = new MineHoleInviteInfo();
        v.ID = ins.ReadLong();
        v.mineID = ins.ReadLong();
        EMineHoleLevel.Read(ins, out v.mineLevel);
        EMineHoleType.Read(ins, out v.mineType);
        EMineHoleProduceType.Read(ins, out v.mineProduceType);
        v.inviteAccount = ins.ReadString();
        v.inviterPortrait = ins.ReadInt();
        v.inviterLevel = ins.ReadInt();
        v.minebirthTime = ins.ReadInt();
        v.leftMineTime = ins.ReadInt();
        SDefCardArrayInfo.Read(ins, out v.CardInfo);
        SDefCardArrayInfo.Read(ins, out v.AssistantCardInfo);
        v.mineProduceSpeed = ins.ReadInt();
        mapIntInt.Read(ins, out v.CollectResouces);
        v.inviteNickname = ins.ReadString();
        v.beInviterAccount = ins.ReadString();
        v.beInviterNIckname = ins.ReadString();
        v.beInviterPortrait = ins.ReadInt();
        v.beInviterLevel = ins.ReadInt();
        mapIntInt.Read(ins, out v.buflist);
    }
}

/// <summary>
/// Untyped ArrayList of invite records. Write casts each element through the typed foreach
/// variable, so an element of another type throws InvalidCastException after the count and any
/// earlier elements have already been passed to the packet.
/// </summary>
public class vectorMineHoleInviteInfo : System.Collections.ArrayList
{
    public vectorMineHoleInviteInfo() {}

    public static void Write(Packet os, vectorMineHoleInviteInfo v)
    {
        os.WriteInt(v.Count);
        foreach (MineHoleInviteInfo item in v)
        {
            MineHoleInviteInfo.Write(os, item);
        }
    }

    /// <summary>
    /// With a count of 3, this makes three Read calls and appends them in stream order, so index 0
    /// is the first record received. A count of zero or less yields an empty list.
    /// </summary>
    public static void Read(Packet ins, out vectorMineHoleInviteInfo v)
    {
        v = new vectorMineHoleInviteInfo();
        int size = ins.ReadInt();
        MineHoleInviteInfo item;
        for (int i = 0; i < size; i++)
        {
            MineHoleInviteInfo.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Detail wrapper around a simple mine hole record. It is serialized as the nested simple record
/// first, then the status wrapper, then lastCalcTime as an int.
/// </summary>
public class MineHoleDetailInfo
{
    public MineHoleSimpleInfo simpleMineHoleInfo;
    public EMineHoleStatus mineholeStatus;
    public int lastCalcTime;
    
    /// <summary>
    /// Only lastCalcTime is set here; simpleMineHoleInfo and mineholeStatus remain null until
    /// assigned or read.
    /// </summary>
    public MineHoleDetailInfo()
    {
        lastCalcTime = 0;
    }

    public static void Write(Packet os, MineHoleDetailInfo v)
    {
        MineHoleSimpleInfo.Write(os, v.simpleMineHoleInfo);
        EMineHoleStatus.Write(os, v.mineholeStatus);
        os.WriteInt(v.lastCalcTime);
    }

    public static void Read(Packet ins, out MineHoleDetailInfo v)
    {
        v = new MineHoleDetailInfo();
        MineHoleSimpleInfo.Read(ins, out v.simpleMineHoleInfo);
        EMineHoleStatus.Read(ins, out v.mineholeStatus);
        v.lastCalcTime = ins.ReadInt();
    }
}

/// <summary>
/// Count-prefixed list of detail records, using the same cast-on-iterate and append-in-stream-order
/// behaviour as the other ArrayList wrappers in this file.
/// </summary>
public class vectorMineHoleDetailInfo : System.Collections.ArrayList
{
    public vectorMineHoleDetailInfo() {}

    public static void Write(Packet os, vectorMineHoleDetailInfo v)
    {
        os.WriteInt(v.Count);
        foreach (MineHoleDetailInfo item in v)
        {
            MineHoleDetailInfo.Write(os, item);
        }
    }

    public static void Read(Packet ins, out vectorMineHoleDetailInfo v)
    {
        v = new vectorMineHoleDetailInfo();
        int size = ins.ReadInt();
        MineHoleDetailInfo item;
        for (int i = 0; i < size; i++)
        {
            MineHoleDetailInfo.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Two ints followed by three int vectors in the fixed order small, Midium, Big. Read takes them
/// back in that same order, so swapping two lines in only one method would silently exchange their
/// contents.
/// </summary>
public class MineHoleProduceDevilData
{
    public int cardLevelSumID;
    public int speed;
    public vectorInt smallMineProduceDevilVec;
    public vectorInt MidiumMineProduceDevilVec;
    public vectorInt BigMineProduceDevilVec;
    
    /// <summary>
    /// All three vectors start null, so a locally built instance needs them assigned before Write
    /// hands them to vectorInt.Write.
    /// </summary>
    public MineHoleProduceDevilData() {}

    public static void Write(Packet os, MineHoleProduceDevilData v)
    {
        os.WriteInt(v.cardLevelSumID);
        os.WriteInt(v.speed);
        vectorInt.Write(os, v.smallMineProduceDevilVec);
        vectorInt.Write(os, v.MidiumMineProduceDevilVec);
        vectorInt.Write(os, v.BigMineProduceDevilVec);
    }

    public static void Read(Packet ins, out MineHoleProduceDevilData v)
    {
        v = new MineHoleProduceDevilData();
        v.cardLevelSumID = ins.ReadInt();
        v.speed = ins.ReadInt();
        vectorInt.Read(ins, out v.smallMineProduceDevilVec);
        vectorInt.Read(ins, out v.MidiumMineProduceDevilVec);
        vectorInt.Read(ins, out v.BigMineProduceDevilVec);
    }
}


/// <summary>
/// A long mine id followed by an int remaining life. It is the smallest mine record here, and its
/// field order is fixed by Write and Read.
/// </summary>
public class MineHoleLifeInfo
{
    public long mineID;
    public int leftmineLife;
    
    public MineHoleLifeInfo() {}

    public static void Write(Packet os, MineHoleLifeInfo v)
    {
        os.WriteLong(v.mineID);
        os.WriteInt(v.leftmineLife);
    }

    public static void Read(Packet ins, out MineHoleLifeInfo v)
    {
        v = new MineHoleLifeInfo();
        v.mineID = ins.ReadLong();
        v.leftmineLife = ins.ReadInt();
    }
}

/// <summary>
/// A long mine id plus one int parameter, written and read in that order. Both default to 0 for
/// locally built instances.
/// </summary>
public class MineHoleBattleData
{
    public long mineID;
    public int param1;
    
    public MineHoleBattleData()
    {
        mineID = 0;
        param1 = 0;
    }

    public static void Write(Packet os, MineHoleBattleData v)
    {
        os.WriteLong(v.mineID);
        os.WriteInt(v.param1);
    }

    public static void Read(Packet ins, out MineHoleBattleData v)
    {
        v = new MineHoleBattleData();
        v.mineID = ins.ReadLong();
        v.param1 = ins.ReadInt();
    }
}

/// <summary>
/// The string is written first, then the long id, then the int number. Read relies on the string's
/// own encoding to know where the long begins.
/// </summary>
public class MineHoleDataForLobb
{
    public string opponentAccount = string.Empty;
    public long mineID;
    public int mineNumber;
   
    public MineHoleDataForLobb()
    {
        mineID = 0;
        mineNumber = 0;
    }

    public static void Write(Packet os, MineHoleDataForLobb v)
    {
        os.WriteString(v.opponentAccount);
        os.WriteLong(v.mineID);
        os.WriteInt(v.mineNumber);
    }

    public static void Read(Packet ins, out MineHoleDataForLobb v)
    {
        v = new MineHoleDataForLobb();
        v.opponentAccount = ins.ReadString();
        v.mineID = ins.ReadLong();
        v.mineNumber = ins.ReadInt();
    }
}

/// <summary>
/// Int-backed enum wrapper. DAY and WEEK are aliases holding the same values as the Day and Week
/// constants, 1 and 2. Read stores whatever int arrives without range checking, so a value of 7 is
/// kept and GetString returns "7".
/// </summary>
public class EExpeditionStarRewardType
{
    public const int eExpeditionStarRewardType_Invalid = 0;
    public const int eExpeditionStarRewardType_Day = 1;
    public const int eExpeditionStarRewardType_Week = 2;
    public const int eExpeditionStarRewardType_Max = 3;
    public const int DAY = eExpeditionStarRewardType_Day, WEEK = eExpeditionStarRewardType_Week;
    private int _value;
    /// <summary>
    /// The default value of 0 matches the Invalid constant.
    /// </summary>
    public EExpeditionStarRewardType() { _value = 0; }
    public EExpeditionStarRewardType(int v) { _value = v; }
    /// <summary>
    /// The wire form is just the raw int, so this type and a plain WriteInt of the same value are
    /// indistinguishable in the stream.
    /// </summary>
    public static void Write(Packet ins, EExpeditionStarRewardType v) { ins.WriteInt(v._value); }
    public static void Read(Packet os, out EExpeditionStarRewardType v) { v = new EExpeditionStarRewardType(); v._value = os.ReadInt(); }
    public int Get() { return _value; }
    public void Set(int v) { _value = v; }
    public string GetString() { return _value.ToString(); }
}

/// <summary>
/// Notification kind wrapper. Unlike the other wrappers here, its default of 0 coincides with a
/// real constant, eGetHopeOnline, not an invalid marker. No constants cover 13 through 1023;
/// eOperation sits at 1024 and the Max marker at 1025, and Read accepts any of these without
/// checking.
/// </summary>
public class ENotificationType
{
    public const int eGetHopeOnline = 0;
    public const int eLongTimeLose = 1;
    public const int eHopeRecover = 2;
    public const int eArenaBeDefeated = 3;
    public const int eGoldDrawReady = 4;
    public const int eFriendApply = 5;
    public const int eRaidBossAppear = 6;
    public const int eRaidBossRank = 7;
    public const int eExpeditionMissionComplete = 8;
    public const int eMineHoleBeAttack = 9;
    public const int eGuildPveReset = 10;
    public const int eGuildDescUpdate = 11;
    public const int eGuildAuctionOutbid = 12;
    public const int eOperation = 1024;
    public const int eNotification_Max = 1025;
    private int _value;
    public ENotificationType() { _value = 0; }
    public ENotificationType(int v) { _value = v; }
    public static void Write(Packet ins, ENotificationType v) { ins.WriteInt(v._value); }
    public static void Read(Packet os, out ENotificationType v) { v = new ENotificationType(); v._value = os.ReadInt(); }
    public int Get() { return _value; }
    public void Set(int v) { _value = v; }
    public string GetString() { return _value.ToString(); }
}

/// <summary>
/// A shop entry of three ints, written in the order Id, BuyCount, Postion. There is no constructor
/// logic, so all three start at 0.
/// </summary>
public class ShopItem_struct
{
    public int Id;
    public int BuyCount;
    public int Postion;
    
    public ShopItem_struct() {}

    public static void Write(Packet os, ShopItem_struct v)
    {
        os.WriteInt(v.Id);
        os.WriteInt(v.BuyCount);
        os.WriteInt(v.Postion);
    }

    public static void Read(Packet ins, out ShopItem_struct v)
    {
        v = new ShopItem_struct();
        v.Id = ins.ReadInt();
        v.BuyCount = ins.ReadInt();
        v.Postion = ins.ReadInt();
    }
}

/// <summary>
/// Count-prefixed list of shop entries. An empty list is written as the single int 0, and reading a
/// count of 0 returns an empty list.
/// </summary>
public class vectorShopItems : System.Collections.ArrayList
{
    public vectorShopItems() {}

    public static void Write(Packet os, vectorShopItems v)
    {
        os.WriteInt(v.Count);
        foreach (ShopItem_struct item in v)
        {
            ShopItem_struct.Write(os, item);
        }
    }

    public static void Read(Packet ins, out vectorShopItems v)
    {
        v = new vectorShopItems();
        int size = ins.ReadInt();
        ShopItem_struct item;
        for (int i = 0; i < size; i++)
        {
            ShopItem_struct.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Shop state record. ShopItemsJson is declared first but serialized last, after the two uint times
/// and the refresh count. The wire layout follows Write, not the declaration order.
/// </summary>
public class ShopData_struct
{
    public string ShopItemsJson = string.Empty;
    public uint ManuallyRefreshTime;
    public uint NextRefreshTime;
    public int RefreshCount;
    
    public ShopData_struct()
    {
        ManuallyRefreshTime = 0;
        NextRefreshTime = 0;
        RefreshCount = 0;
    }

    public static void Write(Packet os, ShopData_struct v)
    {
        // The two time fields go through WriteUint and ReadUint, not the int methods. The matching
        // pair must be kept on both sides so the unsigned values round-trip unchanged.
        os.WriteUint(v.ManuallyRefreshTime);
        os.WriteUint(v.NextRefreshTime);
        os.WriteInt(v.RefreshCount);
        os.WriteString(v.ShopItemsJson);
    }

    public static void Read(Packet ins, out ShopData_struct v)
    {
        v = new ShopData_struct();
        v.ManuallyRefreshTime = ins.ReadUint();
        v.NextRefreshTime = ins.ReadUint();
        v.RefreshCount = ins.ReadInt();
        v.ShopItemsJson = ins.ReadString();
    }
}

/// <summary>
/// Activity record kind. It is the only wrapper in this file that overrides Equals and GetHashCode,
/// so two instances holding the same value compare equal and hash alike. That lets it work as a
/// dictionary key or in Contains, whereas the other wrappers compare by reference.
/// </summary>
public class EActivityRecType
{
    public const int eActivityRecType_Min = 0;
    public const int eActivityRecType_Recharge = 1;
    public const int eActivityRecType_GoldSpend = 2;
    public const int eActivityRecType_DailyRecharge = 3;
    public const int eActivityRecType_DailyGoldSpend = 4;
    public const int eActivityRecType_DailyDraw = 5;
    public const int eActivityRecType_Draw = 6;
    /// <summary>
    /// Values 7 through 13 have no named constant. Read still accepts them, because no wrapper here
    /// validates its int.
    /// </summary>
    public const int eActivityRecType_FunctionalMonthCard = 14;
    public const int eActivityRecType_Max = 15;
    private int _value;
    public EActivityRecType() { _value = 0; }
    public EActivityRecType(int v) { _value = v; }
    public static void Write(Packet ins, EActivityRecType v) { ins.WriteInt(v._value); }
    public static void Read(Packet os, out EActivityRecType v) { v = new EActivityRecType(); v._value = os.ReadInt(); }
    public int Get() { return _value; }
    public void Set(int v) { _value = v; }
    public string GetString() { return _value.ToString(); }
    /// <summary>
    /// The is check makes Equals return false for null or any other type. The hash is the raw value
    /// itself, so Recharge hashes to 1 and DailyDraw to 5.
    /// </summary>
    public override bool Equals(object o) { return o is EActivityRecType && ((EActivityRecType)o)._value == _value; }
    public override int GetHashCode() { return _value; }
}

/// <summary>
/// Reward record holding a single int id, which is also its entire wire form.
/// </summary>
public class SActivityRewardRec
{
    public int id;
    
    public SActivityRewardRec()
    {
        id = 0;
    }

    public static void Write(Packet os, SActivityRewardRec v)
    {
        os.WriteInt(v.id);
    }

    public static void Read(Packet ins, out SActivityRewardRec v)
    {
        v = new SActivityRewardRec();
        v.id = ins.ReadInt();
    }
}

/// <summary>
/// Int-keyed map of reward records, written as a count and then each key followed by its record.
/// The key and the record's id are written separately, and Read stores both as they arrive.
/// </summary>
public class ActivityRewardRecMap : Dictionary<int, SActivityRewardRec>
{
    public ActivityRewardRecMap() {}

    public static void Write(Packet os, ActivityRewardRecMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SActivityRewardRec> item in v)
        {
            os.WriteInt(item.Key);
            SActivityRewardRec.Write(os, item.Value);
        }
    }

    public static void Read(Packet ins, out ActivityRewardRecMap v)
    {
        v = new ActivityRewardRecMap();
        int size = ins.ReadInt();
        int key;
        SActivityRewardRec value;
        for (int i = 0; i < size; i++)
        {
            key = ins.ReadInt();
            SActivityRewardRec.Read(ins, out value);
            // A repeated key in the stream makes Add throw, so one duplicate aborts reading the
            // whole enclosing SActivityRecData.
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Nests a reward map, which makes activity data two levels deep: ActivityRecMap to
/// SActivityRecData to ActivityRewardRecMap. For example, one activity holding two rewards is
/// written as int 1, key, long activityID, int num, int 2, key, id, key, id.
/// </summary>
public class SActivityRecData
{
    public long activityID;
    public int num;
    public ActivityRewardRecMap rewardMap;
    
    /// <summary>
    /// rewardMap is left null here, so a locally built instance must set it before being written.
    /// </summary>
    public SActivityRecData()
    {
        activityID = 0;
        num = 0;
    }

    public static void Write(Packet os, SActivityRecData v)
    {
        os.WriteLong(v.activityID);
        os.WriteInt(v.num);
        ActivityRewardRecMap.Write(os, v.rewardMap);
    }

    public static void Read(Packet ins, out SActivityRecData v)
    {
        v = new SActivityRecData();
        v.activityID = ins.ReadLong();
        v.num = ins.ReadInt();
        ActivityRewardRecMap.Read(ins, out v.rewardMap);
    }
}

/// <summary>
/// Outer int-keyed map of activity records. Each value carries its own nested count-prefixed reward
/// map, so the stream length grows with both levels.
/// </summary>
public class ActivityRecMap : Dictionary<int, SActivityRecData>
{
    public ActivityRecMap() {}

    public static void Write(Packet os, ActivityRecMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SActivityRecData> item in v)
        {
            os.WriteInt(item.Key);
            SActivityRecData.Write(os, item.Value);
        }
    }

    public static void Read(Packet ins, out ActivityRecMap v)
    {
        v = new ActivityRecMap();
        int size = ins.ReadInt();
        int key;
        SActivityRecData value;
        for (int i = 0; i < size; i++)
        {
            key = ins.ReadInt();
            SActivityRecData.Read(ins, out value);
            // Duplicate outer keys throw here, in the same way as in the reward map.
            v.Add(key, value);
        }
    }
}

/// <summary>
/// Fight mode wrapper. Its default of 0 is Fight5_FightNormal, and values other than 0 and 1 are
/// stored unchanged by Read.
/// </summary>
public class Fight5_FightType
{
    public const int Fight5_FightNormal = 0;
    public const int Fight5_FightSuper = 1;
    private int _value;
    public Fight5_FightType() { _value = 0; }
    public Fight5_FightType(int v) { _value = v; }
    public static void Write(Packet ins, Fight5_FightType v) { ins.WriteInt(v._value); }
    public static void Read(Packet os, out Fight5_FightType v) { v = new Fight5_FightType(); v._value = os.ReadInt(); }
    public int Get() { return _value; }
    public void Set(int v) { _value = v; }
    public string GetString() { return _value.ToString(); }
}

/// <summary>
/// Opponent summary. Three strings are interleaved with ints and a card array, so each string's
/// encoded length determines where the next field begins.
/// </summary>
public class Fight5_Opponent_Data
{
    public string Nickname = string.Empty;
    public int Level;
    public int MaxPower;
    public SDefCardArrayInfo DefenseCards;
    public string GuildName = string.Empty;
    public int PvpRank;
    public int Fight5TodayRank;
    public string ServerName = string.Empty;
    
    /// <summary>
    /// DefenseCards starts null, while the string fields start as empty strings rather than null.
    /// </summary>
    public Fight5_Opponent_Data() {}

    public static void Write(Packet os, Fight5_Opponent_Data v)
    {
        os.WriteString(v.Nickname);
        os.WriteInt(v.Level);
        os.WriteInt(v.MaxPower);
        SDefCardArrayInfo.Write(os, v.DefenseCards);
        os.WriteString(v.GuildName);
        os.WriteInt(v.PvpRank);
        os.WriteInt(v.Fight5TodayRank);
        os.WriteString(v.ServerName);
    }

    public static void Read(Packet ins, out Fight5_Opponent_Data v)
    {
        v = new Fight5_Opponent_Data();
        v.Nickname = ins.ReadString();
        v.Level = ins.ReadInt();
        v.MaxPower = ins.ReadInt();
        SDefCardArrayInfo.Read(ins, out v.DefenseCards);
        v.GuildName = ins.ReadString();
        v.PvpRank = ins.ReadInt();
        v.Fight5TodayRank = ins.ReadInt();
        v.ServerName = ins.ReadString();
    }
}

/// <summary>
/// Count-prefixed opponent list, used inside Fight5_Data.
/// </summary>
public class vectorFight5_Opponent_Data : System.Collections.ArrayList
{
    public vectorFight5_Opponent_Data() {}

    public static void Write(Packet os, vectorFight5_Opponent_Data v)
    {
        os.WriteInt(v.Count);
        foreach (Fight5_Opponent_Data item in v)
        {
            Fight5_Opponent_Data.Write(os, item);
        }
    }

    public static void Read(Packet ins, out vectorFight5_Opponent_Data v)
    {
        v = new vectorFight5_Opponent_Data();
        int size = ins.ReadInt();
        Fight5_Opponent_Data item;
        for (int i = 0; i < size; i++)
        {
            Fight5_Opponent_Data.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Full state for the Fight5 mode. NextRecoverTime, CurrentRoundOpenCardWhich, Round5LoseTime and
/// OverTime travel as uint, and the other scalars as int. The opponent list sits second to last, so
/// where Fight5Money is read depends on how many opponents, and how long their strings, came before
/// it.
/// </summary>
public class Fight5_Data
{
    public int SelectScore;
    public int NumberOfAttack;
    public uint NextRecoverTime;
    public int WhichDay;
    public int WorldRankings;
    public int WorldScore;
    public int TodayRankings;
    public int TodayScore;
    public int CurrentRound;
    public int CurrentRoundOpenCardCount;
    public uint CurrentRoundOpenCardWhich;
    public Fight5_FightType CurrentRoundFightType;
    public int CurrentRoundScore;
    public uint Round5LoseTime;
    public uint OverTime;
    public vectorFight5_Opponent_Data OpponentData;
    public int Fight5Money;
    
    /// <summary>
    /// Every scalar is zeroed here. CurrentRoundFightType and OpponentData are not created and
    /// remain null until assigned or read.
    /// </summary>
    public Fight5_Data()
    {
        SelectScore = 0;
        NumberOfAttack = 0;
        NextRecoverTime = 0;
        WhichDay = 0;
        WorldRankings = 0;
        WorldScore = 0;
        TodayRankings = 0;
        TodayScore = 0;
        CurrentRound = 0;
        CurrentRoundOpenCardCount = 0;
        CurrentRoundOpenCardWhich = 0;
        CurrentRoundScore = 0;
        Round5LoseTime = 0;
        OverTime = 0;
        Fight5Money = 0;
    }

    public static void Write(Packet os, Fight5_Data v)
    {
        os.WriteInt(v.SelectScore);
        os.WriteInt(v.NumberOfAttack);
        os.WriteUint(v.NextRecoverTime);
        os.WriteInt(v.WhichDay);
        os.WriteInt(v.WorldRankings);
        os.WriteInt(v.WorldScore);
        os.WriteInt(v.TodayRankings);
        os.WriteInt(v.TodayScore);
        os.WriteInt(v.CurrentRound);
        os.WriteInt(v.CurrentRoundOpenCardCount);
        os.WriteUint(v.CurrentRoundOpenCardWhich);
        Fight5_FightType.Write(os, v.CurrentRoundFightType);
        os.WriteInt(v.CurrentRoundScore);
        os.WriteUint(v.Round5LoseTime);
        os.WriteUint(v.OverTime);
        // The variable-length opponent list is written before the final int, so Read must decode
        // it completely before it can reach Fight5Money.
        vectorFight5_Opponent_Data.Write(os, v.OpponentData);
        os.WriteInt(v.Fight5Money);
    }

    public static void Read(Packet ins, out Fight5_Data v)
    {
        v = new Fight5_Data();
        v.SelectScore = ins.ReadInt();
        v.NumberOfAttack = ins.ReadInt();
        v.NextRecoverTime = ins.ReadUint();
        v.WhichDay = ins.ReadInt();
        v.WorldRankings = ins.ReadInt();
        v.WorldScore = ins.ReadInt();
        v.TodayRankings = ins.ReadInt();
        v.TodayScore = ins.ReadInt();
        v.CurrentRound = ins.ReadInt();
        v.CurrentRoundOpenCardCount = ins.ReadInt();
        v.CurrentRoundOpenCardWhich = ins.ReadUint();
        Fight5_FightType.Read(ins, out v.CurrentRoundFightType);
        v.CurrentRoundScore = ins.ReadInt();
        v.Round5LoseTime = ins.ReadUint();
        v.OverTime = ins.ReadUint();
        vectorFight5_Opponent_Data.Read(ins, out v.OpponentData);
        v.Fight5Money = ins.ReadInt();
    }
}

/// <summary>
/// Pair of ints, BagId then Slot, both defaulting to 0.
/// </summary>
public class Fight5_StartAttackCardInfo
{
    public int BagId;
    public int Slot;
    
    public Fight5_StartAttackCardInfo()
    {
        BagId = 0;
        Slot = 0;
    }

    public static void Write(Packet os, Fight5_StartAttackCardInfo v)
    {
        os.WriteInt(v.BagId);
        os.WriteInt(v.Slot);
    }

    public static void Read(Packet ins, out Fight5_StartAttackCardInfo v)
    {
        v = new Fight5_StartAttackCardInfo();
        v.BagId = ins.ReadInt();
        v.Slot = ins.ReadInt();
    }
}

/// <summary>
/// Ranking row. Rank, Level and Score default to 0, and the two strings default to empty. The field
/// order is int, string, int, int, string.
/// </summary>
public class Fight5_RankingsData
{
    public int Rank;
    public string Nickname = string.Empty;
    public int Level;
    public int Score;
    public string GuildName = string.Empty;
    
    public Fight5_RankingsData()
    {
        Rank = 0;
        Level = 0;
        Score = 0;
    }

    public static void Write(Packet os, Fight5_RankingsData v)
    {
        os.WriteInt(v.Rank);
        os.WriteString(v.Nickname);
        os.WriteInt(v.Level);
        os.WriteInt(v.Score);
        os.WriteString(v.GuildName);
    }

    public static void Read(Packet ins, out Fight5_RankingsData v)
    {
        v = new Fight5_RankingsData();
        v.Rank = ins.ReadInt();
        v.Nickname = ins.ReadString();
        v.Level = ins.ReadInt();
        v.Score = ins.ReadInt();
        v.GuildName = ins.ReadString();
    }
}

/// <summary>
/// Reward row made of a long pid, a nickname and an int rank, in that wire order.
/// </summary>
public class Fight5_RankRewardData
{
    public long pid;
    public string nickname = string.Empty;
    public int rank;
    
    public Fight5_RankRewardData() {}

    public static void Write(Packet os, Fight5_RankRewardData v)
    {
        os.WriteLong(v.pid);
        os.WriteString(v.nickname);
        os.WriteInt(v.rank);
    }

    public static void Read(Packet ins, out Fight5_RankRewardData v)
    {
        v = new Fight5_RankRewardData();
        v.pid = ins.ReadLong();
        v.nickname = ins.ReadString();
        v.rank = ins.ReadInt();
    }
}

/// <summary>
/// Count-prefixed ranking list. Rows come back in stream order, so any order set by the writer is
/// preserved by Read.
/// </summary>
public class vectorFight5_RankingsList : System.Collections.ArrayList
{
    public vectorFight5_RankingsList() {}

    public static void Write(Packet os, vectorFight5_RankingsList v)
    {
        os.WriteInt(v.Count);
        foreach (Fight5_RankingsData item in v)
        {
            Fight5_RankingsData.Write(os, item);
        }
    }

    public static void Read(Packet ins, out vectorFight5_RankingsList v)
    {
        v = new vectorFight5_RankingsList();
        int size = ins.ReadInt();
        Fight5_RankingsData item;
        for (int i = 0; i < size; i++)
        {
            Fight5_RankingsData.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Count-prefixed list of bag and slot pairs, following the same pattern as the other list
/// wrappers.
/// </summary>
public class vectorFight5_StartAttackCardInfo : System.Collections.ArrayList
{
    public vectorFight5_StartAttackCardInfo() {}

    public static void Write(Packet os, vectorFight5_StartAttackCardInfo v)
    {
        os.WriteInt(v.Count);
        foreach (Fight5_StartAttackCardInfo item in v)
        {
            Fight5_StartAttackCardInfo.Write(os, item);
        }
    }

    public static void Read(Packet ins, out vectorFight5_StartAttackCardInfo v)
    {
        v = new vectorFight5_StartAttackCardInfo();
        int size = ins.ReadInt();
        Fight5_StartAttackCardInfo item;
        for (int i = 0; i < size; i++)
        {
            Fight5_StartAttackCardInfo.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Count-prefixed list of reward rows, following the same pattern.
/// </summary>
public class vectorFight5_RankRewardData : System.Collections.ArrayList
{
    public vectorFight5_RankRewardData() {}

    public static void Write(Packet os, vectorFight5_RankRewardData v)
    {
        os.WriteInt(v.Count);
        foreach (Fight5_RankRewardData item in v)
        {
            Fight5_RankRewardData.Write(os, item);
        }
    }

    public static void Read(Packet ins, out vectorFight5_RankRewardData v)
    {
        v = new vectorFight5_RankRewardData();
        int size = ins.ReadInt();
        Fight5_RankRewardData item;
        for (int i = 0; i < size; i++)
        {
            Fight5_RankRewardData.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Player snapshot. Two strings precede the long PID, and the card array comes last. The level,
/// power and PvP rank ints are zeroed by the constructor, while PlayerDefCardArray stays null.
/// </summary>
public class Fight5_PlayerData
{
    public string ServerName = string.Empty;
    public string Account = string.Empty;
    public long PID;
    public string PlayerName = string.Empty;
    public string PlayerGuildName = string.Empty;
    public int PlayerLevel;
    public int PlayerMaxPower;
    public int PlayerPvpRank;
    public SDefCardArrayInfo PlayerDefCardArray;
    
    public Fight5_PlayerData()
    {
        PlayerLevel = 0;
        PlayerMaxPower = 0;
        PlayerPvpRank = 0;
    }

    public static void Write(Packet os, Fight5_PlayerData v)
    {
        os.WriteString(v.ServerName);
        os.WriteString(v.Account);
        os.WriteLong(v.PID);
        os.WriteString(v.PlayerName);
        os.WriteString(v.PlayerGuildName);
        os.WriteInt(v.PlayerLevel);
        os.WriteInt(v.PlayerMaxPower);
        os.WriteInt(v.PlayerPvpRank);
        SDefCardArrayInfo.Write(os, v.PlayerDefCardArray);
    }

    public static void Read(Packet ins, out Fight5_PlayerData v)
    {
        v = new Fight5_PlayerData();
        v.ServerName = ins.ReadString();
        v.Account = ins.ReadString();
        v.PID = ins.ReadLong();
        v.PlayerName = ins.ReadString();
        v.PlayerGuildName = ins.ReadString();
        v.PlayerLevel = ins.ReadInt();
        v.PlayerMaxPower = ins.ReadInt();
        v.PlayerPvpRank = ins.ReadInt();
        SDefCardArrayInfo.Read(ins, out v.PlayerDefCardArray);
    }
}

/// <summary>
/// Count-prefixed player list, with elements cast from the untyped ArrayList as they are written.
/// </summary>
public class vectorFight5_PlayerData : System.Collections.ArrayList
{
    public vectorFight5_PlayerData() {}

    public static void Write(Packet os, vectorFight5_PlayerData v)
    {
        os.WriteInt(v.Count);
        foreach (Fight5_PlayerData item in v)
        {
            Fight5_PlayerData.Write(os, item);
        }
    }

    public static void Read(Packet ins, out vectorFight5_PlayerData v)
    {
        v = new vectorFight5_PlayerData();
        int size = ins.ReadInt();
        Fight5_PlayerData item;
        for (int i = 0; i < size; i++)
        {
            Fight5_PlayerData.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// An account string, an int level and a bool flag, written with WriteBool last. The constructor
/// sets level to 1, but Read replaces it with the streamed value.
/// </summary>
public class SAccountLevel
{
    public string account = string.Empty;
    public int level;
    public bool isFirst;
    
    public SAccountLevel() { level = 1; }

    public static void Write(Packet os, SAccountLevel v)
    {
        os.WriteString(v.account);
        os.WriteInt(v.level);
        os.WriteBool(v.isFirst);
    }

    public static void Read(Packet ins, out SAccountLevel v)
    {
        v = new SAccountLevel();
        v.account = ins.ReadString();
        v.level = ins.ReadInt();
        v.isFirst = ins.ReadBool();
    }
}

/// <summary>
/// Count-prefixed list of account levels. An element that is not an SAccountLevel throws
/// InvalidCastException during Write.
/// </summary>
public class VectorAccountLevel : System.Collections.ArrayList
{
    public VectorAccountLevel() {}

    public static void Write(Packet os, VectorAccountLevel v)
    {
        os.WriteInt(v.Count);
        foreach (SAccountLevel item in v)
        {
            SAccountLevel.Write(os, item);
        }
    }

    public static void Read(Packet ins, out VectorAccountLevel v)
    {
        v = new VectorAccountLevel();
        int size = ins.ReadInt();
        SAccountLevel item;
        for (int i = 0; i < size; i++)
        {
            SAccountLevel.Read(ins, out item);
            v.Add(item);
        }
    }
}

/// <summary>
/// Map activity settings. beginTime and endTime are uint, and the other scalars are int. rewardVec
/// sits in the middle of the record, so the positions of dropRate, vipMin, vipMax, hope and
/// attackCount all depend on its length.
/// </summary>
public class SMapActivityData
{
    public int mapID;
    public uint beginTime;
    public uint endTime;
    public int cardDropNum;
    public int equipDropNum;
    public int materialDropNum;
    public VecItemInfoSimple rewardVec;
    public int dropRate;
    public int vipMin;
    public int vipMax;
    public int hope;
    public int attackCount;
    
    /// <summary>
    /// The constructor sets nothing, so rewardVec is null until assigned or filled by Read.
    /// </summary>
    public SMapActivityData() {}

    public static void Write(Packet os, SMapActivityData v)
    {
        os.WriteInt(v.mapID);
        os.WriteUint(v.beginTime);
        os.WriteUint(v.endTime);
        os.WriteInt(v.cardDropNum);
        os.WriteInt(v.equipDropNum);
        os.WriteInt(v.materialDropNum);
        VecItemInfoSimple.Write(os, v.rewardVec);
        os.WriteInt(v.dropRate);
        os.WriteInt(v.vipMin);
        os.WriteInt(v.vipMax);
        os.WriteInt(v.hope);
        os.WriteInt(v.attackCount);
    }

    public static void Read(Packet ins, out SMapActivityData v)
    {
        v = new SMapActivityData();
        v.mapID = ins.ReadInt();
        v.beginTime = ins.ReadUint();
        v.endTime = ins.ReadUint();
        v.cardDropNum = ins.ReadInt();
        v.equipDropNum = ins.ReadInt();
        v.materialDropNum = ins.ReadInt();
        // The reward vector must be fully read before dropRate, matching the order in which Write
        // emitted it.
        VecItemInfoSimple.Read(ins, out v.rewardVec);
        v.dropRate = ins.ReadInt();
        v.vipMin = ins.ReadInt();
        v.vipMax = ins.ReadInt();
        v.hope = ins.ReadInt();
        v.attackCount = ins.ReadInt();
    }
}
