
/****************************** 类和结构体 ******************************/
public class SPvpRankTime
{
	public SPvpRankTime ()
	{
		rank = -1; curTime = 0; 
	}
/**/ public int rank;
/**/ public int curTime;

	public static void Write( Packet os, SPvpRankTime v )
	{
		os.WriteInt( v.rank );
		os.WriteInt( v.curTime );
	}
	/// <summary>
	/// Read must consume the two ints in the same order Write emits them, rank then curTime, or the
	/// fields swap.
	/// </summary>
	public static void Read( Packet ins, out SPvpRankTime v )
	{
		v = new SPvpRankTime();
		v.rank = ins.ReadInt();
		v.curTime = ins.ReadInt();
	}
}
