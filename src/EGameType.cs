/// <summary>
/// Wraps an int game-type code with named constants from 0 to eGameType_Max (13). Write and Read
/// serialize it as a single int, and Read always makes a new instance. No range check is done, so
/// any int round-trips unchanged. The default constructor gives 0, eGameType_None. GetString
/// returns the number, not a name.
/// </summary>
public class EGameType 
{
public const int eGameType_None = 0;
public const int eGameType_SmallGame = 1;
public const int eGameType_Mission = 2;
public const int eGameType_PvP = 3;
public const int eGameType_WorldBoss = 4;
public const int eGameType_LostIsland = 5;
public const int eGameType_GuildPve = 6;
public const int eGameType_GuildBoss = 7;
public const int eGameType_MineHolePVP = 8;
public const int eGameType_Fight5_Pvp = 9;
public const int eGameType_GuildMyst_PVP = 10;
public const int eGameType_GuildMyst_PVE = 11;
public const int eGameType_OnlineWar = 12;
public const int eGameType_Max = 13;
private int _value;
	public EGameType()	{
		_value = 0;
	}

	public EGameType(int v)	{
		_value = v;
	}

	public static void Write(Packet ins, EGameType v)
	{
		ins.WriteInt(v._value);
	}

	public static void Read(Packet os, out EGameType v)
	{
		v = new EGameType();
		v._value = os.ReadInt();
	}

	public int Get()
	{
		return _value;
	}

	public void Set(int v)
	{
		_value = v;
	}

	public string GetString()
	{
		return (_value).ToString();
	}
}
