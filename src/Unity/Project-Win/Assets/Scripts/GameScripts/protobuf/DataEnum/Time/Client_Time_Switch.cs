/*
 * Serializes map switch records over a Packet. SMapSwithData combines an ID, an EMapTimeType, a
 * list of start and end times, a refresh count, a list of SMapOpenCompare conditions, an attack
 * time and a map type. IDSMapSwithDataMap keys these records by int, and each SMapOpenCompare
 * pairs an EMapOpenType code with an openValue. Lists and the map carry an int count before their
 * entries, and each Read consumes exactly what its Write produced.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/****************************** 类和结构体 ******************************/
public class EMapOpenType
{
/**/ // {EMapOpenType

/**/ public const int eMapOpenType_MapLevel = 0;  
/**/ public const int eMapOpenType_PlayerLevel = 1;  
/**/ public const int eMapOpenType_GuildLevel = 2;  
/**/ public const int eMapOpenType_VipLevel = 3;  
/**/ //}

	int _value;
	/// <summary>
	/// The default 0 equals eMapOpenType_MapLevel. Values outside 0 to 3 are stored without a
	/// check.
	/// </summary>
	public EMapOpenType ()
	{
		_value = 0;
	}
	public EMapOpenType ( int v )
	{
		_value = v;
	}
	public static void Write( Packet ins, EMapOpenType v )
	{
		ins.WriteInt( v._value );
	}
	public static void Read( Packet os, out EMapOpenType v )
	{
		v = new EMapOpenType();
		v._value = os.ReadInt();
	}
	public int Get(){ return _value; }
	public void Set( int v ){ _value = v; }
	public string GetString(){ return _value.ToString(); }
}

public class SMapOpenCompare
{
	public SMapOpenCompare ()
	{
		// mapOpenType is left null here. It must be assigned before Write, because
		// EMapOpenType.Write reads v._value from it. Read always creates it.
		openValue = 0; 
	}
/**/ public EMapOpenType mapOpenType;
/**/ public int openValue;

	public static void Write( Packet os, SMapOpenCompare v )
	{
		EMapOpenType.Write( os, v.mapOpenType );
		os.WriteInt( v.openValue );
	}
	public static void Read( Packet ins, out SMapOpenCompare v )
	{
		v = new SMapOpenCompare();
		EMapOpenType.Read( ins, out v.mapOpenType );
		v.openValue = ins.ReadInt();
	}
}

public class VectorMapOpenCompare : ArrayList
{
	public VectorMapOpenCompare (){}
	public static void Write( Packet os, VectorMapOpenCompare v )
	{
		os.WriteInt( v.Count );
		foreach ( SMapOpenCompare i in v  )
		{
			SMapOpenCompare.Write( os, i );
		}
	}
	public static void Read( Packet ins, out VectorMapOpenCompare v )
	{
		v = new VectorMapOpenCompare();
		int i = ins.ReadInt();
		for ( int ix = 0; ix < i; ix++)
		{
			SMapOpenCompare vi;
			SMapOpenCompare.Read( ins, out vi );
			v.Add( vi );
		}
	}
}

public class SMapSwithData
{
	public SMapSwithData ()
	{
		// timeType, timeVec and openVec stay null after construction, and Read fills them. timeVec
		// and openVec must be set before Write, because their Write calls read v.Count.
		ID = 0; refreshNum = 0; attackTime = 0; mapType = 0; 
	}
/**/ public int ID;
/**/ public EMapTimeType timeType;
/**/ public VectorStartEndTime timeVec;
/**/ public int refreshNum;
/**/ public VectorMapOpenCompare openVec;
/**/ public int attackTime;
/**/ public int mapType;

	public static void Write( Packet os, SMapSwithData v )
	{
		os.WriteInt( v.ID );
		EMapTimeType.Write( os, v.timeType );
		VectorStartEndTime.Write( os, v.timeVec );
		os.WriteInt( v.refreshNum );
		VectorMapOpenCompare.Write( os, v.openVec );
		os.WriteInt( v.attackTime );
		os.WriteInt( v.mapType );
	}
	public static void Read( Packet ins, out SMapSwithData v )
	{
		v = new SMapSwithData();
		v.ID = ins.ReadInt();
		EMapTimeType.Read( ins, out v.timeType );
		VectorStartEndTime.Read( ins, out v.timeVec );
		v.refreshNum = ins.ReadInt();
		VectorMapOpenCompare.Read( ins, out v.openVec );
		v.attackTime = ins.ReadInt();
		v.mapType = ins.ReadInt();
	}
}

public class IDSMapSwithDataMap : Dictionary< int, SMapSwithData >
{
	public IDSMapSwithDataMap (){}
	public static void Write( Packet os, IDSMapSwithDataMap v )
	{
		os.WriteInt( v.Count );
		foreach ( KeyValuePair< int, SMapSwithData > i in v  )
		{
			os.WriteInt( i.Key );
			SMapSwithData.Write( os, i.Value );
		}
	}
	public static void Read( Packet ins, out IDSMapSwithDataMap v )
	{
		v = new IDSMapSwithDataMap();
		int i = ins.ReadInt();
		for ( int ix = 0; ix < i; ix++)
		{
			int vk;  
			vk = ins.ReadInt();
			SMapSwithData vv;
			SMapSwithData.Read( ins, out vv );
			// The dictionary key is read apart from the record's own ID and is never compared with
			// it. A repeated key makes Dictionary.Add throw.
			v.Add( vk, vv );
		}
	}
}
