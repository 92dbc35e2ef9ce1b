/*
 * Wire types for Packet. Each class has a static Write and Read that put or take its data as ints,
 * and each Read builds a new instance into its out parameter. BossShopType and EGuildJobType wrap
 * one int. GuildJob gives two of EGuildJobType's job values other names. SItemSlotCount is a slot
 * and count pair. VectorItemSlotCount writes an int count followed by that many pairs.
 */
using System.Collections;

/****************************** 类和结构体 ******************************/
public class BossShopType
{
	int _value;
	public BossShopType ()
	{
		_value = 0;
	}
	public BossShopType ( int v )
	{
		_value = v;
	}
	public static void Write( Packet ins, BossShopType v )
	{
		ins.WriteInt( v._value );
	}
	public static void Read( Packet os, out BossShopType v )
	{
		v = new BossShopType();
		v._value = os.ReadInt();
	}
	public int Get(){ return _value; }
	public void Set( int v ){ _value = v; }
	public string GetString(){ return _value.ToString(); }
}

public class EGuildJobType
{
/**/ public const int apply = 0;
/**/ public const int member = 1;
/**/ public const int guard = 2;
/**/ public const int leader = 3;

	int _value;
	public EGuildJobType ()
	{
		_value = 0;
	}
	public EGuildJobType ( int v )
	{
		_value = v;
	}
	/// <summary>
	/// Lets a plain int job value be cast straight to the wrapper; for example, (EGuildJobType)3
	/// holds leader.
	/// </summary>
	public static explicit operator EGuildJobType( int v ){ return new EGuildJobType( v ); }
	public static void Write( Packet ins, EGuildJobType v )
	{
		ins.WriteInt( v._value );
	}
	public static void Read( Packet os, out EGuildJobType v )
	{
		v = new EGuildJobType();
		v._value = os.ReadInt();
	}
	public int Get(){ return _value; }
	public void Set( int v ){ _value = v; }
	public string GetString(){ return _value.ToString(); }
}

public class GuildJob : EGuildJobType
{
/**/ public const int JOB_TYPE_NORMAL = member;
/**/ public const int JOB_TYPE_GUILD_CHAIRMAN = leader;
}

public class SItemSlotCount
{
	public SItemSlotCount ()
	{
		slot = 0; count = 0;
	}
/**/ public int slot;
/**/ public int count;

	public static void Write( Packet os, SItemSlotCount v )
	{
		os.WriteInt( v.slot );
		os.WriteInt( v.count );
	}
	public static void Read( Packet ins, out SItemSlotCount v )
	{
		v = new SItemSlotCount();
		v.slot = ins.ReadInt();
		v.count = ins.ReadInt();
	}
}

public class VectorItemSlotCount : ArrayList
{
	public VectorItemSlotCount (){}
	public static void Write( Packet os, VectorItemSlotCount v )
	{
		os.WriteInt( v.Count );
		foreach ( SItemSlotCount i in v )
		{
			SItemSlotCount.Write( os, i );
		}
	}
	public static void Read( Packet ins, out VectorItemSlotCount v )
	{
		v = new VectorItemSlotCount();
		// The count read first drives the loop, so a count of zero or below gives an empty list.
		for ( int i = ins.ReadInt(); i > 0; i-- )
		{
			SItemSlotCount vi;
			SItemSlotCount.Read( ins, out vi );
			v.Add( vi );
		}
	}
}
