/*
 * Serializes VIP shop entries, saved VIP shop lists and VIP shop refresh counters over a Packet.
 * Each class writes its fields in declaration order, and its Read takes them back in the same
 * order into a new instance, so a class's two methods must change together.
 */
using System;

/****************************** 类和结构体 ******************************/
public class SVIPShopInfo
{
/**/ //id:物品编号
/**/ //Type:0为rmb购买，其他为gold购买
/**/ //ItemID:道具编号
/**/ //Count:购买数量
/**/ //price:价格
/**/ //VipLevel:小于等于指定级别则打折

	public SVIPShopInfo ()
	{
		// Every field starts at 0. Write and Read carry all seven ints, ending with VipLevelLimit
		// and Unlock.
		ID = 0; Type = 0; ItemID = 0; Count = 0; Gold = 0; VipLevelLimit = 0; Unlock = 0; 
	}
/**/ public int ID;
/**/ public int Type;
/**/ public int ItemID;
/**/ public int Count;
/**/ public int Gold;
/**/ public int VipLevelLimit;
/**/ public int Unlock;

	public static void Write( Packet os, SVIPShopInfo v )
	{
		os.WriteInt( v.ID );
		os.WriteInt( v.Type );
		os.WriteInt( v.ItemID );
		os.WriteInt( v.Count );
		os.WriteInt( v.Gold );
		os.WriteInt( v.VipLevelLimit );
		os.WriteInt( v.Unlock );
	}
	public static void Read( Packet ins, out SVIPShopInfo v )
	{
		v = new SVIPShopInfo();
		v.ID = ins.ReadInt();
		v.Type = ins.ReadInt();
		v.ItemID = ins.ReadInt();
		v.Count = ins.ReadInt();
		v.Gold = ins.ReadInt();
		v.VipLevelLimit = ins.ReadInt();
		v.Unlock = ins.ReadInt();
	}
}

public class SVIPShopForSave
{
	public SVIPShopForSave ()
	{
		ID = 0ul; 
	}
/**/ public ulong ID;
/**/ public vectorInt VIPShopList;

	public static void Write( Packet os, SVIPShopForSave v )
	{
		// ID is an unsigned 64-bit value written with WriteUint64. The VIPShopList vector follows
		// it, and the constructor leaves that vector null until Read assigns it.
		os.WriteUint64( v.ID );
		vectorInt.Write( os, v.VIPShopList );
	}
	public static void Read( Packet ins, out SVIPShopForSave v )
	{
		v = new SVIPShopForSave();
		v.ID = ins.ReadUint64();
		vectorInt.Read( ins, out v.VIPShopList );
	}
}

public class SRefreshVIPShop
{
	public SRefreshVIPShop ()
	{
		Times = 0; Gold = 0; 
	}
/**/ public int Times;
/**/ public int Gold;

	public static void Write( Packet os, SRefreshVIPShop v )
	{
		os.WriteInt( v.Times );
		os.WriteInt( v.Gold );
	}
	public static void Read( Packet ins, out SRefreshVIPShop v )
	{
		v = new SRefreshVIPShop();
		v.Times = ins.ReadInt();
		v.Gold = ins.ReadInt();
	}
}
