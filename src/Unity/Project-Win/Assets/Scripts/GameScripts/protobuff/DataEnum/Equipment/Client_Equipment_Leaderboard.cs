using Packet = ProtocolParser;

/****************************** 类和结构体 ******************************/
public class ELeaderboardType
{
/**/ // {排行榜类型

/**/ public const int eLeaderboardType_Top = 0;  //!<top排行榜
/**/ public const int eLeaderboardType_Near = 1;  //!<靠近自己的排行榜
/**/ //}

	int _value;
	public ELeaderboardType ()
	{
		_value = 0;
	}
	public ELeaderboardType ( int v )
	{
		_value = v;
	}
	public static void Write( Packet ins, ELeaderboardType v )
	{
		ins.WriteInt( v._value );
	}
	public static void Read( Packet os, out ELeaderboardType v )
	{
		v = new ELeaderboardType();
		v._value = os.ReadInt();
	}
	public int Get(){ return _value; }
	public void Set( int v ){ _value = v; }
	public string GetString(){ return _value.ToString(); }
}
