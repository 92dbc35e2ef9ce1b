/*
 * Defines records that are carried through Packet, each paired with static Write and Read methods
 * that put fields into the stream and take them back out in one fixed sequence. Records nest: each
 * collection class writes an int count and then each key and element by calling the element type's
 * Write. Its Read rebuilds them in the same sequence, so every Read must consume exactly what its
 * matching Write produced. The integer-wrapper classes carry a single int through the same path.
 * Types suffixed _old have their own Write/Read pairs, whose sequence differs from the unsuffixed
 * type wherever their declared fields differ.
 */
using System;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Friend record whose wire sequence ends with the nested card record. It has no
/// expeditionUsedTime, totalSendEnergy or guildName, so a stream written by SFriendInfo.Write
/// cannot be read back with this Read.
/// </summary>
public class SFriendInfo_old
{
	public int level;
	public bool onlineflag;
	public int sendValue;
	public long sendTime;
	public int recvValue;
	public long recvTime;
	public long lastLoginTime;
	public long cardUsedTime;
	public SFriendCardInfo_Old cardInfo;
	
	/// <summary>
	/// Strings start empty rather than null, so a record built with the constructor carries empty
	/// strings into each WriteString call.
	/// </summary>
	public string nickname = string.Empty;
	public string account = string.Empty;
	public string serverName = string.Empty;
	/// <summary>
	/// Sets level to 1 and the counters and times to 0. cardInfo stays null until Read fills it or
	/// the caller assigns it.
	/// </summary>
	public	SFriendInfo_old ()
	{
		level = ((int)(1));
		onlineflag = ((bool)(false));
		sendValue = ((int)(0));
		sendTime = ((long)(0));
		recvValue = ((int)(0));
		recvTime = ((long)(0));
		lastLoginTime = ((long)(0));
		cardUsedTime = ((long)(0));
	}
	/// <summary>
	/// The sequence does not follow declaration order: nickname, account, level, onlineflag and
	/// serverName come first, then the send and receive values and times, then the nested card
	/// record. Read below must list exactly the same sequence.
	/// </summary>
	public static void Write(Packet os,  SFriendInfo_old v)
	{
		os.WriteString(v.nickname);
		os.WriteString(v.account);
		os.WriteInt(v.level);
		os.WriteBool(v.onlineflag);
		os.WriteString(v.serverName);
		os.WriteInt(v.sendValue);
		os.WriteLong(v.sendTime);
		os.WriteInt(v.recvValue);
		os.WriteLong(v.recvTime);
		os.WriteLong(v.lastLoginTime);
		os.WriteLong(v.cardUsedTime);
		SFriendCardInfo_Old.Write(os,  v.cardInfo);
	}
	public static void Read(Packet ins, out SFriendInfo_old v)
	{
		// Read starts from a constructed object, and every declared field is then overwritten from
		// the stream. The constructor defaults therefore only survive for records built locally.
		v = new SFriendInfo_old();
		v.nickname = ins.ReadString();
		v.account = ins.ReadString();
		v.level =  ins.ReadInt();
		v.onlineflag =  ins.ReadBool();
		v.serverName = ins.ReadString();
		v.sendValue =  ins.ReadInt();
		v.sendTime =  ins.ReadLong();
		v.recvValue =  ins.ReadInt();
		v.recvTime =  ins.ReadLong();
		v.lastLoginTime =  ins.ReadLong();
		v.cardUsedTime =  ins.ReadLong();
		SFriendCardInfo_Old.Read(ins,out v.cardInfo);
	}
}

/// <summary>
/// Friend record with the same leading fields as SFriendInfo_old. expeditionUsedTime is inserted
/// before the card record, and totalSendEnergy and guildName are appended after it.
/// </summary>
public class SFriendInfo
{
	public int level;
	public bool onlineflag;
	public int sendValue;
	public long sendTime;
	public int recvValue;
	public long recvTime;
	public long lastLoginTime;
	public long cardUsedTime;
	public long expeditionUsedTime;
	public SFriendCardInfo cardInfo;
	
	public string nickname = string.Empty;
	public string account = string.Empty;
	public string serverName = string.Empty;
	public int totalSendEnergy;
	public string guildName= string.Empty;
	public	SFriendInfo ()
	{
		level = ((int)(1));
		onlineflag = ((bool)(false));
		sendValue = ((int)(0));
		sendTime = ((long)(0));
		recvValue = ((int)(0));
		recvTime = ((long)(0));
		lastLoginTime = ((long)(0));
		cardUsedTime = ((long)(0));
		expeditionUsedTime = ((long)(0));
		totalSendEnergy = ((int)(0));
	}
	/// <summary>
	/// After cardUsedTime come expeditionUsedTime as a long, then the SFriendCardInfo record, then
	/// totalSendEnergy as an int and guildName as a string. Moving any of these shifts every later
	/// field for the reader.
	/// </summary>
	public static void Write(Packet os,  SFriendInfo v)
	{
		os.WriteString(v.nickname);
		os.WriteString(v.account);
		os.WriteInt(v.level);
		os.WriteBool(v.onlineflag);
		os.WriteString(v.serverName);
		os.WriteInt(v.sendValue);
		os.WriteLong(v.sendTime);
		os.WriteInt(v.recvValue);
		os.WriteLong(v.recvTime);
		os.WriteLong(v.lastLoginTime);
		os.WriteLong(v.cardUsedTime);
		os.WriteLong(v.expeditionUsedTime);
		SFriendCardInfo.Write(os,  v.cardInfo);
		os.WriteInt(v.totalSendEnergy);
		os.WriteString(v.guildName);
	}
	public static void Read(Packet ins, out SFriendInfo v)
	{
		v = new SFriendInfo();
		v.nickname = ins.ReadString();
		v.account = ins.ReadString();
		v.level =  ins.ReadInt();
		v.onlineflag =  ins.ReadBool();
		v.serverName = ins.ReadString();
		v.sendValue =  ins.ReadInt();
		v.sendTime =  ins.ReadLong();
		v.recvValue =  ins.ReadInt();
		v.recvTime =  ins.ReadLong();
		v.lastLoginTime =  ins.ReadLong();
		v.cardUsedTime =  ins.ReadLong();
		v.expeditionUsedTime = ins.ReadLong();
		SFriendCardInfo.Read(ins,out v.cardInfo);
		v.totalSendEnergy = ins.ReadInt();
		v.guildName = ins.ReadString();
	}
}

/// <summary>
/// String-keyed map, written as an int count followed by a key string and a friend record for each
/// pair.
/// </summary>
public class mapFriendInfos: Dictionary<string, SFriendInfo>
{
	public	mapFriendInfos ()
	{
	}
	public static void Write(Packet os,  mapFriendInfos v)
	{
		// The count comes first so Read knows how many pairs to consume. v must not be null,
		// because Count is read from it.
		os.WriteInt(v.Count);
		// Pairs go out in the dictionary's enumeration order, which is not sorted by key. Read
		// restores the same set of pairs whatever their order.
		foreach(KeyValuePair<string, SFriendInfo> each in v){
			os.WriteString(each.Key);
			SFriendInfo.Write(os,  each.Value);
		}
	}
	public static void Read(Packet ins, out mapFriendInfos v)
	{
		v = new mapFriendInfos();
		// A count of zero or less skips the loop and yields an empty map. If the stream repeats a
		// key, Dictionary.Add throws ArgumentException and the read stops there.
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			string _key;
			_key = ins.ReadString();
			SFriendInfo _val;
			SFriendInfo.Read(ins,out _val);
			v.Add(_key, _val);
		}
	}
}

/// <summary>
/// Untyped ArrayList meant to hold SFriendInfo items. The typed foreach in Write casts each
/// element, so an element of any other type throws InvalidCastException while writing.
/// </summary>
public class vectorFriendInfos: ArrayList
{
	public	vectorFriendInfos ()
	{
	}
	public static void Write(Packet os,  vectorFriendInfos v)
	{
		os.WriteInt(v.Count);
		foreach(SFriendInfo each in v){
			SFriendInfo.Write(os,  each);
		}
	}
	public static void Read(Packet ins, out vectorFriendInfos v)
	{
		v = new vectorFriendInfos();
		// Items are appended in stream order, so list order survives a round trip.
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			SFriendInfo _item;
			SFriendInfo.Read(ins,out _item);
			v.Add(_item);
		}
	}
}

/// <summary>
/// Friend request record. Its wire order is nickname, level, account, whereas SFriendInfo puts
/// account before level.
/// </summary>
public class SFriendApplyInfo
{
	public int level;
	public SFriendCardInfo cardInfo;
	public long applyTime;
	
	public string nickname = string.Empty;
	public string account = string.Empty;
	public string guildName = string.Empty; 
	/// <summary>
	/// Only level gets a non-zero default (1). applyTime starts at 0 and cardInfo at null.
	/// </summary>
	public	SFriendApplyInfo ()
	{
		level = ((int)(1));
	}
	public static void Write(Packet os,  SFriendApplyInfo v)
	{
		os.WriteString(v.nickname);
		os.WriteInt(v.level);
		os.WriteString(v.account);
		SFriendCardInfo.Write(os,  v.cardInfo);
		os.WriteLong(v.applyTime);
		os.WriteString(v.guildName);
	}
	public static void Read(Packet ins, out SFriendApplyInfo v)
	{
		v = new SFriendApplyInfo();
		v.nickname = ins.ReadString();
		v.level =  ins.ReadInt();
		v.account = ins.ReadString();
		SFriendCardInfo.Read(ins,out v.cardInfo);
		v.applyTime = ins.ReadLong();
		v.guildName = ins.ReadString();
	}
}

/// <summary>
/// Same count-then-pairs layout as mapFriendInfos, with SFriendApplyInfo values. SRelationInfo uses
/// this type for both applyMap and beApplyMap.
/// </summary>
public class mapFriendApplyInfos: Dictionary<string, SFriendApplyInfo>
{
	public	mapFriendApplyInfos ()
	{
	}
	public static void Write(Packet os,  mapFriendApplyInfos v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<string, SFriendApplyInfo> each in v){
			os.WriteString(each.Key);
			SFriendApplyInfo.Write(os,  each.Value);
		}
	}
	public static void Read(Packet ins, out mapFriendApplyInfos v)
	{
		v = new mapFriendApplyInfos();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			string _key;
			_key = ins.ReadString();
			SFriendApplyInfo _val;
			SFriendApplyInfo.Read(ins,out _val);
			v.Add(_key, _val);
		}
	}
}

/// <summary>
/// Request record that ends after the card record. Compared with SFriendApplyInfo it has no
/// applyTime or guildName, and it nests SFriendCardInfo_Old.
/// </summary>
public class SFriendApplyInfo_old
{
	public int level;
	public SFriendCardInfo_Old cardInfo;
	
	public string nickname = string.Empty;
	public string account = string.Empty;
	public	SFriendApplyInfo_old ()
	{
		level = ((int)(1));
	}
	public static void Write(Packet os,  SFriendApplyInfo_old v)
	{
		os.WriteString(v.nickname);
		os.WriteInt(v.level);
		os.WriteString(v.account);
		SFriendCardInfo_Old.Write(os,  v.cardInfo);
	}
	public static void Read(Packet ins, out SFriendApplyInfo_old v)
	{
		v = new SFriendApplyInfo_old();
		v.nickname = ins.ReadString();
		v.level =  ins.ReadInt();
		v.account = ins.ReadString();
		SFriendCardInfo_Old.Read(ins,out v.cardInfo);
	}
}

/// <summary>
/// String-keyed map of SFriendApplyInfo_old records, with the same count-then-pairs layout.
/// </summary>
public class mapFriendApplyInfos_old: Dictionary<string, SFriendApplyInfo_old>
{
	public	mapFriendApplyInfos_old ()
	{
	}
	public static void Write(Packet os,  mapFriendApplyInfos_old v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<string, SFriendApplyInfo_old> each in v){
			os.WriteString(each.Key);
			SFriendApplyInfo_old.Write(os,  each.Value);
		}
	}
	public static void Read(Packet ins, out mapFriendApplyInfos_old v)
	{
		v = new mapFriendApplyInfos_old();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			string _key;
			_key = ins.ReadString();
			SFriendApplyInfo_old _val;
			SFriendApplyInfo_old.Read(ins,out _val);
			v.Add(_key, _val);
		}
	}
}

/// <summary>
/// Aggregates friend counters and three maps. The five ints are written first, in declaration
/// order, followed by friendMap, applyMap and beApplyMap.
/// </summary>
public class SRelationInfo
{
	public int deleteNum;
	public int friendMaxNum;
	
	public int getEnergyNum;
	/// <summary>
	/// curFriendNum and curBeApplyNum are stored and sent as their own ints. Nothing here ties them
	/// to friendMap.Count or beApplyMap.Count, so callers must keep them in step.
	/// </summary>
	public int curFriendNum;
	
	public int curBeApplyNum;
	public mapFriendInfos friendMap;
	public mapFriendApplyInfos applyMap;
	public mapFriendApplyInfos beApplyMap;
	/// <summary>
	/// friendMaxNum defaults to 10. The three maps stay null, so a record built here needs them
	/// assigned before Write, because each map writer reads Count from its argument.
	/// </summary>
	public	SRelationInfo ()
	{
		deleteNum = ((int)(0));
		friendMaxNum = ((int)(10));
		getEnergyNum = ((int)(0));
		curFriendNum = ((int)(0));
		curBeApplyNum = ((int)(0));
	}
	public static void Write(Packet os,  SRelationInfo v)
	{
		os.WriteInt(v.deleteNum);
		os.WriteInt(v.friendMaxNum);
		os.WriteInt(v.getEnergyNum);
		os.WriteInt(v.curFriendNum);
		os.WriteInt(v.curBeApplyNum);
		mapFriendInfos.Write(os,  v.friendMap);
		mapFriendApplyInfos.Write(os,  v.applyMap);
		mapFriendApplyInfos.Write(os,  v.beApplyMap);
	}
	public static void Read(Packet ins, out SRelationInfo v)
	{
		v = new SRelationInfo();
		v.deleteNum =  ins.ReadInt();
		v.friendMaxNum =  ins.ReadInt();
		v.getEnergyNum =  ins.ReadInt();
		v.curFriendNum =  ins.ReadInt();
		v.curBeApplyNum =  ins.ReadInt();
		mapFriendInfos.Read(ins,out v.friendMap);
		mapFriendApplyInfos.Read(ins,out v.applyMap);
		mapFriendApplyInfos.Read(ins,out v.beApplyMap);
	}
}

/// <summary>
/// Bag header written as one byte for bagID and two unsigned ints for capacity and flag, followed
/// by the item list.
/// </summary>
public class SBagInfo
{
	public byte bagID;
	public uint capacity;
	public uint flag;
	public vectorItemInfos iteminfos;
	public	SBagInfo ()
	{
		bagID = ((byte)(0));
		capacity = ((uint)(0));
		flag = ((uint)(0));
	}
	public static void Write(Packet os,  SBagInfo v)
	{
		// bagID goes out as a single byte, so only values 0 to 255 fit. capacity and flag keep
		// their full unsigned range.
		os.WriteByte(v.bagID);
		os.WriteUint(v.capacity);
		os.WriteUint(v.flag);
		vectorItemInfos.Write(os,  v.iteminfos);
	}
	public static void Read(Packet ins, out SBagInfo v)
	{
		v = new SBagInfo();
		v.bagID =  ins.ReadByte();
		v.capacity =  ins.ReadUint();
		v.flag =  ins.ReadUint();
		vectorItemInfos.Read(ins,out v.iteminfos);
	}
}

/// <summary>
/// ArrayList of SBagInfo with the same count-then-items layout as vectorFriendInfos. Any element
/// that is not an SBagInfo fails the cast in Write.
/// </summary>
public class vectorBagInfos: ArrayList
{
	public	vectorBagInfos ()
	{
	}
	public static void Write(Packet os,  vectorBagInfos v)
	{
		os.WriteInt(v.Count);
		foreach(SBagInfo each in v){
			SBagInfo.Write(os,  each);
		}
	}
	public static void Read(Packet ins, out vectorBagInfos v)
	{
		v = new vectorBagInfos();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			SBagInfo _item;
			SBagInfo.Read(ins,out _item);
			v.Add(_item);
		}
	}
}

/// <summary>
/// Same header fields and order as SBagInfo; only the type of the nested item list differs.
/// </summary>
public class SBagInfo_old
{
	public byte bagID;
	public uint capacity;
	public uint flag;
	public vectorItemInfos_old iteminfos;
	public	SBagInfo_old ()
	{
		bagID = ((byte)(0));
		capacity = ((uint)(0));
		flag = ((uint)(0));
	}
	public static void Write(Packet os,  SBagInfo_old v)
	{
		os.WriteByte(v.bagID);
		os.WriteUint(v.capacity);
		os.WriteUint(v.flag);
		vectorItemInfos_old.Write(os,  v.iteminfos);
	}
	public static void Read(Packet ins, out SBagInfo_old v)
	{
		v = new SBagInfo_old();
		v.bagID =  ins.ReadByte();
		v.capacity =  ins.ReadUint();
		v.flag =  ins.ReadUint();
		vectorItemInfos_old.Read(ins,out v.iteminfos);
	}
}

public class vectorBagInfos_old: ArrayList
{
	public	vectorBagInfos_old ()
	{
	}
	/// <summary>
	/// Writes the count, then each SBagInfo_old in list order.
	/// </summary>
	public static void Write(Packet os,  vectorBagInfos_old v)
	{
		os.WriteInt(v.Count);
		foreach(SBagInfo_old each in v){
			SBagInfo_old.Write(os,  each);
		}
	}
	public static void Read(Packet ins, out vectorBagInfos_old v)
	{
		v = new vectorBagInfos_old();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			SBagInfo_old _item;
			SBagInfo_old.Read(ins,out _item);
			v.Add(_item);
		}
	}
}

/// <summary>
/// Fixed trio of bags written back to back with no count or tag. The reader relies purely on
/// position: card bag, bank bag, then real equipment bag.
/// </summary>
public class SBagGroup
{
	public SBagInfo cardbag;
	public SBagInfo bankbag;
	public SBagInfo realEquipbag;
	/// <summary>
	/// All three bags start null and must be assigned before Write, which hands each one to
	/// SBagInfo.Write.
	/// </summary>
	public	SBagGroup ()
	{
	}
	public static void Write(Packet os,  SBagGroup v)
	{
		SBagInfo.Write(os,  v.cardbag);
		SBagInfo.Write(os,  v.bankbag);
		SBagInfo.Write(os,  v.realEquipbag);
	}
	public static void Read(Packet ins, out SBagGroup v)
	{
		v = new SBagGroup();
		SBagInfo.Read(ins,out v.cardbag);
		SBagInfo.Read(ins,out v.bankbag);
		SBagInfo.Read(ins,out v.realEquipbag);
	}
}

/// <summary>
/// One card placement: an unsigned slot followed by a captain flag.
/// </summary>
public class SCardArrayCardInfo
{
	public uint slot;
	public bool isCaptain;
	public	SCardArrayCardInfo ()
	{
		isCaptain = ((bool)(false));
	}
	public static void Write(Packet os,  SCardArrayCardInfo v)
	{
		os.WriteUint(v.slot);
		os.WriteBool(v.isCaptain);
	}
	public static void Read(Packet ins, out SCardArrayCardInfo v)
	{
		v = new SCardArrayCardInfo();
		v.slot =  ins.ReadUint();
		v.isCaptain =  ins.ReadBool();
	}
}

/// <summary>
/// Inner map of card placements keyed by uint. The key is written before each record and is kept
/// apart from the record's own slot value.
/// </summary>
public class CardArrayCardInfoMap: Dictionary<uint, SCardArrayCardInfo>
{
	public	CardArrayCardInfoMap ()
	{
	}
	public static void Write(Packet os,  CardArrayCardInfoMap v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<uint, SCardArrayCardInfo> each in v){
			os.WriteUint(each.Key);
			SCardArrayCardInfo.Write(os,  each.Value);
		}
	}
	public static void Read(Packet ins, out CardArrayCardInfoMap v)
	{
		v = new CardArrayCardInfoMap();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			uint _key;
			_key = ins.ReadUint();
			SCardArrayCardInfo _val;
			SCardArrayCardInfo.Read(ins,out _val);
			v.Add(_key, _val);
		}
	}
}

/// <summary>
/// Two-level map in which each uint key owns a CardArrayCardInfoMap. Example: one outer key 5
/// holding two cards writes int 1, uint 5, int 2, then for each card its uint key, its uint slot
/// and its bool. Each inner count therefore sits inside the outer loop.
/// </summary>
public class CardArrayMap: Dictionary<uint, CardArrayCardInfoMap>
{
	public	CardArrayMap ()
	{
	}
	public static void Write(Packet os,  CardArrayMap v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<uint, CardArrayCardInfoMap> each in v){
			os.WriteUint(each.Key);
			CardArrayCardInfoMap.Write(os,  each.Value);
		}
	}
	public static void Read(Packet ins, out CardArrayMap v)
	{
		v = new CardArrayMap();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			uint _key;
			_key = ins.ReadUint();
			CardArrayCardInfoMap _val;
			CardArrayCardInfoMap.Read(ins,out _val);
			v.Add(_key, _val);
		}
	}
}

/// <summary>
/// Wrapper whose whole payload is the nested CardArrayMap in carArray. The field starts null and
/// must be set before Write.
/// </summary>
public class SCardArry
{
	public CardArrayMap carArray;
	public	SCardArry ()
	{
	}
	public static void Write(Packet os,  SCardArry v)
	{
		CardArrayMap.Write(os,  v.carArray);
	}
	public static void Read(Packet ins, out SCardArry v)
	{
		v = new SCardArry();
		CardArrayMap.Read(ins,out v.carArray);
	}
}

/// <summary>
/// Four bags rather than three, with equipbag_old written first. This layout cannot be read by
/// SBagGroup.Read, which expects three bags.
/// </summary>
public class SBagGroup_old
{
	public SBagInfo_old equipbag_old;
	public SBagInfo_old cardbag_old;
	public SBagInfo_old bankbag_old;
	public SBagInfo_old realEquipbag_old;
	public	SBagGroup_old ()
	{
	}
	public static void Write(Packet os,  SBagGroup_old v)
	{
		SBagInfo_old.Write(os,  v.equipbag_old);
		SBagInfo_old.Write(os,  v.cardbag_old);
		SBagInfo_old.Write(os,  v.bankbag_old);
		SBagInfo_old.Write(os,  v.realEquipbag_old);
	}
	public static void Read(Packet ins, out SBagGroup_old v)
	{
		v = new SBagGroup_old();
		SBagInfo_old.Read(ins,out v.equipbag_old);
		SBagInfo_old.Read(ins,out v.cardbag_old);
		SBagInfo_old.Read(ins,out v.bankbag_old);
		SBagInfo_old.Read(ins,out v.realEquipbag_old);
	}
}

/// <summary>
/// leaderSlot is a signed int written before the item list, unlike the uint slot used in
/// SCardArrayCardInfo.
/// </summary>
public class SDefCardArrayInfo
{
	public int leaderSlot;
	public vectorItemInfos iteminfos;
	public	SDefCardArrayInfo ()
	{
		leaderSlot = ((int)(0));
	}
	public static void Write(Packet os,  SDefCardArrayInfo v)
	{
		os.WriteInt(v.leaderSlot);
		vectorItemInfos.Write(os,  v.iteminfos);
	}
	public static void Read(Packet ins, out SDefCardArrayInfo v)
	{
		v = new SDefCardArrayInfo();
		v.leaderSlot =  ins.ReadInt();
		vectorItemInfos.Read(ins,out v.iteminfos);
	}
}

/// <summary>
/// uint-keyed map of SDefCardArrayInfo records, written as a count followed by a key and record for
/// each pair.
/// </summary>
public class DefCardArrayMap: Dictionary<uint, SDefCardArrayInfo>
{
	public	DefCardArrayMap ()
	{
	}
	public static void Write(Packet os,  DefCardArrayMap v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<uint, SDefCardArrayInfo> each in v){
			os.WriteUint(each.Key);
			SDefCardArrayInfo.Write(os,  each.Value);
		}
	}
	public static void Read(Packet ins, out DefCardArrayMap v)
	{
		v = new DefCardArrayMap();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			uint _key;
			_key = ins.ReadUint();
			SDefCardArrayInfo _val;
			SDefCardArrayInfo.Read(ins,out _val);
			v.Add(_key, _val);
		}
	}
}

/// <summary>
/// Integer-backed enumeration wrapper. The constants name known values, _value holds the current
/// one, and only _value travels on the stream, as one int.
/// </summary>
public class EExtendType
{
	public const int EExtendType_eMin = 0;
	public const int EExtendType_Card = 1;
	public const int EExtendType_Friend = 2;
	public const int EExtendType_eMax = 3;
	private int _value;
	public	EExtendType ()
	{
		_value = 0;
	}
	/// <summary>
	/// No range check is made: any int, including values outside EExtendType_eMin to
	/// EExtendType_eMax, is stored and written unchanged.
	/// </summary>
	public	EExtendType (int v)
	{
		_value = v;
	}
	public static void Write(Packet ins, EExtendType v)
	{
		ins.WriteInt(v._value);
	}
	public static void	Read(Packet os, out EExtendType v)
	{
		v = new EExtendType();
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
	/// Returns the decimal digits of the raw value, so a value of 2 gives "2", not a constant's
	/// name.
	/// </summary>
	public  string GetString()
	{
		return _value.ToString();
	}
}

/// <summary>
/// count defaults to 1. extendtype stays null until assigned or read, and it must be set before
/// Write, because EExtendType.Write reads _value from it.
/// </summary>
public class SExtendInfo
{
	public EExtendType extendtype;
	public int count;
	public	SExtendInfo ()
	{
		count = ((int)(1));
	}
	public static void Write(Packet os,  SExtendInfo v)
	{
		EExtendType.Write(os,  v.extendtype);
		os.WriteInt(v.count);
	}
	public static void Read(Packet ins, out SExtendInfo v)
	{
		v = new SExtendInfo();
		EExtendType.Read(ins,out v.extendtype);
		v.count =  ins.ReadInt();
	}
}

/// <summary>
/// ArrayList of SExtendInfo records with the same count-then-items layout as the other vector
/// classes.
/// </summary>
public class vectorExtendInfos: ArrayList
{
	public	vectorExtendInfos ()
	{
	}
	public static void Write(Packet os,  vectorExtendInfos v)
	{
		os.WriteInt(v.Count);
		foreach(SExtendInfo each in v){
			SExtendInfo.Write(os,  each);
		}
	}
	public static void Read(Packet ins, out vectorExtendInfos v)
	{
		v = new vectorExtendInfos();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			SExtendInfo _item;
			SExtendInfo.Read(ins,out _item);
			v.Add(_item);
		}
	}
}

/// <summary>
/// Keyed by int. The key is written separately from the SExtendInfo, so it need not match the
/// value's extendtype, and nothing here checks that it does.
/// </summary>
public class mapExtendInfos: Dictionary<int, SExtendInfo>
{
	public	mapExtendInfos ()
	{
	}
	public static void Write(Packet os,  mapExtendInfos v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<int, SExtendInfo> each in v){
			os.WriteInt(each.Key);
			SExtendInfo.Write(os,  each.Value);
		}
	}
	public static void Read(Packet ins, out mapExtendInfos v)
	{
		v = new mapExtendInfos();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			int _key;
			_key = ins.ReadInt();
			SExtendInfo _val;
			SExtendInfo.Read(ins,out _val);
			v.Add(_key, _val);
		}
	}
}

/// <summary>
/// Same int-wrapper pattern as EExtendType. The default value 0 equals eMailType_System.
/// </summary>
public class EMailType
{
	public const int eMailType_System = 0;
	public const int eMailType_User = 1;
	public const int eMail_Special = 2;
	public const int eMailType_Reject = 3;
	private int _value;
	public	EMailType ()
	{
		_value = 0;
	}
	public	EMailType (int v)
	{
		_value = v;
	}
	public static void Write(Packet ins, EMailType v)
	{
		ins.WriteInt(v._value);
	}
	public static void	Read(Packet os, out EMailType v)
	{
		v = new EMailType();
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
	public  string GetString()
	{
		return _value.ToString();
	}
}

/// <summary>
/// Same int-wrapper pattern. The default value 0 equals eMailState_Unread, so a constructed state
/// reads as unread.
/// </summary>
public class EMailState
{
	public const int eMailState_Unread = 0;
	public const int eMailState_Read = 1;
	public const int eMailState_Deleted = 2;
	private int _value;
	public	EMailState ()
	{
		_value = 0;
	}
	public	EMailState (int v)
	{
		_value = v;
	}
	public static void Write(Packet ins, EMailState v)
	{
		ins.WriteInt(v._value);
	}
	public static void	Read(Packet os, out EMailState v)
	{
		v = new EMailState();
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
	public  string GetString()
	{
		return _value.ToString();
	}
}

/// <summary>
/// Same int-wrapper pattern. The default value 0 equals eMailReason_OK, and Set accepts any int
/// without checking it against these constants.
/// </summary>
public class EMailReason
{
	public const int eMailReason_OK = 0;
	public const int eMailReason_PlayerNotExist = 1;
	public const int eMailReason_InBlack = 2;
	public const int eMailReason_RecvFull = 3;
	public const int eMailReason_SendFull = 4;
	public const int eMailGuildAuctionBackDedicate = 5;
	public const int eMailGuildAuctionGetItem = 6;
	private int _value;
	public	EMailReason ()
	{
		_value = 0;
	}
	public	EMailReason (int v)
	{
		_value = v;
	}
	public static void Write(Packet ins, EMailReason v)
	{
		ins.WriteInt(v._value);
	}
	public static void	Read(Packet os, out EMailReason v)
	{
		v = new EMailReason();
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
	public  string GetString()
	{
		return _value.ToString();
	}
}

/// <summary>
/// Mail record whose wire order differs from its declaration order. Each name string follows its
/// id, title and content come before the amounts, and the item list and reason close the record.
/// </summary>
public class SMailInfo
{
	public long id;
	public EMailType type;
	public EMailState state;
	
	public long senderID;
	
	public long recvID;
	public int coin;
	public int gold;
	public int crystal;
	public long time;
	public int Popularity;
	public long timeout;
	public vectorItemInfos itemVec;
	public EMailReason reason;
	
	public string senderName = string.Empty;
	
	public string recvName = string.Empty;
	
	public string title = string.Empty;
	
	public string content = string.Empty;
	/// <summary>
	/// Numbers start at 0 and strings empty, but type, state, reason and itemVec stay null. The
	/// three enum fields must be assigned before Write, because their Write methods read _value
	/// from them.
	/// </summary>
	public	SMailInfo ()
	{
		id = ((long)(0));
		senderID = ((long)(0));
		recvID = ((long)(0));
		coin = ((int)(0));
		gold = ((int)(0));
		crystal = ((int)(0));
		time = ((long)(0));
		Popularity = ((int)(0));
		timeout = ((long)(0));
	}
	/// <summary>
	/// The three int-wrapped enums travel as plain ints, each in its fixed position.
	/// </summary>
	public static void Write(Packet os,  SMailInfo v)
	{
		os.WriteLong(v.id);
		EMailType.Write(os,  v.type);
		EMailState.Write(os,  v.state);
		os.WriteLong(v.senderID);
		os.WriteString(v.senderName);
		os.WriteLong(v.recvID);
		os.WriteString(v.recvName);
		os.WriteString(v.title);
		os.WriteString(v.content);
		os.WriteInt(v.coin);
		os.WriteInt(v.gold);
		os.WriteInt(v.crystal);
		os.WriteLong(v.time);
		os.WriteInt(v.Popularity);
		os.WriteLong(v.timeout);
		vectorItemInfos.Write(os,  v.itemVec);
		EMailReason.Write(os,  v.reason);
	}
	public static void Read(Packet ins, out SMailInfo v)
	{
		v = new SMailInfo();
		v.id =  ins.ReadLong();
		EMailType.Read(ins,out v.type);
		EMailState.Read(ins,out v.state);
		v.senderID =  ins.ReadLong();
		v.senderName = ins.ReadString();
		v.recvID =  ins.ReadLong();
		v.recvName = ins.ReadString();
		v.title = ins.ReadString();
		v.content = ins.ReadString();
		v.coin =  ins.ReadInt();
		v.gold =  ins.ReadInt();
		v.crystal =  ins.ReadInt();
		v.time =  ins.ReadLong();
		v.Popularity =  ins.ReadInt();
		v.timeout =  ins.ReadLong();
		vectorItemInfos.Read(ins,out v.itemVec);
		EMailReason.Read(ins,out v.reason);
	}
}
/// <summary>
/// Same field sequence as SMailInfo, except that the item list in the same position is a
/// vectorItemInfos_old.
/// </summary>
public class SMailInfo_old
{
	public long id;
	public EMailType type;
	public EMailState state;
	
	public long senderID;
	
	public long recvID;
	public int coin;
	public int gold;
	public int crystal;
	public long time;
	public int Popularity;
	public long timeout;
	public vectorItemInfos_old itemVec_old;
	public EMailReason reason;
	
	public string senderName = string.Empty;
	
	public string recvName = string.Empty;
	
	public string title = string.Empty;
	
	public string content = string.Empty;
	public	SMailInfo_old ()
	{
		id = ((long)(0));
		senderID = ((long)(0));
		recvID = ((long)(0));
		coin = ((int)(0));
		gold = ((int)(0));
		crystal = ((int)(0));
		time = ((long)(0));
		Popularity = ((int)(0));
		timeout = ((long)(0));
	}
	public static void Write(Packet os,  SMailInfo_old v)
	{
		os.WriteLong(v.id);
		EMailType.Write(os,  v.type);
		EMailState.Write(os,  v.state);
		os.WriteLong(v.senderID);
		os.WriteString(v.senderName);
		os.WriteLong(v.recvID);
		os.WriteString(v.recvName);
		os.WriteString(v.title);
		os.WriteString(v.content);
		os.WriteInt(v.coin);
		os.WriteInt(v.gold);
		os.WriteInt(v.crystal);
		os.WriteLong(v.time);
		os.WriteInt(v.Popularity);
		os.WriteLong(v.timeout);
		vectorItemInfos_old.Write(os,  v.itemVec_old);
		EMailReason.Write(os,  v.reason);
	}
	public static void Read(Packet ins, out SMailInfo_old v)
	{
		v = new SMailInfo_old();
		v.id =  ins.ReadLong();
		EMailType.Read(ins,out v.type);
		EMailState.Read(ins,out v.state);
		v.senderID =  ins.ReadLong();
		v.senderName = ins.ReadString();
		v.recvID =  ins.ReadLong();
		v.recvName = ins.ReadString();
		v.title = ins.ReadString();
		v.content = ins.ReadString();
		v.coin =  ins.ReadInt();
		v.gold =  ins.ReadInt();
		v.crystal =  ins.ReadInt();
		v.time =  ins.ReadLong();
		v.Popularity =  ins.ReadInt();
		v.timeout =  ins.ReadLong();
		vectorItemInfos_old.Read(ins,out v.itemVec_old);
		EMailReason.Read(ins,out v.reason);
	}
}
/// <summary>
/// Keyed by long. The key is written before each mail and is independent of the mail's own id
/// field, so Read keeps whatever key the stream holds.
/// </summary>
public class mapMailInfos: Dictionary<long, SMailInfo>
{
	public	mapMailInfos ()
	{
	}
	public static void Write(Packet os,  mapMailInfos v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<long, SMailInfo> each in v){
			os.WriteLong(each.Key);
			SMailInfo.Write(os,  each.Value);
		}
	}
	public static void Read(Packet ins, out mapMailInfos v)
	{
		v = new mapMailInfos();
		// A non-positive count yields an empty map. A repeated key makes Add throw and ends the
		// read.
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			long _key;
			_key = ins.ReadLong();
			SMailInfo _val;
			SMailInfo.Read(ins,out _val);
			v.Add(_key, _val);
		}
	}
}

/// <summary>
/// long-keyed map of SMailInfo_old records, with the same count-then-pairs layout as mapMailInfos.
/// </summary>
public class mapMailInfos_old: Dictionary<long, SMailInfo_old>
{
	public	mapMailInfos_old ()
	{
	}
	public static void Write(Packet os,  mapMailInfos_old v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<long, SMailInfo_old> each in v){
			os.WriteLong(each.Key);
			SMailInfo_old.Write(os,  each.Value);
		}
	}
	public static void Read(Packet ins, out mapMailInfos_old v)
	{
		v = new mapMailInfos_old();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			long _key;
			_key = ins.ReadLong();
			SMailInfo_old _val;
			SMailInfo_old.Read(ins,out _val);
			v.Add(_key, _val);
		}
	}
}

/// <summary>
/// ArrayList of SMailInfo records. Write casts each element, so any other element type throws
/// InvalidCastException.
/// </summary>
public class vectorMailInfos: ArrayList
{
	public	vectorMailInfos ()
	{
	}
	public static void Write(Packet os,  vectorMailInfos v)
	{
		os.WriteInt(v.Count);
		foreach(SMailInfo each in v){
			SMailInfo.Write(os,  each);
		}
	}
	public static void Read(Packet ins, out vectorMailInfos v)
	{
		v = new vectorMailInfos();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			SMailInfo _item;
			SMailInfo.Read(ins,out _item);
			v.Add(_item);
		}
	}
}

/// <summary>
/// Draw state for a shop card entry. All six fields go out in declaration order, with
/// lastDrawCardTime and totalTime as 32-bit ints rather than the longs used for times elsewhere in
/// this document.
/// </summary>
public class SShopCardInfo
{
	public int	cardbagID;
	public int	lastDrawCardTime;
	public int	totalTime;
	public int	drawCount;
	public int	reserve;
	public bool isNeedUpdatetoClient;

	/// <summary>
	/// isNeedUpdatetoClient starts true, so a freshly built record is flagged. The flag is
	/// serialized like the other fields and overwritten by Read.
	/// </summary>
	public	SShopCardInfo ()
	{
		cardbagID = ((int)(0));
		lastDrawCardTime = ((int )(0));
		totalTime = ((int)(0));
		drawCount = ((int )(0));
		reserve = ((int )(0));
		isNeedUpdatetoClient = ((bool)(true));
	}
	public static void Write(Packet os,  SShopCardInfo v)
	{
		os.WriteInt(v.cardbagID);
		os.WriteInt(v.lastDrawCardTime);
		os.WriteInt(v.totalTime);
		os.WriteInt(v.drawCount);
		os.WriteInt(v.reserve);
		os.WriteBool(v.isNeedUpdatetoClient);
	}
	public static void Read(Packet ins, out SShopCardInfo v)
	{
		v = new SShopCardInfo();
		v.cardbagID =  ins.ReadInt();
		v.lastDrawCardTime =  ins.ReadInt();
		v.totalTime =  ins.ReadInt();
		v.drawCount =  ins.ReadInt();
		v.reserve =  ins.ReadInt();
		v.isNeedUpdatetoClient =  ins.ReadBool();
	}
}

/// <summary>
/// int-keyed map of shop card records using the same count-then-pairs layout. A non-positive count
/// reads as empty, and a duplicate key makes Add throw.
/// </summary>
public class mapShopCardInfos: Dictionary<int, SShopCardInfo>
{
	public	mapShopCardInfos ()
	{
	}
	public static void Write(Packet os,  mapShopCardInfos v)
	{
		os.WriteInt(v.Count);
		foreach(KeyValuePair<int, SShopCardInfo> each in v){
			os.WriteInt(each.Key);
			SShopCardInfo.Write(os,  each.Value);
		}
	}
	public static void Read(Packet ins, out mapShopCardInfos v)
	{
		v = new mapShopCardInfos();
		int size = ins.ReadInt();
		for(int i = 0; i < size; ++i){
			int _key;
			_key = ins.ReadInt();
			SShopCardInfo _val;
			SShopCardInfo.Read(ins,out _val);
			v.Add(_key, _val);
		}
	}
}
