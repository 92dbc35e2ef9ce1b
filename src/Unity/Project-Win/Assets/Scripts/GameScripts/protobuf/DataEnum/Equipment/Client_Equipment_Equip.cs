/*
 * Defines equipment type codes and the equipment prototype record, and moves them across a Packet.
 * SEquipmentPrototype.Write emits the ID, the name and bundle strings, the type through
 * EEquipmentType.Write, the rarity, seven fixed and five random float stats, and then the
 * extension attribute map. Read consumes them in exactly that order. EquipDataMap is a dictionary
 * of prototypes keyed by int, written as a count followed by key and prototype pairs.
 */
using System;
using System.Collections.Generic;

/****************************** 类和结构体 ******************************/
public class EEquipmentType
{
/**/ // {EquipmentType

/**/ public const int eEquipmentType_Invalid = 0;  //!<非法 
/**/ public const int eEquipmentType_Cuirass = 5;  //!<甲
/**/ public const int eEquipmentType_Ring = 6;  //!<戒指
/**/ public const int eEquipmentType_Armor = 7;  //!<防具
/**/ public const int eEquipmentType_Necklace = 8;  //!<项链
/**/ public const int eEquipmentType_Weapon = 9;  //!<武器
/**/ //}

	int _value;
	/// <summary>
	/// The default 0 matches eEquipmentType_Invalid. Codes 1 to 4 have no constant here, and any
	/// int is stored without a check.
	/// </summary>
	public EEquipmentType ()
	{
		_value = 0;
	}
	public EEquipmentType ( int v )
	{
		_value = v;
	}
	public static void Write( Packet ins, EEquipmentType v )
	{
		ins.WriteInt( v._value );
	}
	public static void Read( Packet os, out EEquipmentType v )
	{
		v = new EEquipmentType();
		v._value = os.ReadInt();
	}
	public int Get(){ return _value; }
	public void Set( int v ){ _value = v; }
	public string GetString(){ return _value.ToString(); }
}

public class SEquipmentPrototype
{
	public SEquipmentPrototype ()
	{
		// EquipType and ExtAttributeMap are not set here. EquipType must be assigned before Write,
		// because EEquipmentType.Write reads v._value from it. Read always creates both.
		ID = 0; EquipName = string.Empty; Bundlename = string.Empty; Rarity = 0; HP = 0f; ATK = 0f; DEF = 0f; MATK = 0f; MDEF = 0f; CRI = 0f; FLEE = 0f; HP1 = 0f; ATK1 = 0f; DEF1 = 0f; MATK1 = 0f; MDEF1 = 0f; 
	}
/**/ public int ID;
/**/ public string EquipName;
/**/ public string Bundlename;
/**/ public EEquipmentType EquipType;
/**/ public int Rarity;
/**/ public float HP;
/**/ public float ATK;
/**/ public float DEF;
/**/ public float MATK;
/**/ public float MDEF;
/**/ public float CRI;
/**/ public float FLEE;
/**/ //} // 固定属性
/**/ //{
/**/ public float HP1;
/**/ public float ATK1;
/**/ public float DEF1;
/**/ public float MATK1;
/**/ public float MDEF1;
/**/ //} // 随机数值属性
/**/ //{ // 扩展属性
/**/ public mapIntInt ExtAttributeMap;

	public static void Write( Packet os, SEquipmentPrototype v )
	{
		os.WriteInt( v.ID );
		os.WriteString( v.EquipName );
		os.WriteString( v.Bundlename );
		EEquipmentType.Write( os, v.EquipType );
		os.WriteInt( v.Rarity );
		// Floats go out as HP, ATK, DEF, MATK, MDEF, CRI and FLEE, then HP1, ATK1, DEF1, MATK1 and
		// MDEF1. Inserting a field anywhere shifts every value after it.
		os.WriteFloat( v.HP );
		os.WriteFloat( v.ATK );
		os.WriteFloat( v.DEF );
		os.WriteFloat( v.MATK );
		os.WriteFloat( v.MDEF );
		os.WriteFloat( v.CRI );
		os.WriteFloat( v.FLEE );
		os.WriteFloat( v.HP1 );
		os.WriteFloat( v.ATK1 );
		os.WriteFloat( v.DEF1 );
		os.WriteFloat( v.MATK1 );
		os.WriteFloat( v.MDEF1 );
		mapIntInt.Write( os, v.ExtAttributeMap );
	}
	public static void Read( Packet ins, out SEquipmentPrototype v )
	{
		v = new SEquipmentPrototype();
		v.ID = ins.ReadInt();
		v.EquipName = ins.ReadString();
		v.Bundlename = ins.ReadString();
		EEquipmentType.Read( ins, out v.EquipType );
		v.Rarity = ins.ReadInt();
		v.HP = ins.ReadFloat();
		v.ATK = ins.ReadFloat();
		v.DEF = ins.ReadFloat();
		v.MATK = ins.ReadFloat();
		v.MDEF = ins.ReadFloat();
		v.CRI = ins.ReadFloat();
		v.FLEE = ins.ReadFloat();
		v.HP1 = ins.ReadFloat();
		v.ATK1 = ins.ReadFloat();
		v.DEF1 = ins.ReadFloat();
		v.MATK1 = ins.ReadFloat();
		v.MDEF1 = ins.ReadFloat();
		mapIntInt.Read( ins, out v.ExtAttributeMap );
	}
}

public class EquipDataMap : Dictionary< int, SEquipmentPrototype >
{
	public EquipDataMap (){}
	public static void Write( Packet os, EquipDataMap v )
	{
		os.WriteInt( v.Count );
		foreach ( KeyValuePair< int, SEquipmentPrototype > i in v  )
		{
			os.WriteInt( i.Key );
			SEquipmentPrototype.Write( os, i.Value );
		}
	}
	public static void Read( Packet ins, out EquipDataMap v )
	{
		v = new EquipDataMap();
		int i = ins.ReadInt();
		for ( int ix = 0; ix < i; ix++)
		{
			int vk;  
			vk = ins.ReadInt();
			SEquipmentPrototype vv;
			SEquipmentPrototype.Read( ins, out vv );
			// A repeated key makes Dictionary.Add throw and ends the read part way. The key is
			// stored apart from the prototype's ID and is never compared with it.
			v.Add( vk, vv );
		}
	}
}
