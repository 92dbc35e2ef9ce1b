/*
 * Holds a server error code as a mutable int that a Packet reads and writes as one int, that can
 * be compared with plain ints, and that can be turned back into its constant's name. The alias
 * constants reuse existing values, so every name for a code compares equal. GetString looks the
 * value up in enumstrings and falls back to the number. The subclasses below add type names only,
 * no members.
 */
using System.Collections.Generic;

/****************************** 类和结构体 ******************************/
// The server's error code. Older generations of the client name the same codes differently
// (EServerErrorTypeDef, eServerError, ProtobufDLL.Core.EServerErrorType): those names are kept here as aliases.
public class EServerErrorType
{
/**/ public const int EST_NO_ERROR = 0;
/**/ public const int EST_NOT_ENOUGH_COIN = 1;
/**/ public const int ESET_Game_TouchTimesNotEnough = 2;
/**/ public const int ESET_PVE_DailyEnterCountLimited = 3;
/**/ public const int SERVER_ERROR_EC_NO_PVP_TIME = 4;
/**/ public const int SERVER_ERROR_EC_NO_ENOUGH_COUPLES = 5;
/**/ public const int RenameTooShort = 6;
/**/ public const int GameObjectNotExist = 7;
/**/ public const int SERVER_MINE_CREATE_MINENUMISUP = 8;
/**/ public const int EST_NOT_ENOUGH_HONOR = 11;
/**/ public const int EST_NOT_ENOUGH_ARENACOIN = 12;
/**/ public const int EST_NOT_ENOUGH_DEDICATE = 13;
/**/ public const int EST_NOT_ENOUGH_LIVENESS = 14;
/**/ public const int EST_NOT_ENOUGH_GUILDEXP = 15;
/**/ public const int EST_LEVEL_LIMIT = 16;
/**/ public const int EST_NOT_ENOUGH_SHARD = 42;
/**/ public const int EST_NAME_EXIST = 52;
/**/ public const int ESET_Game_GoldNotEnough = 37;  //37 = 钻石不足

/**/ public const int SERVER_ERROR_OK = EST_NO_ERROR;
/**/ public const int SE_OK = EST_NO_ERROR;
/**/ public const int EST_NOT_ENOUGH_GOLD = ESET_Game_GoldNotEnough;
/**/ public const int SERVER_ERROR_EC_ITEM_NO_ENOUGH_GOLD = ESET_Game_GoldNotEnough;
/**/ public const int Server_NO_ENOUGH_GOLD = ESET_Game_GoldNotEnough;
/**/ public const int SERVER_ERROR_EC_ITEM_NO_ENOUGH_BAOSHI = EST_NOT_ENOUGH_COIN;
/**/ public const int Server_NO_ENOUGH_DIAMOND = EST_NOT_ENOUGH_COIN;

	/// <summary>
	/// Has one entry per distinct code; the aliases are left out because they share values, and a
	/// repeated key here would throw while the type initializes. Example: EST_NOT_ENOUGH_GOLD is
	/// 37, so its GetString gives "ESET_Game_GoldNotEnough".
	/// </summary>
	public static readonly Dictionary<int, string> enumstrings = new Dictionary<int, string> {
		{ EST_NO_ERROR, "EST_NO_ERROR" }, { EST_NOT_ENOUGH_COIN, "EST_NOT_ENOUGH_COIN" },
		{ ESET_Game_TouchTimesNotEnough, "ESET_Game_TouchTimesNotEnough" }, { ESET_PVE_DailyEnterCountLimited, "ESET_PVE_DailyEnterCountLimited" },
		{ SERVER_ERROR_EC_NO_PVP_TIME, "SERVER_ERROR_EC_NO_PVP_TIME" }, { SERVER_ERROR_EC_NO_ENOUGH_COUPLES, "SERVER_ERROR_EC_NO_ENOUGH_COUPLES" },
		{ RenameTooShort, "RenameTooShort" }, { GameObjectNotExist, "GameObjectNotExist" },
		{ SERVER_MINE_CREATE_MINENUMISUP, "SERVER_MINE_CREATE_MINENUMISUP" }, { ESET_Game_GoldNotEnough, "ESET_Game_GoldNotEnough" },
		{ EST_NOT_ENOUGH_HONOR, "EST_NOT_ENOUGH_HONOR" }, { EST_NOT_ENOUGH_ARENACOIN, "EST_NOT_ENOUGH_ARENACOIN" },
		{ EST_NOT_ENOUGH_DEDICATE, "EST_NOT_ENOUGH_DEDICATE" }, { EST_NOT_ENOUGH_LIVENESS, "EST_NOT_ENOUGH_LIVENESS" },
		{ EST_NOT_ENOUGH_GUILDEXP, "EST_NOT_ENOUGH_GUILDEXP" }, { EST_LEVEL_LIMIT, "EST_LEVEL_LIMIT" },
		{ EST_NOT_ENOUGH_SHARD, "EST_NOT_ENOUGH_SHARD" }, { EST_NAME_EXIST, "EST_NAME_EXIST" } };

	/// <summary>
	/// The raw code; the parameterless constructor leaves it at 0, which is EST_NO_ERROR.
	/// </summary>
	int _value;
	public EServerErrorType ()
	{
		_value = 0;
	}
	public EServerErrorType ( int v )
	{
		_value = v;
	}
	/// <summary>
	/// Lets an int be assigned directly, as in a field set to 37; each conversion builds a new
	/// instance.
	/// </summary>
	public static implicit operator EServerErrorType( int v ){ return new EServerErrorType( v ); }
	/// <summary>
	/// Calls a.Get(), so the left operand must not be null; comparing two instances with each other
	/// goes through Equals, not these operators.
	/// </summary>
	public static bool operator ==( EServerErrorType a, int b ){ return a.Get() == b; }
	public static bool operator !=( EServerErrorType a, int b ){ return a.Get() != b; }
	/// <summary>
	/// Matches only another EServerErrorType (subclasses included) with the same code; an int
	/// argument gives false. GetHashCode returns the code, so equal values hash alike.
	/// </summary>
	public override bool Equals( object o ){ return o is EServerErrorType && ((EServerErrorType)o)._value == _value; }
	public override int GetHashCode(){ return _value; }
	public static void Write( Packet ins, EServerErrorType v )
	{
		ins.WriteInt( v._value );
	}
	/// <summary>
	/// Always yields a new base-class instance, whatever type the writer used; the int read here
	/// must be the one Write put there.
	/// </summary>
	public static void Read( Packet os, out EServerErrorType v )
	{
		v = new EServerErrorType();
		v._value = os.ReadInt();
	}
	public int Get(){ return _value; }
	public void Set( int v ){ _value = v; }
	/// <summary>
	/// Example: 52 gives "EST_NAME_EXIST", while 9 has no entry and gives "9".
	/// </summary>
	public string GetString()
	{
		string s;
		return enumstrings.TryGetValue( _value, out s ) ? s : _value.ToString();
	}
}

public class EServerErrorTypeDef : EServerErrorType {}
public class eServerError : EServerErrorType {}

namespace ProtobufDLL.Core
{
	/// <summary>
	/// global:: is needed because inside this namespace the bare name would mean this class itself.
	/// </summary>
	public class EServerErrorType : global::EServerErrorType {}
}
