/*
 * Serializes player tracking records and account activity entries to and from a Packet. Each type
 * pairs a static Write, which emits its fields in a fixed order, with a static Read that builds a
 * new instance and consumes the same fields in the same order. Both dictionaries go out as an int
 * count followed by key and value pairs. SPlayerPlaynomics nests mapPlaynomics after its id and
 * time range. EActivityReward wraps a single int that travels as one WriteInt.
 */
using System;
using System.Collections.Generic;

/****************************** 类和结构体 ******************************/
public class mapPlaynomics : Dictionary< int, SPlaynomics >
{
	public mapPlaynomics (){}
	public static void Write( Packet os, mapPlaynomics v )
	{
		// The count goes first so Read knows how many key and value pairs to loop over. An empty
		// map writes just 0.
		os.WriteInt( v.Count );
		foreach ( KeyValuePair< int, SPlaynomics > i in v  )
		{
			os.WriteInt( i.Key );
			SPlaynomics.Write( os, i.Value );
		}
	}
	public static void Read( Packet ins, out mapPlaynomics v )
	{
		v = new mapPlaynomics();
		int i = ins.ReadInt();
		for ( int ix = 0; ix < i; ix++)
		{
			int vk;  
			vk = ins.ReadInt();
			SPlaynomics vv;
			SPlaynomics.Read( ins, out vv );
			// If the stream repeats a key, Dictionary.Add throws ArgumentException and the read
			// stops part way.
			v.Add( vk, vv );
		}
	}
}

public class SPlayerPlaynomics
{
	public SPlayerPlaynomics ()
	{
		// playernomicsMap is left null here. It must be assigned before Write, because
		// mapPlaynomics.Write reads v.Count from it. Read always fills it.
		id = 0; startTime = 0; endTime = 0; 
	}
/**/ public int id;
/**/ public long startTime;
/**/ public long endTime;
/**/ //{玩家的埋点数据
/**/ public mapPlaynomics playernomicsMap;

	public static void Write( Packet os, SPlayerPlaynomics v )
	{
		os.WriteInt( v.id );
		os.WriteLong( v.startTime );
		os.WriteLong( v.endTime );
		mapPlaynomics.Write( os, v.playernomicsMap );
	}
	public static void Read( Packet ins, out SPlayerPlaynomics v )
	{
		v = new SPlayerPlaynomics();
		v.id = ins.ReadInt();
		v.startTime = ins.ReadLong();
		v.endTime = ins.ReadLong();
		mapPlaynomics.Read( ins, out v.playernomicsMap );
	}
}

public class EActivityReward
{
/**/ // {活动的奖励类型
/**/ public const int eActivityReward_itemID = 0;
/**/ public const int eActivityReward_coin = 1;
/**/ public const int eActivityReward_gold = 2;
/**/ public const int eActivityReward_fp = 3;
/**/ public const int eActivityReward_Crystal = 4;
/**/ //}

	int _value;
	/// <summary>
	/// The default value 0 equals eActivityReward_itemID. Neither constructor nor Read checks the
	/// value against the constants, so any int is kept as it is.
	/// </summary>
	public EActivityReward ()
	{
		_value = 0;
	}
	public EActivityReward ( int v )
	{
		_value = v;
	}
	public static void Write( Packet ins, EActivityReward v )
	{
		ins.WriteInt( v._value );
	}
	public static void Read( Packet os, out EActivityReward v )
	{
		v = new EActivityReward();
		v._value = os.ReadInt();
	}
	public int Get(){ return _value; }
	public void Set( int v ){ _value = v; }
	public string GetString(){ return _value.ToString(); }
}

public class SAccountActivity 
{
	public SAccountActivity ()
	{
		accountID = 0; activityID = 0; activityTitle = string.Empty; activityContent = string.Empty; beginTime = 0; endTime = 0; levelLimit = 0; sendItem = string.Empty; bIsGet = false; 
	}
/**/ public long accountID;
/**/ public int activityID;
/**/ public string activityTitle;
/**/ public string activityContent;
/**/ public long beginTime;
/**/ public long endTime;
/**/ public int levelLimit;
/**/ public string sendItem;
/**/ public bool bIsGet;

	public static void Write( Packet os, SAccountActivity v )
	{
		os.WriteLong( v.accountID );
		os.WriteInt( v.activityID );
		os.WriteString( v.activityTitle );
		os.WriteString( v.activityContent );
		os.WriteLong( v.beginTime );
		os.WriteLong( v.endTime );
		os.WriteInt( v.levelLimit );
		os.WriteString( v.sendItem );
		os.WriteBool( v.bIsGet );
	}
	public static void Read( Packet ins, out SAccountActivity v )
	{
		v = new SAccountActivity();
		v.accountID = ins.ReadLong();
		v.activityID = ins.ReadInt();
		v.activityTitle = ins.ReadString();
		v.activityContent = ins.ReadString();
		v.beginTime = ins.ReadLong();
		v.endTime = ins.ReadLong();
		v.levelLimit = ins.ReadInt();
		v.sendItem = ins.ReadString();
		v.bIsGet = ins.ReadBool();
	}
}

public class mapSAccountActivity : Dictionary< long, SAccountActivity >
{
	public mapSAccountActivity (){}
	public static void Write( Packet os, mapSAccountActivity v )
	{
		os.WriteInt( v.Count );
		foreach ( KeyValuePair< long, SAccountActivity > i in v  )
		{
			// Keys here are longs, unlike the int keys of mapPlaynomics. Read must match them with
			// ReadLong or every later field is misread.
			os.WriteLong( i.Key );
			SAccountActivity.Write( os, i.Value );
		}
	}
	public static void Read( Packet ins, out mapSAccountActivity v )
	{
		v = new mapSAccountActivity();
		int i = ins.ReadInt();
		for ( int ix = 0; ix < i; ix++)
		{
			long vk;  
			vk = ins.ReadLong();
			SAccountActivity vv;
			SAccountActivity.Read( ins, out vv );
			v.Add( vk, vv );
		}
	}
}
