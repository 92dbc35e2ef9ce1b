/*
 * Defines the client side of the guild myst wire protocol. It has a table of int method ids,
 * static builders that turn each outgoing call into a Packet, and a dispatcher that decodes
 * incoming packets and forwards their fields to a ProtocolGuildMyst_Game_Client_ICallbackReceiver.
 * Every outgoing packet is built the same way: a zero int count and a zero short qos come first,
 * then the method id and arguments, and the count is patched once the body length is known. On
 * receipt, Parse reads the method id and picks the matching private decoder. That decoder reads
 * fields in a fixed order and then makes one receiver call.
 */
using System.Linq;

/// <summary>
/// Method ids for both directions. The builders below write the same numbers as literals and name
/// the constant only in a trailing comment, so changing a value here does not change what is sent;
/// the builder literal must be edited too.
/// </summary>
public class ProtocolGuildMyst_Game_Client_METHOD
{
	//method ids
	//message meta send to server
	public const int uMethodID_GuildMyst_GetInfo = 787737455;
	public const int uMethodID_GuildMyst_GetRankList_Self = 351074128;
	public const int uMethodID_GuildMyst_GetRankList_Guild = 1690441263;
	public const int uMethodID_GuildMyst_GetRankList_GuildMember = 118082293;
	public const int uMethodID_GuildMyst_SetDefenseCards = 1215468284;
	public const int uMethodID_GuildMyst_ReliveCard = 1248151812;
	public const int uMethodID_GuildMyst_ClearFightCoolTime = 136689874;
	public const int uMethodID_GuildMyst_SearchOpponent = 9991806;
	public const int uMethodID_GuildMyst_Gaming = 91480480;
	public const int uMethodID_GuildMyst_StartFightPvp = 762899523;
	public const int uMethodID_GuildMyst_ChangeOpponent = 1754474790;
	//message meta recv from server
	public const int uMethodID_GuildMyst_Time_notify = 215070854;
	public const int uMethodID_GuildMyst_OnlineCount_notify = 874481601;
	public const int uMethodID_GuildMyst_InfoUpdate_notify = 1045283896;
	public const int uMethodID_GuildMyst_GetInfo_succeed = 81520850;
	public const int uMethodID_GuildMyst_GetInfo_failed = 1790421057;
	public const int uMethodID_GuildMyst_GetRankList_Self_succeed = 161547859;
	public const int uMethodID_GuildMyst_GetRankList_Self_failed = 1545136876;
	public const int uMethodID_GuildMyst_GetRankList_Guild_succeed = 63605650;
	public const int uMethodID_GuildMyst_GetRankList_Guild_failed = 2019786369;
	public const int uMethodID_GuildMyst_GetRankList_GuildMember_succeed = 1036163608;
	public const int uMethodID_GuildMyst_GetRankList_GuildMember_failed = 355123971;
	public const int uMethodID_GuildMyst_SetDefenseCards_succeed = 369707391;
	public const int uMethodID_GuildMyst_SetDefenseCards_failed = 645110608;
	public const int uMethodID_GuildMyst_ReliveCard_succeed = 424012935;
	public const int uMethodID_GuildMyst_ReliveCard_failed = 1301245352;
	public const int uMethodID_GuildMyst_ClearFightCoolTime_succeed = 1478279957;
	public const int uMethodID_GuildMyst_ClearFightCoolTime_failed = 653572994;
	public const int uMethodID_GuildMyst_SearchOpponent_succeed = 1775331393;
	public const int uMethodID_GuildMyst_SearchOpponent_failed = 721412582;
	public const int uMethodID_GuildMyst_Gaming_succeed = 183628451;
	public const int uMethodID_GuildMyst_Gaming_failed = 53541980;
	public const int uMethodID_GuildMyst_StartFightPvp_succeed = 835621414;
	/// <summary>
	/// Unlike its neighbours, this name has no Pvp suffix. Parse, its decoder and the receiver
	/// method all use this exact spelling.
	/// </summary>
	public const int uMethodID_GuildMyst_StartFight_failed = 1412722541;
	/// <summary>
	/// FightOverPvp has only reply ids here; no request with that name is built in this class.
	/// </summary>
	public const int uMethodID_GuildMyst_FightOverPvp_succeed = 1886158822;
	public const int uMethodID_GuildMyst_FightOverPvp_failed = 1000939677;
	public const int uMethodID_GuildMyst_ChangeOpponent_succeed = 634063849;
	public const int uMethodID_GuildMyst_ChangeOpponent_failed = 1024167710;
};
/// <summary>
/// Each static method returns a new Packet with its header already patched; sending it is left to
/// the caller.
/// </summary>
public class ProtocolGuildMyst_Game_Client_SendRequest
{

	public static Packet GuildMyst_GetInfo()
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		// Every builder in this class writes qos as zero.
		short _send_qos_ = 0;
		// These two writes reserve the 6-byte header, a count placeholder followed by qos. The
		// count is filled in last because the body size is not yet known.
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		// The id is written as a number rather than through the constant. It must equal
		// uMethodID_GuildMyst_GetInfo for the packet to mean GetInfo.
		send_buf.WriteInt(787737455);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetInfo
		// The count excludes the 6 header bytes. If WriteInt takes 4 bytes and WriteShort 2, as
		// the subtracted 6 implies, this packet reaches used_size 10, so the count is 4, covering
		// just the method id.
		_send_count_ = send_buf.used_size - 6;
		// Patch receives the count and 0, the start of the buffer where the placeholder count was
		// written. It must run after every body write, or the header would understate the length.
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	public static Packet GuildMyst_GetRankList_Self(int BeginRank)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(351074128);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Self
		// BeginRank is written as is, with no range check. With 4-byte ints the count here is 8:
		// the id plus BeginRank.
		send_buf.WriteInt(BeginRank);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	public static Packet GuildMyst_GetRankList_Guild(int BeginRank)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(1690441263);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Guild
		// Same byte layout as GuildMyst_GetRankList_Self; only the method id tells the two
		// requests apart.
		send_buf.WriteInt(BeginRank);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	/// <summary>
	/// Unlike the other two rank requests, this one takes no BeginRank and sends only the method
	/// id.
	/// </summary>
	public static Packet GuildMyst_GetRankList_GuildMember()
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(118082293);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_GuildMember
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	public static Packet GuildMyst_SetDefenseCards(vectorInt Slot)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(1215468284);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_SetDefenseCards
		// vectorInt.Write encodes the whole slot list, so the body length depends on the list
		// size. The count is right only because the patch comes after this write.
		vectorInt.Write(send_buf, Slot);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	public static Packet GuildMyst_ReliveCard(int Slot)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(1248151812);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ReliveCard
		// Sends one slot index. The ReliveCard_succeed reply also carries back a Slot int.
		send_buf.WriteInt(Slot);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	/// <summary>
	/// No arguments; the body is just the method id, giving a count of 4 with 4-byte ints.
	/// </summary>
	public static Packet GuildMyst_ClearFightCoolTime()
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(136689874);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ClearFightCoolTime
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	/// <summary>
	/// No arguments; only the method id is sent.
	/// </summary>
	public static Packet GuildMyst_SearchOpponent()
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(9991806);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_SearchOpponent
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	/// <summary>
	/// No arguments; only the method id is sent.
	/// </summary>
	public static Packet GuildMyst_Gaming()
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(91480480);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_Gaming
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	public static Packet GuildMyst_StartFightPvp(vectorInt Slot)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(762899523);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_StartFightPvp
		// Uses the same vectorInt slot encoding as GuildMyst_SetDefenseCards, so its length also
		// varies with the list.
		vectorInt.Write(send_buf, Slot);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	public static Packet GuildMyst_ChangeOpponent(bool CostGold)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(1754474790);//ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ChangeOpponent
		// CostGold is written with WriteBool after the id. Its byte width is decided by Packet and
		// is included in the patched count whatever it is.
		send_buf.WriteBool(CostGold);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}
}

/// <summary>
/// Holds one private decoder per incoming id plus the public Parse dispatcher. No state is kept
/// between calls, so each packet is decoded on its own.
/// </summary>
public sealed class ProtocolGuildMyst_Game_Client_ReceiveCallback
{
    /// <summary>
    /// Reads five fields in the order the server writes them. Reading any one out of order would
    /// shift every later field onto the wrong bytes.
    /// </summary>
    private static void __parse__On_GuildMyst_Time_notify(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	vectorGuildMyst_ActivityTime ActivityTime;
    	vectorGuildMyst_ActivityTime.Read(ins, out ActivityTime);
    	vectorGuildInfos_CoolTimeAndCost CoolDownCost;
    	vectorGuildInfos_CoolTimeAndCost.Read(ins, out CoolDownCost);
    	vectorGuildInfos_GamingCost GamingCost;
    	vectorGuildInfos_GamingCost.Read(ins, out GamingCost);
    	// These two ints follow all three vectors, so each vector reader must consume exactly its
    	// own bytes for these reads to land correctly.
    	int ChangeOpponentCost = ins.ReadInt();
    	int GamingGetCoinPerCost = ins.ReadInt();
        receiver.On_GuildMyst_Time_notify(ActivityTime, CoolDownCost, GamingCost, ChangeOpponentCost, GamingGetCoinPerCost);
    }

    private static void __parse__On_GuildMyst_OnlineCount_notify(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	int OnlineCount = ins.ReadInt();
        receiver.On_GuildMyst_OnlineCount_notify(OnlineCount);
    }

    /// <summary>
    /// Decodes the same GuildMyst_FightInfo layout as the GetInfo and FightOverPvp success replies.
    /// </summary>
    private static void __parse__On_GuildMyst_InfoUpdate_notify(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	GuildMyst_FightInfo AddInfo;
    	GuildMyst_FightInfo.Read(ins, out AddInfo);
        receiver.On_GuildMyst_InfoUpdate_notify(AddInfo);
    }

    private static void __parse__On_GuildMyst_GetInfo_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	GuildMyst_FightInfo Info;
    	GuildMyst_FightInfo.Read(ins, out Info);
        receiver.On_GuildMyst_GetInfo_succeed(Info);
    }

    /// <summary>
    /// Each failure decoder in this class reads only an EServerErrorType and passes it to the
    /// matching receiver method.
    /// </summary>
    private static void __parse__On_GuildMyst_GetInfo_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_GetInfo_failed(Reason);
    }

    /// <summary>
    /// Each rank list reply decodes a different vector type: self, guild and guild member ranks are
    /// not interchangeable.
    /// </summary>
    private static void __parse__On_GuildMyst_GetRankList_Self_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	vectorGuildMyst_SelfRank Ranks;
    	vectorGuildMyst_SelfRank.Read(ins, out Ranks);
        receiver.On_GuildMyst_GetRankList_Self_succeed(Ranks);
    }

    private static void __parse__On_GuildMyst_GetRankList_Self_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_GetRankList_Self_failed(Reason);
    }

    private static void __parse__On_GuildMyst_GetRankList_Guild_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	vectorGuildMyst_GuildRank Ranks;
    	vectorGuildMyst_GuildRank.Read(ins, out Ranks);
        receiver.On_GuildMyst_GetRankList_Guild_succeed(Ranks);
    }

    private static void __parse__On_GuildMyst_GetRankList_Guild_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_GetRankList_Guild_failed(Reason);
    }

    private static void __parse__On_GuildMyst_GetRankList_GuildMember_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	vectorGuildMyst_GuildMemberRank Ranks;
    	vectorGuildMyst_GuildMemberRank.Read(ins, out Ranks);
        receiver.On_GuildMyst_GetRankList_GuildMember_succeed(Ranks);
    }

    private static void __parse__On_GuildMyst_GetRankList_GuildMember_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_GetRankList_GuildMember_failed(Reason);
    }

    /// <summary>
    /// This success reply carries no payload, so nothing is read from the packet.
    /// </summary>
    private static void __parse__On_GuildMyst_SetDefenseCards_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        receiver.On_GuildMyst_SetDefenseCards_succeed();
    }

    private static void __parse__On_GuildMyst_SetDefenseCards_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_SetDefenseCards_failed(Reason);
    }

    private static void __parse__On_GuildMyst_ReliveCard_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	// Reads back the slot index as an int, matching the single int that GuildMyst_ReliveCard
    	// sends.
    	int Slot = ins.ReadInt();
        receiver.On_GuildMyst_ReliveCard_succeed(Slot);
    }

    private static void __parse__On_GuildMyst_ReliveCard_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_ReliveCard_failed(Reason);
    }

    private static void __parse__On_GuildMyst_ClearFightCoolTime_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        receiver.On_GuildMyst_ClearFightCoolTime_succeed();
    }

    private static void __parse__On_GuildMyst_ClearFightCoolTime_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_ClearFightCoolTime_failed(Reason);
    }

    /// <summary>
    /// Reads an unsigned Position first, then the opponent. ChangeOpponent_succeed decodes this
    /// same layout.
    /// </summary>
    private static void __parse__On_GuildMyst_SearchOpponent_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	uint Position = ins.ReadUint();
    	GuildMyst_Opponent Opponent;
    	GuildMyst_Opponent.Read(ins, out Opponent);
        receiver.On_GuildMyst_SearchOpponent_succeed(Position, Opponent);
    }

    private static void __parse__On_GuildMyst_SearchOpponent_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_SearchOpponent_failed(Reason);
    }

    /// <summary>
    /// No payload is read for either the Gaming or StartFightPvp success replies.
    /// </summary>
    private static void __parse__On_GuildMyst_Gaming_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        receiver.On_GuildMyst_Gaming_succeed();
    }

    private static void __parse__On_GuildMyst_Gaming_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_Gaming_failed(Reason);
    }

    private static void __parse__On_GuildMyst_StartFightPvp_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
        receiver.On_GuildMyst_StartFightPvp_succeed();
    }

    private static void __parse__On_GuildMyst_StartFight_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_StartFight_failed(Reason);
    }

    /// <summary>
    /// Decodes the post-fight state with the same GuildMyst_FightInfo reader as the GetInfo reply.
    /// </summary>
    private static void __parse__On_GuildMyst_FightOverPvp_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	GuildMyst_FightInfo AfterFight;
    	GuildMyst_FightInfo.Read(ins, out AfterFight);
        receiver.On_GuildMyst_FightOverPvp_succeed(AfterFight);
    }

    private static void __parse__On_GuildMyst_FightOverPvp_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_FightOverPvp_failed(Reason);
    }

    private static void __parse__On_GuildMyst_ChangeOpponent_succeed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	// Same field order as the SearchOpponent success reply: an unsigned Position, then a
    	// GuildMyst_Opponent.
    	uint Position = ins.ReadUint();
    	GuildMyst_Opponent Opponent;
    	GuildMyst_Opponent.Read(ins, out Opponent);
        receiver.On_GuildMyst_ChangeOpponent_succeed(Position, Opponent);
    }

    private static void __parse__On_GuildMyst_ChangeOpponent_failed(Packet ins, ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_GuildMyst_ChangeOpponent_failed(Reason);
    }

    /// <summary>
    /// Reads the method id as the first int, so the caller must pass a packet whose read position
    /// is already past any count and qos header. Returns true after dispatching a known id. Returns
    /// false for any other id, and in that case the id int has still been consumed.
    /// </summary>
    public static bool Parse(ProtocolGuildMyst_Game_Client_ICallbackReceiver receiver, Packet pak)
    {
        int method_id = 0;
        method_id = pak.ReadInt();
        // Each case calls one decoder and returns at once, so a packet produces at most one
        // receiver call.
        switch (method_id)
        {
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_Time_notify: //215070854
            { __parse__On_GuildMyst_Time_notify(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_OnlineCount_notify: //874481601
            { __parse__On_GuildMyst_OnlineCount_notify(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_InfoUpdate_notify: //1045283896
            { __parse__On_GuildMyst_InfoUpdate_notify(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetInfo_succeed: //81520850
            { __parse__On_GuildMyst_GetInfo_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetInfo_failed: //1790421057
            { __parse__On_GuildMyst_GetInfo_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Self_succeed: //161547859
            { __parse__On_GuildMyst_GetRankList_Self_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Self_failed: //1545136876
            { __parse__On_GuildMyst_GetRankList_Self_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Guild_succeed: //63605650
            { __parse__On_GuildMyst_GetRankList_Guild_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Guild_failed: //2019786369
            { __parse__On_GuildMyst_GetRankList_Guild_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_GuildMember_succeed: //1036163608
            { __parse__On_GuildMyst_GetRankList_GuildMember_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_GuildMember_failed: //355123971
            { __parse__On_GuildMyst_GetRankList_GuildMember_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_SetDefenseCards_succeed: //369707391
            { __parse__On_GuildMyst_SetDefenseCards_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_SetDefenseCards_failed: //645110608
            { __parse__On_GuildMyst_SetDefenseCards_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ReliveCard_succeed: //424012935
            { __parse__On_GuildMyst_ReliveCard_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ReliveCard_failed: //1301245352
            { __parse__On_GuildMyst_ReliveCard_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ClearFightCoolTime_succeed: //1478279957
            { __parse__On_GuildMyst_ClearFightCoolTime_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ClearFightCoolTime_failed: //653572994
            { __parse__On_GuildMyst_ClearFightCoolTime_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_SearchOpponent_succeed: //1775331393
            { __parse__On_GuildMyst_SearchOpponent_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_SearchOpponent_failed: //721412582
            { __parse__On_GuildMyst_SearchOpponent_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_Gaming_succeed: //183628451
            { __parse__On_GuildMyst_Gaming_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_Gaming_failed: //53541980
            { __parse__On_GuildMyst_Gaming_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_StartFightPvp_succeed: //835621414
            { __parse__On_GuildMyst_StartFightPvp_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_StartFight_failed: //1412722541
            { __parse__On_GuildMyst_StartFight_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_FightOverPvp_succeed: //1886158822
            { __parse__On_GuildMyst_FightOverPvp_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_FightOverPvp_failed: //1000939677
            { __parse__On_GuildMyst_FightOverPvp_failed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ChangeOpponent_succeed: //634063849
            { __parse__On_GuildMyst_ChangeOpponent_succeed(pak, receiver); return true; }
        case ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_ChangeOpponent_failed: //1024167710
            { __parse__On_GuildMyst_ChangeOpponent_failed(pak, receiver); return true; }
        // Unknown ids read nothing further. A caller that then tries another protocol's Parse on
        // the same packet has to allow for the id already read.
        default: break;
        }
        return false;
    }
}
