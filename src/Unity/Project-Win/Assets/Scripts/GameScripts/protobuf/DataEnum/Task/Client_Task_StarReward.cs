/*
 * Serializes star rewards per map. Each SMapStarRewardData holds a star count, a reward ID and an
 * amount, VectorStarRewardData lists them in an ArrayList, and StarRewardDataMap keys those lists
 * by int. Both lists and the map carry an int count prefix, so the counts nest.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/****************************** 类和结构体 ******************************/
public class SMapStarRewardData
{
	public SMapStarRewardData ()
	{
		starNum = 0; rewardID = 0; rewardNum = 0;  
	}
/**/ public int starNum;
/**/ public int rewardID;
/**/ public int rewardNum;

	public static void Write( Packet os, SMapStarRewardData v )
	{
		os.WriteInt( v.starNum );
		os.WriteInt( v.rewardID );
		os.WriteInt( v.rewardNum );
	}
	public static void Read( Packet ins, out SMapStarRewardData v )
	{
		v = new SMapStarRewardData();
		v.starNum = ins.ReadInt();
		v.rewardID = ins.ReadInt();
		v.rewardNum = ins.ReadInt();
	}
}

public class VectorStarRewardData : ArrayList
{
	public VectorStarRewardData (){}
	public static void Write( Packet os, VectorStarRewardData v )
	{
		os.WriteInt( v.Count );
		foreach ( SMapStarRewardData i in v  )
		{
			SMapStarRewardData.Write( os, i );
		}
	}
	public static void Read( Packet ins, out VectorStarRewardData v )
	{
		v = new VectorStarRewardData();
		int i = ins.ReadInt();
		for ( int ix = 0; ix < i; ix++)
		{
			SMapStarRewardData vi;
			SMapStarRewardData.Read( ins, out vi );
			v.Add( vi );
		}
	}
}

public class StarRewardDataMap : Dictionary< int, VectorStarRewardData >
{
	public StarRewardDataMap (){}
	public static void Write( Packet os, StarRewardDataMap v )
	{
		// For example, one key 3 holding two rewards writes 1, 3 and 2, then starNum, rewardID and
		// rewardNum for each reward: nine ints in all.
		os.WriteInt( v.Count );
		foreach ( KeyValuePair< int, VectorStarRewardData > i in v  )
		{
			os.WriteInt( i.Key );
			VectorStarRewardData.Write( os, i.Value );
		}
	}
	public static void Read( Packet ins, out StarRewardDataMap v )
	{
		v = new StarRewardDataMap();
		int i = ins.ReadInt();
		for ( int ix = 0; ix < i; ix++)
		{
			int vk;  
			vk = ins.ReadInt();
			VectorStarRewardData vv;
			VectorStarRewardData.Read( ins, out vv );
			// A repeated key makes Dictionary.Add throw.
			v.Add( vk, vv );
		}
	}
}
