/*
 * Serializes per-day PVE counters. SDayPveData holds attack and buy counts plus an int-to-int map,
 * DayPveDataMap keys those records by int, and SPveMapCount wraps the map with a reset time. Each
 * Read consumes fields in the order its Write produced them.
 */
using System;
using System.Collections.Generic;

/****************************** 类和结构体 ******************************/
public class SDayPveData
{
	public SDayPveData ()
	{
		attackCount = 0; buyCount = 0; 
	}
/**/ public int attackCount;
/**/ public mapIntInt attackMap;
/**/ public int buyCount;

	public static void Write( Packet os, SDayPveData v )
	{
		// The wire order is attackCount, buyCount, then attackMap, which differs from the order
		// the fields are declared. Read follows the wire order.
		os.WriteInt( v.attackCount );
		os.WriteInt( v.buyCount );
		mapIntInt.Write( os, v.attackMap );
	}
	public static void Read( Packet ins, out SDayPveData v )
	{
		v = new SDayPveData();
		v.attackCount = ins.ReadInt();
		v.buyCount = ins.ReadInt();
		mapIntInt.Read( ins, out v.attackMap );
	}
}

public class DayPveDataMap : Dictionary< int, SDayPveData >
{
	public DayPveDataMap (){}
	public static void Write( Packet os, DayPveDataMap v )
	{
		os.WriteInt( v.Count );
		foreach ( KeyValuePair< int, SDayPveData > i in v  )
		{
			os.WriteInt( i.Key );
			SDayPveData.Write( os, i.Value );
		}
	}
	public static void Read( Packet ins, out DayPveDataMap v )
	{
		v = new DayPveDataMap();
		int i = ins.ReadInt();
		for ( int ix = 0; ix < i; ix++)
		{
			int vk;  
			vk = ins.ReadInt();
			SDayPveData vv;
			SDayPveData.Read( ins, out vv );
			// A repeated key in the stream makes Dictionary.Add throw ArgumentException.
			v.Add( vk, vv );
		}
	}
}

public class SPveMapCount
{
	public SPveMapCount ()
	{
		resetTime = 0; 
	}
/**/ public int resetTime;
/**/ public DayPveDataMap dayPveMap;

	public static void Write( Packet os, SPveMapCount v )
	{
		os.WriteInt( v.resetTime );
		DayPveDataMap.Write( os, v.dayPveMap );
	}
	public static void Read( Packet ins, out SPveMapCount v )
	{
		v = new SPveMapCount();
		v.resetTime = ins.ReadInt();
		DayPveDataMap.Read( ins, out v.dayPveMap );
	}
}
