
/****************************** 类和结构体 ******************************/
public class SLostShopData
{
/**/ //商店信息

	public SLostShopData ()
	{
		// lostShopUnlock starts at 4, while the other counters start at 0. The two vectors stay
		// null until Read assigns them.
		lostShopState = 0; lostShopUnlock = 4; lostShopRefreshTime = 0ul; lostShopRefreshNum = 0; 
	}
/**/ public vectorInt lostShopList;
/**/ public int lostShopState;
/**/ public int lostShopUnlock;
/**/ public ulong lostShopRefreshTime;
/**/ public int lostShopRefreshNum;
/**/ public vectorInt lostShopType;

	public static void Write( Packet os, SLostShopData v )
	{
		// The layout is item list, state, unlock, ulong refresh time, refresh count, then type
		// list. SVipShopData and SPvpShopData make the same sequence of calls, so their payloads
		// have the same shape and differ only in meaning.
		vectorInt.Write( os, v.lostShopList );
		os.WriteInt( v.lostShopState );
		os.WriteInt( v.lostShopUnlock );
		os.WriteUint64( v.lostShopRefreshTime );
		os.WriteInt( v.lostShopRefreshNum );
		vectorInt.Write( os, v.lostShopType );
	}
	public static void Read( Packet ins, out SLostShopData v )
	{
		v = new SLostShopData();
		vectorInt.Read( ins, out v.lostShopList );
		v.lostShopState = ins.ReadInt();
		v.lostShopUnlock = ins.ReadInt();
		v.lostShopRefreshTime = ins.ReadUint64();
		v.lostShopRefreshNum = ins.ReadInt();
		// lostShopType is the last item read, so any field appended to Write must be read after
		// it.
		vectorInt.Read( ins, out v.lostShopType );
	}
}

public class SVipShopData
{

	public SVipShopData ()
	{
		// vipShopUnlock also defaults to 4, matching the other two shop records.
		vipShopState = 0; vipShopUnlock = 4; vipShopRefreshTime = 0ul; vipShopRefreshNum = 0; 
	}
/**/ public vectorInt vipShopList;
/**/ public int vipShopState;
/**/ public int vipShopUnlock;
/**/ public ulong vipShopRefreshTime;
/**/ public int vipShopRefreshNum;
/**/ public vectorInt vipShopType;

	public static void Write( Packet os, SVipShopData v )
	{
		vectorInt.Write( os, v.vipShopList );
		os.WriteInt( v.vipShopState );
		os.WriteInt( v.vipShopUnlock );
		os.WriteUint64( v.vipShopRefreshTime );
		os.WriteInt( v.vipShopRefreshNum );
		vectorInt.Write( os, v.vipShopType );
	}
	public static void Read( Packet ins, out SVipShopData v )
	{
		v = new SVipShopData();
		vectorInt.Read( ins, out v.vipShopList );
		v.vipShopState = ins.ReadInt();
		v.vipShopUnlock = ins.ReadInt();
		v.vipShopRefreshTime = ins.ReadUint64();
		v.vipShopRefreshNum = ins.ReadInt();
		vectorInt.Read( ins, out v.vipShopType );
	}
}

public class SPvpShopData
{

	public SPvpShopData ()
	{
		// pvpShopUnlock defaults to 4, like the lost and VIP shops. The refresh time is a ulong
		// that starts at 0.
		pvpShopState = 0; pvpShopUnlock = 4; pvpShopRefreshTime = 0ul; pvpShopRefreshNum = 0; 
	}
/**/ public vectorInt pvpShopList;
/**/ public int pvpShopState;
/**/ public int pvpShopUnlock;
/**/ public ulong pvpShopRefreshTime;
/**/ public int pvpShopRefreshNum;
/**/ public vectorInt pvpShopType;

	public static void Write( Packet os, SPvpShopData v )
	{
		vectorInt.Write( os, v.pvpShopList );
		os.WriteInt( v.pvpShopState );
		os.WriteInt( v.pvpShopUnlock );
		os.WriteUint64( v.pvpShopRefreshTime );
		os.WriteInt( v.pvpShopRefreshNum );
		vectorInt.Write( os, v.pvpShopType );
	}
	public static void Read( Packet ins, out SPvpShopData v )
	{
		v = new SPvpShopData();
		vectorInt.Read( ins, out v.pvpShopList );
		v.pvpShopState = ins.ReadInt();
		v.pvpShopUnlock = ins.ReadInt();
		// This ReadUint64 must stay paired with the WriteUint64 in Write.
		v.pvpShopRefreshTime = ins.ReadUint64();
		v.pvpShopRefreshNum = ins.ReadInt();
		vectorInt.Read( ins, out v.pvpShopType );
	}
}
