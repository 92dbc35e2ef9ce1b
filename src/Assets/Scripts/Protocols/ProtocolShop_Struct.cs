/*
 * Serialises the shop data through Packet, built inward: a ShopItem adds its discount kind to the
 * base item fields; MapShopItems and MapEventShop write a count and then key and item pairs;
 * ShopDatas wraps the shop id, its refresh time, its items and the discount buy counts. Every
 * Write and its Read must keep the same field order, which is the layout on the wire.
 */
global using EventShopItem = ShopItem_struct;
using System.Collections.Generic;

// The shop kind. Panel_Shop names it EST_*, ShopItem01/ShopTypeBtn eShop_*: the same values (Panel_Shop.OpenShop takes both).
public class EShopType
{
	public const int EST_NONE = 0;
	public const int EST_INVADE = 1;	//乱岛商店
	public const int EST_ETERNAL = 2;	//Boss商店
	public const int EST_ARENA = 3;	//竞技场商店
	public const int EST_VIP = 4;	//VIP商店
	public const int EST_DMons = 5;	//公会商店
	/// <summary>
	/// The eShop_ names are aliases of the EST_ values, so both sets compare equal; eShop_max is 6,
	/// one past the last kind.
	/// </summary>
	public const int eShop_empty = EST_NONE, eShop_Lost = EST_INVADE, eShop_Raid = EST_ETERNAL, eShop_Pvp = EST_ARENA, eShop_Vip = EST_VIP, eShop_max = 6;

	int _value;
	public EShopType()
	{
		_value = 0;
	}
	public EShopType(int v)
	{
		_value = v;
	}
	/// <summary>
	/// Despite its name, ins is the packet written to; a shop kind is a single int.
	/// </summary>
	public static void Write(Packet ins, EShopType v)
	{
		ins.WriteInt(v._value);
	}
	public static void Read(Packet os, out EShopType v)
	{
		v = new EShopType();
		v._value = os.ReadInt();
	}
	public int Get(){ return _value; }
	public void Set(int v){ _value = v; }
	public string GetString(){ return _value.ToString(); }
}

// The price currency of an event shop item (ShopEventData.MoneyType).
public class EmShopSpecial
{
	public const int ST_GOLD = 0;
	public const int ST_MONEY = 1;
	public const int ST_ARENACOIN = 2;
	public const int ST_GUILDCOIN = 3;
	public const int ST_LMCOIN = 4;
}

// A shop item with its discount kind: the newer form of ShopItem_struct.
public class ShopItem : ShopItem_struct
{
	public int DiscountType;	//0 原价, 1/2 折扣

	public static void Write(Packet os, ShopItem v)
	{
		ShopItem_struct.Write(os, v);
		os.WriteInt(v.DiscountType);
	}
	/// <summary>
	/// Reads Id, BuyCount and Postion inline, while Write goes through ShopItem_struct.Write. The
	/// two match only while that base Write puts exactly these three ints first, in this order,
	/// before DiscountType.
	/// </summary>
	public static void Read(Packet ins, out ShopItem v)
	{
		v = new ShopItem();
		v.Id = ins.ReadInt();
		v.BuyCount = ins.ReadInt();
		v.Postion = ins.ReadInt();
		v.DiscountType = ins.ReadInt();
	}
}

public class MapShopItems : Dictionary<int, ShopItem>
{
	public static void Write(Packet os, MapShopItems v)
	{
		os.WriteInt(v.Count);
		foreach (KeyValuePair<int, ShopItem> kv in v) { os.WriteInt(kv.Key); ShopItem.Write(os, kv.Value); }
	}
	public static void Read(Packet ins, out MapShopItems v)
	{
		v = new MapShopItems();
		// Counts k down from the count read; each pair is a key int followed by the item.
		// Dictionary.Add throws if a key repeats.
		for (int k = ins.ReadInt(); k > 0; k--) { int key = ins.ReadInt(); ShopItem a; ShopItem.Read(ins, out a); v.Add(key, a); }
	}
}

public class ShopDatas
{
	public int Id;
	public uint NextRefreshTime;
	public MapShopItems Items = new MapShopItems();
	public mapIntInt DiscountBuyCount = new mapIntInt();	//折扣商品已购次数

	public static void Write(Packet os, ShopDatas v)
	{
		os.WriteInt(v.Id);
		// The refresh time is an unsigned int on the wire, read back with ReadUint.
		os.WriteUint(v.NextRefreshTime);
		MapShopItems.Write(os, v.Items);
		mapIntInt.Write(os, v.DiscountBuyCount);
	}
	public static void Read(Packet ins, out ShopDatas v)
	{
		v = new ShopDatas();
		v.Id = ins.ReadInt();
		v.NextRefreshTime = ins.ReadUint();
		MapShopItems.Read(ins, out v.Items);
		mapIntInt.Read(ins, out v.DiscountBuyCount);
	}
}

/// <summary>
/// Has the same layout as MapShopItems, but its values are ShopItem_struct entries without a
/// DiscountType.
/// </summary>
public class MapEventShop : Dictionary<int, EventShopItem>
{
	public static void Write(Packet os, MapEventShop v)
	{
		os.WriteInt(v.Count);
		foreach (KeyValuePair<int, EventShopItem> kv in v) { os.WriteInt(kv.Key); EventShopItem.Write(os, kv.Value); }
	}
	public static void Read(Packet ins, out MapEventShop v)
	{
		v = new MapEventShop();
		for (int k = ins.ReadInt(); k > 0; k--) { int key = ins.ReadInt(); EventShopItem a; EventShopItem.Read(ins, out a); v.Add(key, a); }
	}
}
