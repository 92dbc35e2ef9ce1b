/*
 * Serializes start and end times as int pairs, and lists of such pairs. Each list is prefixed with
 * its int count and read back into a non-generic ArrayList.
 */
using System;
using System.Collections;

/****************************** 类和结构体 ******************************/
public class SStartEndTime
{
	public SStartEndTime ()
	{
		startTime = 0; endTime = 0; 
	}
/**/ public int startTime;
/**/ public int endTime;

	public static void Write( Packet os, SStartEndTime v )
	{
		os.WriteInt( v.startTime );
		os.WriteInt( v.endTime );
	}
	public static void Read( Packet ins, out SStartEndTime v )
	{
		v = new SStartEndTime();
		// Times here are ints, read start first and then end. SPlayerPlaynomics stores its times
		// as longs, so the two layouts are not interchangeable.
		v.startTime = ins.ReadInt();
		v.endTime = ins.ReadInt();
	}
}

public class VectorStartEndTime : ArrayList
{
	public VectorStartEndTime (){}
	public static void Write( Packet os, VectorStartEndTime v )
	{
		os.WriteInt( v.Count );
		foreach ( SStartEndTime i in v  )
		{
			SStartEndTime.Write( os, i );
		}
	}
	public static void Read( Packet ins, out VectorStartEndTime v )
	{
		v = new VectorStartEndTime();
		int i = ins.ReadInt();
		for ( int ix = 0; ix < i; ix++)
		{
			SStartEndTime vi;
			SStartEndTime.Read( ins, out vi );
			v.Add( vi );
		}
	}
}
