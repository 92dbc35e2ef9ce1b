/*
 * Encodes leaderboard requests and decodes their replies. The two builders frame a request with
 * the shared count/qos header, the method id, a LeaderboardType and a string Param. Parse reads
 * the reply id and hands the decoded fields to a ProtocolLeaderboard_ICallbackReceiver. Both
 * failure replies carry the LeaderboardType before the error reason, so a receiver can tell which
 * board failed.
 */
using System;
using System.Linq;

/// <summary>
/// The builders write these ids as literals, so changing a constant here does not change outgoing
/// packets.
/// </summary>
public class ProtocolLeaderboard_METHOD
{
	//method ids
	//message meta send to server
	public const int uMethodID_Leaderboard_request = 819878479;
	public const int uMethodID_Leaderboard_data_request = 1802747470;
	//message meta recv from server
	public const int uMethodID_Leaderboard_response_succeed = 1144961316;
	public const int uMethodID_Leaderboard_response_failed = 618242567;
	public const int uMethodID_Leaderboard_data_response_succeed = 605144001;
	public const int uMethodID_Leaderboard_data_response_failed = 1269842022;
	/// <summary>
	/// The guild member reply has no request id in this class.
	/// </summary>
	public const int uMethodID_Leaderboard_GuildMember_response_succeed = 1824078922;
};
public class ProtocolLeaderboard_SendRequest
{

	/// <summary>
	/// Param is written with WriteString, so the body length varies with the string and is known
	/// only when the count is patched after it.
	/// </summary>
	public static Packet Leaderboard_request(LeaderboardType Type, string Param)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(819878479);//ProtocolLeaderboard_METHOD.uMethodID_Leaderboard_request
		LeaderboardType.Write(send_buf, Type);
		send_buf.WriteString(Param);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	public static Packet Leaderboard_data_request(Int64 Pid, LeaderboardType Type, string Param)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(1802747470);//ProtocolLeaderboard_METHOD.uMethodID_Leaderboard_data_request
		// Pid goes first as a 64-bit long, then the type and Param. The data reply starts with the
		// same Pid, Type order.
		send_buf.WriteLong(Pid);
		LeaderboardType.Write(send_buf, Type);
		send_buf.WriteString(Param);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}
}

public sealed class ProtocolLeaderboard_ReceiveCallback
{
    /// <summary>
    /// Reads the type, the caller's own entry, then the list of entries, in that order.
    /// </summary>
    private static void __parse__On_Leaderboard_response_succeed(Packet ins, ProtocolLeaderboard_ICallbackReceiver receiver)
    {
    	LeaderboardType Type;
    	LeaderboardType.Read(ins, out Type);
    	LeaderboardBaseInfo Self;
    	LeaderboardBaseInfo.Read(ins, out Self);
    	vecLeaderboardBaseInfo VecLeaderboard;
    	vecLeaderboardBaseInfo.Read(ins, out VecLeaderboard);
        receiver.On_Leaderboard_response_succeed(Type, Self, VecLeaderboard);
    }

    private static void __parse__On_Leaderboard_response_failed(Packet ins, ProtocolLeaderboard_ICallbackReceiver receiver)
    {
    	LeaderboardType Type;
    	LeaderboardType.Read(ins, out Type);
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_Leaderboard_response_failed(Type, Reason);
    }

    /// <summary>
    /// Carries Pid, Type and Param around the player data, letting a receiver match the reply to
    /// the data request it sent.
    /// </summary>
    private static void __parse__On_Leaderboard_data_response_succeed(Packet ins, ProtocolLeaderboard_ICallbackReceiver receiver)
    {
    	Int64 Pid = ins.ReadLong();
    	LeaderboardType Type;
    	LeaderboardType.Read(ins, out Type);
    	string NickName = ins.ReadString();
    	int DefaultCard = ins.ReadInt();
    	SDefCardArrayInfo CardArray;
    	SDefCardArrayInfo.Read(ins, out CardArray);
    	string Param = ins.ReadString();
        receiver.On_Leaderboard_data_response_succeed(Pid, Type, NickName, DefaultCard, CardArray, Param);
    }

    private static void __parse__On_Leaderboard_data_response_failed(Packet ins, ProtocolLeaderboard_ICallbackReceiver receiver)
    {
    	LeaderboardType Type;
    	LeaderboardType.Read(ins, out Type);
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_Leaderboard_data_response_failed(Type, Reason);
    }

    private static void __parse__On_Leaderboard_GuildMember_response_succeed(Packet ins, ProtocolLeaderboard_ICallbackReceiver receiver)
    {
    	vecLeaderboardGuildMember GuildMember;
    	vecLeaderboardGuildMember.Read(ins, out GuildMember);
        receiver.On_Leaderboard_GuildMember_response_succeed(GuildMember);
    }

    /// <summary>
    /// First int is the method id. An unknown id returns false after that int has already been
    /// consumed.
    /// </summary>
    public static bool Parse(ProtocolLeaderboard_ICallbackReceiver receiver, Packet pak)
    {
        int method_id = 0;
        method_id = pak.ReadInt();
        switch (method_id)
        {
        case ProtocolLeaderboard_METHOD.uMethodID_Leaderboard_response_succeed: //1144961316
            { __parse__On_Leaderboard_response_succeed(pak, receiver); return true; }
        case ProtocolLeaderboard_METHOD.uMethodID_Leaderboard_response_failed: //618242567
            { __parse__On_Leaderboard_response_failed(pak, receiver); return true; }
        case ProtocolLeaderboard_METHOD.uMethodID_Leaderboard_data_response_succeed: //605144001
            { __parse__On_Leaderboard_data_response_succeed(pak, receiver); return true; }
        case ProtocolLeaderboard_METHOD.uMethodID_Leaderboard_data_response_failed: //1269842022
            { __parse__On_Leaderboard_data_response_failed(pak, receiver); return true; }
        case ProtocolLeaderboard_METHOD.uMethodID_Leaderboard_GuildMember_response_succeed: //1824078922
            { __parse__On_Leaderboard_GuildMember_response_succeed(pak, receiver); return true; }
        default: break;
        }
        return false;
    }
}
