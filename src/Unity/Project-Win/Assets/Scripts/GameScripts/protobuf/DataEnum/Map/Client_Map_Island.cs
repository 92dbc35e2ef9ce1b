/*
 * Serializes lost-shop and island records over a Packet. SLostShopInfo carries six int fields,
 * SLostShopForSave pairs a ulong ID with an int vector, and SRefreshLostShop carries two ints.
 * SLostIslandData nests an item map and an SIslandMemberInfo, which in turn nests an SItemInfo.
 * EItemFlag is a bit-flag wrapper around one int. Each Read rebuilds a new object by consuming
 * fields in the order the matching Write emitted them.
 */
using System;

/****************************** 类和结构体 ******************************/
public class SLostShopInfo
{
/**/ //id:物品编号
/**/ //Type:0为rmb购买，其他为gold购买
/**/ //ItemID:道具编号
/**/ //Count:购买数量

	public SLostShopInfo ()
	{
		ID = 0; Type = 0; ItemID = 0; Count = 0; Honor = 0; Unlock = 0; 
	}
/**/ public int ID;
/**/ public int Type;
/**/ public int ItemID;
/**/ public int Count;
/**/ public int Honor;
/**/ public int Unlock;

	public static void Write( Packet os, SLostShopInfo v )
	{
		os.WriteInt( v.ID );
		os.WriteInt( v.Type );
		os.WriteInt( v.ItemID );
		os.WriteInt( v.Count );
		os.WriteInt( v.Honor );
		os.WriteInt( v.Unlock );
	}
	public static void Read( Packet ins, out SLostShopInfo v )
	{
		v = new SLostShopInfo();
		v.ID = ins.ReadInt();
		v.Type = ins.ReadInt();
		v.ItemID = ins.ReadInt();
		v.Count = ins.ReadInt();
		v.Honor = ins.ReadInt();
		v.Unlock = ins.ReadInt();
	}
}

public class SLostShopForSave
{
	public SLostShopForSave ()
	{
		ID = 0ul; 
	}
/**/ public ulong ID;
/**/ public vectorInt lostShopList;

	public static void Write( Packet os, SLostShopForSave v )
	{
		os.WriteUint64( v.ID );
		vectorInt.Write( os, v.lostShopList );
	}
	public static void Read( Packet ins, out SLostShopForSave v )
	{
		v = new SLostShopForSave();
		v.ID = ins.ReadUint64();
		vectorInt.Read( ins, out v.lostShopList );
	}
}

public class SRefreshLostShop
{
	public SRefreshLostShop ()
	{
		Times = 0; Gold = 0; 
	}
/**/ public int Times;
/**/ public int Gold;

	public static void Write( Packet os, SRefreshLostShop v )
	{
		os.WriteInt( v.Times );
		os.WriteInt( v.Gold );
	}
	public static void Read( Packet ins, out SRefreshLostShop v )
	{
		v = new SRefreshLostShop();
		v.Times = ins.ReadInt();
		v.Gold = ins.ReadInt();
	}
}

public class EItemFlag
{
/**/ public const int eItemFlag_Expedition = (1 << 0);  //!< 探险
/**/ public const int eItemFlag_MieHole = (1 << 1);  //!< 灭虫（目前无用）

	/// <summary>
	/// _value may hold several flags OR-ed together. Expedition is 1 and MieHole is 2, so 3 means
	/// both. To test one, use Get() &amp; eItemFlag_Expedition, which gives 1 for a value of 3 and
	/// 0 for a value of 2.
	/// </summary>
	int _value;
	public EItemFlag ()
	{
		_value = 0;
	}
	public EItemFlag ( int v )
	{
		_value = v;
	}
	public static void Write( Packet ins, EItemFlag v )
	{
		ins.WriteInt( v._value );
	}
	public static void Read( Packet os, out EItemFlag v )
	{
		v = new EItemFlag();
		v._value = os.ReadInt();
	}
	public int Get(){ return _value; }
	public void Set( int v ){ _value = v; }
	public string GetString(){ return _value.ToString(); }
}

public class SIslandMemberInfo
{
/**/ // {库洛岛人员信息

	public SIslandMemberInfo ()
	{
		// memeberCard is left null here and is filled only by Read.
		memeberID = 0; attackNum = 0; 
	}
/**/ public long memeberID;
/**/ public sbyte attackNum;
/**/ public SItemInfo memeberCard;
/**/ //}

	public static void Write( Packet os, SIslandMemberInfo v )
	{
		os.WriteLong( v.memeberID );
		// attackNum is an sbyte moved with the Int8 calls, so it can hold only -128 to 127.
		os.WriteInt8( v.attackNum );
		SItemInfo.Write( os, v.memeberCard );
	}
	public static void Read( Packet ins, out SIslandMemberInfo v )
	{
		v = new SIslandMemberInfo();
		v.memeberID = ins.ReadLong();
		v.attackNum = ins.ReadInt8();
		SItemInfo.Read( ins, out v.memeberCard );
	}
}

public class SLostIslandData
{
/**/ // {库洛岛岛屿数据

/**/ //// {当前位于哪个地图
/**/ public int curMapLevel;
/**/ //}
/**/ //// {岛屿奖励
/**/ public int islandReward;
/**/ //}
/**/ //// {负重
/**/ public ItemInfoMap itemInfoMap;
/**/ //}
/**/ //// {成员属性
/**/ public SIslandMemberInfo memberInfo;
/**/ //}
/**/ //// 复活次数
/**/ public int reviveNum;
/**/ //}

	public SLostIslandData ()
	{
		// itemInfoMap and memberInfo stay null after construction, and Read fills both. memberInfo
		// must be set before Write, because SIslandMemberInfo.Write reads v.memeberID from it.
		curMapLevel = 0; islandReward = 0; reviveNum = 0; 
	}

	public static void Write( Packet os, SLostIslandData v )
	{
		os.WriteInt( v.curMapLevel );
		os.WriteInt( v.islandReward );
		ItemInfoMap.Write( os, v.itemInfoMap );
		SIslandMemberInfo.Write( os, v.memberInfo );
		// reviveNum follows the two nested structures, so Read reaches it only after both have
		// been consumed completely.
		os.WriteInt( v.reviveNum );
	}
	public static void Read( Packet ins, out SLostIslandData v )
	{
		v = new SLostIslandData();
		v.curMapLevel = ins.ReadInt();
		v.islandReward = ins.ReadInt();
		ItemInfoMap.Read( ins, out v.itemInfoMap );
		SIslandMemberInfo.Read( ins, out v.memberInfo );
		v.reviveNum = ins.ReadInt();
	}
}
