
/****************************** 类和结构体 ******************************/
public class SEventIDs
{
	public SEventIDs ()
	{
		pveEventID = 0; bossEventID = 0; pvpEventID = 0; 
	}
/**/ public int pveEventID;
/**/ public int bossEventID;
/**/ public int pvpEventID;

	/// <summary>
	/// Writes the pve, boss and pvp IDs in that order. Read consumes them in the same order, so
	/// reordering either side shifts every later value in the packet.
	/// </summary>
	public static void Write( Packet os, SEventIDs v )
	{
		os.WriteInt( v.pveEventID );
		os.WriteInt( v.bossEventID );
		os.WriteInt( v.pvpEventID );
	}
	public static void Read( Packet ins, out SEventIDs v )
	{
		v = new SEventIDs();
		v.pveEventID = ins.ReadInt();
		v.bossEventID = ins.ReadInt();
		v.pvpEventID = ins.ReadInt();
	}
}
