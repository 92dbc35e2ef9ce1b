
/****************************** 类和结构体 ******************************/
public class ELeaderboardType
{
/**/ // {排行榜类型

/**/ public const int eLeaderboardType_Top = 0;  //!<top排行榜
/**/ public const int eLeaderboardType_Near = 1;  //!<靠近自己的排行榜
/**/ //}
/**/ public const int ELeaderboardType_Level = 0, ELeaderboardType_Pvp = 1, ELeaderboardType_Gold = 2, ELeaderboardType_Combat = 3, ELeaderboardType_Guild = 4,
/**/     ELeaderboardType_Dedication = 5, ELeaderboardType_BossDamage = 6, ELeaderboardType_Loot = 7, ELeaderboardType_Collect = 8;  //!<排行榜种类 (RankItem)
/**/ public static class Type { public const int WORLD_BOSS = ELeaderboardType_BossDamage, BOSSDAMAGE = ELeaderboardType_BossDamage; }

	/// <summary>
	/// _value holds a raw int. eLeaderboardType_Top and ELeaderboardType_Level are both 0, and Near
	/// and Pvp are both 1, so the number alone does not tell which constant set it came from.
	/// Type.WORLD_BOSS and BOSSDAMAGE both equal 6.
	/// </summary>
	int _value;
	public ELeaderboardType ()
	{
		_value = 0;
	}
	public ELeaderboardType ( int v )
	{
		_value = v;
	}
	/// <summary>
	/// Writes one int holding the raw value. Read restores it unchanged.
	/// </summary>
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
