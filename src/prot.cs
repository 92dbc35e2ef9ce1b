/*
 * Decodes shop messages from a Packet and passes each one to a receiver callback. It also defines
 * the wire formats for several Int32-backed type wrappers and for server-information records.
 * ProtocolShop_ReceiveCallback.Parse reads a leading int message ID, chooses a private parser,
 * reads that message's fields in a fixed order and calls the matching receiver method. Every other
 * type pairs a static Write with a static Read. The Packet carries no field tags, so Read must
 * take fields in exactly the order Write put them. Collections go on the wire as an int count
 * followed by that many elements, and composite records nest these calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Stateless dispatcher: every member is static, and the Packet and receiver are supplied on each
/// call.
/// </summary>
public sealed class ProtocolShop_ReceiveCallback
{
	private static void __parse__On_ShopShopOpen_succeed(Packet ins, ProtocolShop_ICallbackReceiver receiver)
	{
		vectorInt tmpstruct61vectorInt;
		vectorInt.Read(ins, out tmpstruct61vectorInt);
		receiver.On_ShopShopOpen_succeed(tmpstruct61vectorInt);
	}
	private static void __parse__On_ShopTime_failed(Packet ins, ProtocolShop_ICallbackReceiver receiver)
	{
		EServerErrorType tmpstruct61EServerErrorType;
		EServerErrorType.Read(ins, out tmpstruct61EServerErrorType);
		receiver.On_ShopTime_failed(tmpstruct61EServerErrorType);
	}
	/// <summary>
	/// Layout is shop type then ShopDatas. The refresh-success parser reads the same layout but
	/// calls a different receiver method, so only the ID matched in Parse tells the two apart.
	/// </summary>
	private static void __parse__On_ShopDatas_succeed(Packet ins, ProtocolShop_ICallbackReceiver receiver)
	{
		EShopType eShopType;
		EShopType.Read(ins, out eShopType);
		ShopDatas astDatas;
		ShopDatas.Read(ins, out astDatas);
		receiver.On_ShopDatas_succeed(eShopType, astDatas);
	}
	/// <summary>
	/// The datas, refresh and buy failure parsers all read the shop type first and the error code
	/// last.
	/// </summary>
	private static void __parse__On_ShopDatas_failed(Packet ins, ProtocolShop_ICallbackReceiver receiver)
	{
		EShopType eShopType;
		EShopType.Read(ins, out eShopType);
		EServerErrorType eErrorType;
		EServerErrorType.Read(ins, out eErrorType);
		receiver.On_ShopDatas_failed(eShopType, eErrorType);
	}
	private static void __parse__On_ShopRefresh_succeed(Packet ins, ProtocolShop_ICallbackReceiver receiver)
	{
		EShopType eShopType;
		EShopType.Read(ins, out eShopType);
		ShopDatas astDatas;
		ShopDatas.Read(ins, out astDatas);
		receiver.On_ShopRefresh_succeed(eShopType, astDatas);
	}
	private static void __parse__On_ShopRefresh_failed(Packet ins, ProtocolShop_ICallbackReceiver receiver)
	{
		EShopType eShopType;
		EShopType.Read(ins, out eShopType);
		EServerErrorType eErrorType;
		EServerErrorType.Read(ins, out eErrorType);
		receiver.On_ShopRefresh_failed(eShopType, eErrorType);
	}
	private static void __parse__On_ShopBuy_succeed(Packet ins, ProtocolShop_ICallbackReceiver receiver)
	{
		EShopType eShopType;
		EShopType.Read(ins, out eShopType);
		// The shop ID is a raw int that sits between the shop type and, in the failure case, the
		// error code. Moving this read would shift every later field.
		int nShopID = ins.ReadInt();
		receiver.On_ShopBuy_succeed(eShopType, nShopID);
	}
	private static void __parse__On_ShopBuy_failed(Packet ins, ProtocolShop_ICallbackReceiver receiver)
	{
		EShopType eShopType;
		EShopType.Read(ins, out eShopType);
		int nShopID = ins.ReadInt();
		EServerErrorType eErrorType;
		EServerErrorType.Read(ins, out eErrorType);
		receiver.On_ShopBuy_failed(eShopType, nShopID, eErrorType);
	}
	/// <summary>
	/// Returns true when the leading ID matched a known message whose payload was then read and
	/// delivered, and false otherwise. On false the ID int has already been read, so a caller
	/// trying another parser on the same packet must allow for the advanced read position.
	/// </summary>
	public static bool Parse(ProtocolShop_ICallbackReceiver receiver, Packet pak)
	{
		int nID = 0;
		nID = pak.ReadInt();
		// Each case is an exact match against what the sender writes. If a value here is changed
		// without changing the sender, that message falls through to false.
		switch (nID)
		{
		case 1582130279:
			__parse__On_ShopShopOpen_succeed(pak, receiver);
			return true;
		case 218509059:
			__parse__On_ShopTime_failed(pak, receiver);
			return true;
		case 629315904:
			__parse__On_ShopDatas_succeed(pak, receiver);
			return true;
		case 761843387:
			__parse__On_ShopDatas_failed(pak, receiver);
			return true;
		case 1189242290:
			__parse__On_ShopRefresh_succeed(pak, receiver);
			return true;
		case 2061165025:
			__parse__On_ShopRefresh_failed(pak, receiver);
			return true;
		case 495999873:
			__parse__On_ShopBuy_succeed(pak, receiver);
			return true;
		case 875576742:
			__parse__On_ShopBuy_failed(pak, receiver);
			return true;
		}
		// For unknown IDs the rest of the payload stays unread and the receiver is not called.
		return false;
	}
}
/// <summary>
/// Wraps an Int32 so it can go through the same static Write/Read pair as other protocol types. The
/// constants list the expected values, but the constructor and Set accept any int.
/// </summary>
public class ProtocolName
{
	public const Int32 ProtocolName_Game=0;
	public const Int32 ProtocolName_Battle=1;
	private Int32	_value;
	public	ProtocolName()
	{
		this._value=0;
	}
	public	ProtocolName(Int32 v)
	{
		this._value=v;
	}
	public static void	Write(Packet ins,ProtocolName v)
	{
		ins.WriteInt(v._value);
	}
	/// <summary>
	/// Read allocates a new instance instead of filling an existing one.
	/// </summary>
	public static void	Read(Packet os, out ProtocolName v)
	{
		v=new ProtocolName();
		v._value=os.ReadInt();
	}
	public Int32 Get()
	{
		return _value;
	}
	public void Set(Int32 v)
	{
		_value=v;
	}
	/// <summary>
	/// Returns the number as text, so 1 becomes "1", because this type has no name table.
	/// </summary>
	public string GetString()
	{
		return _value.ToString();
	}	
}
/// <summary>
/// Same wrapper pattern as ProtocolName, and GetString likewise returns only the number.
/// </summary>
public class EServerType
{
	public const Int32 eUnknownServerType=0;
	public const Int32 eCenterServer=1;
	public const Int32 eGameServer=2;
	public const Int32 eLobbyServer=3;
	public const Int32 eGatewayServer=4;
	public const Int32 eGlobalCenterServer=5;
	public const Int32 eDBServer=6;
	public const Int32 eMessageServer=7;
	public const Int32 eBossServer=8;
	public const Int32 eRankServer=9;
	public const Int32 eServerManager=10;
	public const Int32 ePythonServer=11;
	public const Int32 eVerificationController=12;
	public const Int32 eOperationServer=13;
	private Int32	_value;
	public	EServerType()
	{
		this._value=0;
	}
	public	EServerType(Int32 v)
	{
		this._value=v;
	}
	public static void	Write(Packet ins,EServerType v)
	{
		ins.WriteInt(v._value);
	}
	public static void	Read(Packet os, out EServerType v)
	{
		v=new EServerType();
		v._value=os.ReadInt();
	}
	public Int32 Get()
	{
		return _value;
	}
	public void Set(Int32 v)
	{
		_value=v;
	}
	public string GetString()
	{
		return _value.ToString();
	}	
}
public class EUserType
{
	public const Int32 eUserType_Kongregate=0;
	public const Int32 eUserType_Facebook=1;
	public const Int32 eUserType_SpicyHorse=2;
	public const Int32 eUserType_Aeria=3;
	public const Int32 eUserType_Armor=4;
	public const Int32 eUserType_Amazon=5;
	private Int32	_value;
	public	EUserType()
	{
		this._value=0;
	}
	public	EUserType(Int32 v)
	{
		this._value=v;
	}
	/// <summary>
	/// Indexed by _value, so the entry order must match the constant values 0 through 5.
	/// </summary>
	public static readonly string[]	enumstrings=new string[]{"eUserType_Kongregate","eUserType_Facebook","eUserType_SpicyHorse","eUserType_Aeria","eUserType_Armor","eUserType_Amazon"};
	public static void	Write(Packet ins,EUserType v)
	{
		ins.WriteInt(v._value);
	}
	public static void	Read(Packet os, out EUserType v)
	{
		v=new EUserType();
		v._value=os.ReadInt();
	}
	public Int32 Get()
	{
		return _value;
	}
	public void Set(Int32 v)
	{
		_value=v;
	}
	/// <summary>
	/// Values out of range, negatives included, fall back to "Unknown Error". For example, 5 maps
	/// to the last entry, while 6 or -1 map to the fallback.
	/// </summary>
	public string GetString()
	{
		if (_value >= 0 && _value < enumstrings.Length)
			return enumstrings[_value];
		else
			return "Unknown Error";
	}	
}
public class EClientType
{
	public const Int32 eClientType_WebPlayer=0;
	public const Int32 eClientType_Android=1;
	public const Int32 eClientType_IOS_Phone=2;
	public const Int32 eClientType_IOS_Pad=3;
	public const Int32 eClientType_Standalone_OSX=4;
	public const Int32 eClientType_Standalone_Win=5;
	private Int32	_value;
	public	EClientType()
	{
		this._value=0;
	}
	public	EClientType(Int32 v)
	{
		this._value=v;
	}
	/// <summary>
	/// Same index-to-name rule as EUserType, so a value of 3 yields "eClientType_IOS_Pad".
	/// </summary>
	public static readonly string[]	enumstrings=new string[]{"eClientType_WebPlayer","eClientType_Android","eClientType_IOS_Phone","eClientType_IOS_Pad","eClientType_Standalone_OSX","eClientType_Standalone_Win"};
	public static void	Write(Packet ins,EClientType v)
	{
		ins.WriteInt(v._value);
	}
	public static void	Read(Packet os, out EClientType v)
	{
		v=new EClientType();
		v._value=os.ReadInt();
	}
	public Int32 Get()
	{
		return _value;
	}
	public void Set(Int32 v)
	{
		_value=v;
	}
	public string GetString()
	{
		if (_value >= 0 && _value < enumstrings.Length)
			return enumstrings[_value];
		else
			return "Unknown Error";
	}	
}
/// <summary>
/// Four ints written and read in declaration order, each defaulting to zero.
/// </summary>
public class SServerStatus
{
	public Int32 LinkCount;
	public Int32 Overload;
	public Int32 BWInside;
	public Int32 BWOutside;
	public SServerStatus()
	{
		this.LinkCount=0;
		this.Overload=0;
		this.BWInside=0;
		this.BWOutside=0;
	}
	public static void Write(Packet os, SServerStatus v)
	{
		os.WriteInt(v.LinkCount);
		os.WriteInt(v.Overload);
		os.WriteInt(v.BWInside);
		os.WriteInt(v.BWOutside);
	}
	public static void Read(Packet ins, out SServerStatus v)
	{
		v=new SServerStatus();
		v.LinkCount=ins.ReadInt();
		v.Overload=ins.ReadInt();
		v.BWInside=ins.ReadInt();
		v.BWOutside=ins.ReadInt();
	}
}
public class mapServerStatus : Dictionary<string, SServerStatus>
{
	public static void Write(Packet os, mapServerStatus v)
	{
		// The count goes first so Read knows how many key/value pairs follow. Pair order follows
		// dictionary enumeration, and Read does not depend on it.
		int listmap = v.Count;
		os.WriteInt(listmap);
		foreach (KeyValuePair<string, SServerStatus> item in v)
		{
			os.WriteString(item.Key);
			SServerStatus.Write(os,item.Value);
		}
	}
	public static void Read(Packet ins, out mapServerStatus v)
	{
		v = new mapServerStatus();
		// A zero or negative count skips the loop and yields an empty map.
		int listmap = ins.ReadInt();
		for (int i = 0; i < listmap;++i)
		{
			string key;
			SServerStatus value;
			key = ins.ReadString();
			SServerStatus.Read(ins,out value);
			// Dictionary.Add throws ArgumentException if the stream repeats a key.
			v.Add(key, value);
		}
	}
}
public class SServerListenInfo
{
	public string IP=string.Empty;
	public UInt16 Port;
	public SServerListenInfo()
	{
		// This overwrites the field initializer, so a default instance holds "IP" until Read or a
		// caller replaces it.
		this.IP="IP";
		this.Port=0;
	}
	public static void Write(Packet os, SServerListenInfo v)
	{
		os.WriteString(v.IP);
		// Port is written as an unsigned 16-bit value, which matches the UInt16 field range of 0
		// to 65535.
		os.WriteUshort(v.Port);
	}
	public static void Read(Packet ins, out SServerListenInfo v)
	{
		v=new SServerListenInfo();
		v.IP=ins.ReadString();
		v.Port=ins.ReadUshort();
	}
}
public class mapServerListenInfos : Dictionary<string, SServerListenInfo>
{
	public static void Write(Packet os, mapServerListenInfos v)
	{
		int listmap = v.Count;
		os.WriteInt(listmap);
		foreach (KeyValuePair<string, SServerListenInfo> item in v)
		{
			os.WriteString(item.Key);
			SServerListenInfo.Write(os,item.Value);
		}
	}
	public static void Read(Packet ins, out mapServerListenInfos v)
	{
		v = new mapServerListenInfos();
		int listmap = ins.ReadInt();
		for (int i = 0; i < listmap;++i)
		{
			string key;
			SServerListenInfo value;
			key = ins.ReadString();
			SServerListenInfo.Read(ins,out value);
			v.Add(key, value);
		}
	}
}
/// <summary>
/// Describes one server instance by nesting the records above. Its wire order differs from the
/// order the fields are declared in.
/// </summary>
public class SServerInfo
{
	public string instanceName=string.Empty;
	public Int32 regionID;
	public EServerType eType;
	public mapServerListenInfos listenInfos;
	public SServerListenInfo serverListenInfo;
	public SServerStatus status;
	public Int32 playerNum;
	/// <summary>
	/// eType, listenInfos, serverListenInfo and status are left null here. They must be assigned
	/// before Write, whose nested Write calls read their members.
	/// </summary>
	public SServerInfo()
	{
		this.instanceName="instanceName";
		this.regionID=0;
		this.playerNum=0;
	}
	public static void Write(Packet os, SServerInfo v)
	{
		// Wire order is type, region, name, listen map, primary listen info, status, then player
		// count, and Read mirrors it line for line.
		EServerType.Write(os, v.eType);
		os.WriteInt(v.regionID);
		os.WriteString(v.instanceName);
		mapServerListenInfos.Write(os, v.listenInfos);
		SServerListenInfo.Write(os, v.serverListenInfo);
		SServerStatus.Write(os, v.status);
		os.WriteInt(v.playerNum);
	}
	public static void Read(Packet ins, out SServerInfo v)
	{
		v=new SServerInfo();
		EServerType.Read(ins, out v.eType);
		v.regionID=ins.ReadInt();
		v.instanceName=ins.ReadString();
		mapServerListenInfos.Read(ins, out v.listenInfos);
		SServerListenInfo.Read(ins, out v.serverListenInfo);
		SServerStatus.Read(ins, out v.status);
		v.playerNum=ins.ReadInt();
	}
}
/// <summary>
/// Untyped ArrayList meant to hold SServerInfo. Write's foreach casts every element, so an element
/// of any other type throws InvalidCastException.
/// </summary>
public class vectorServerInfos : ArrayList
{
	public static void Write(Packet os, vectorServerInfos v)
	{
		os.WriteInt(v.Count);
		foreach (SServerInfo item in v)
		{
			SServerInfo.Write(os,item);
		}
	}
	public static void Read(Packet ins, out vectorServerInfos v)
	{
		v = new vectorServerInfos();
		// Reads the count that Write produced, then that many SServerInfo records back to back.
		int listmap = ins.ReadInt();
		for (int i = 0; i < listmap;++i)
		{
			SServerInfo temp;
			SServerInfo.Read(ins, out temp);
			v.Add(temp);
		}
	}
}
