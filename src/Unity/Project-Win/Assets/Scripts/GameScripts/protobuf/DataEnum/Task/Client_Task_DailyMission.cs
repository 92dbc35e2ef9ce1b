/*
 * Serializes daily mission acceptance data. SAcceptMissionRelate wraps one mission track record,
 * vectorSAcceptMissionRelate holds any number of them in a non-generic ArrayList behind an int
 * count prefix, and SCanAcceptedMissionInfo wraps that list.
 */
using System;
using System.Collections;

/****************************** 类和结构体 ******************************/
public class SAcceptMissionRelate
{
	public SAcceptMissionRelate ()
	{
	}
/**/ public SDailyMissionTrackInfo missionTrack;

	public static void Write( Packet os, SAcceptMissionRelate v )
	{
		SDailyMissionTrackInfo.Write( os, v.missionTrack );
	}
	public static void Read( Packet ins, out SAcceptMissionRelate v )
	{
		v = new SAcceptMissionRelate();
		SDailyMissionTrackInfo.Read( ins, out v.missionTrack );
	}
}

public class vectorSAcceptMissionRelate : ArrayList
{
	public vectorSAcceptMissionRelate (){}
	public static void Write( Packet os, vectorSAcceptMissionRelate v )
	{
		os.WriteInt( v.Count );
		// foreach casts each ArrayList element to SAcceptMissionRelate, so an element of any other
		// type throws InvalidCastException during Write.
		foreach ( SAcceptMissionRelate i in v  )
		{
			SAcceptMissionRelate.Write( os, i );
		}
	}
	public static void Read( Packet ins, out vectorSAcceptMissionRelate v )
	{
		v = new vectorSAcceptMissionRelate();
		// The count read first sets how many records follow. A count of 0 yields an empty list.
		int i = ins.ReadInt();
		for ( int ix = 0; ix < i; ix++)
		{
			SAcceptMissionRelate vi;
			SAcceptMissionRelate.Read( ins, out vi );
			v.Add( vi );
		}
	}
}

public class SCanAcceptedMissionInfo
{
	public SCanAcceptedMissionInfo ()
	{
	}
/**/ public vectorSAcceptMissionRelate CanAcceptedMissionVec;

	public static void Write( Packet os, SCanAcceptedMissionInfo v )
	{
		vectorSAcceptMissionRelate.Write( os, v.CanAcceptedMissionVec );
	}
	public static void Read( Packet ins, out SCanAcceptedMissionInfo v )
	{
		v = new SCanAcceptedMissionInfo();
		vectorSAcceptMissionRelate.Read( ins, out v.CanAcceptedMissionVec );
	}
}
