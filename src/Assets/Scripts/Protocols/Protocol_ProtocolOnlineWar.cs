/*
 * Encodes and decodes the online battle messages. The client starts a war with a card list and
 * receives either a WaitOpponent notice, a failure reason, or the full battle setup. During play
 * it sends actions, and FrameReceived sends back a FrameId, the same int that each incoming Frame
 * message starts with. Parse reads the reply id and forwards the decoded fields to a
 * ProtocolOnlineWar_ICallbackReceiver.
 */
using System;
using System.Linq;

public class ProtocolOnlineWar_METHOD
{
	//method ids
	//message meta send to server
	public const int uMethodID_OnlineWar_StartWar_request = 1815232034;
	public const int uMethodID_OnlineWar_Action_request = 218858470;
	public const int uMethodID_OnlineWar_FrameReceived = 1613089294;
	//message meta recv from server
	public const int uMethodID_OnlineWar_StartWar_succeed = 1627397277;
	public const int uMethodID_OnlineWar_StartWar_failed = 1621898586;
	public const int uMethodID_OnlineWar_StartWar_WaitOpponent = 2087715499;
	public const int uMethodID_OnlineWar_Frame = 1857691665;
};
public class ProtocolOnlineWar_SendRequest
{

	/// <summary>
	/// CardArrays goes through vectorInt.Write, so the patched count covers the id plus the whole
	/// encoded list.
	/// </summary>
	public static Packet OnlineWar_StartWar_request(vectorInt CardArrays)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(1815232034);//ProtocolOnlineWar_METHOD.uMethodID_OnlineWar_StartWar_request
		vectorInt.Write(send_buf, CardArrays);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	public static Packet OnlineWar_Action_request(OnlineWar_ActionData Action)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(218858470);//ProtocolOnlineWar_METHOD.uMethodID_OnlineWar_Action_request
		// OnlineWar_ActionData.Write encodes the action. Its size decides the count, which is why
		// the patch follows it.
		OnlineWar_ActionData.Write(send_buf, Action);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}

	/// <summary>
	/// Sends back a single FrameId int, the field that the Frame decoder reads first.
	/// </summary>
	public static Packet OnlineWar_FrameReceived(int FrameId)
	{
		Packet send_buf = new Packet();
		int _send_count_ = 0;
		short _send_qos_ = 0;
		send_buf.WriteInt(_send_count_);
		send_buf.WriteShort(_send_qos_);
		send_buf.WriteInt(1613089294);//ProtocolOnlineWar_METHOD.uMethodID_OnlineWar_FrameReceived
		send_buf.WriteInt(FrameId);
		_send_count_ = send_buf.used_size - 6;
		send_buf.Patch(_send_count_, 0);
		return send_buf;
	}
}

public sealed class ProtocolOnlineWar_ReceiveCallback
{
    /// <summary>
    /// Both agent lists share the vectorAgentInfos type, so only their order separates self from
    /// opponent. OpponentCardBattleData is read as an int after the battle data.
    /// </summary>
    private static void __parse__On_OnlineWar_StartWar_succeed(Packet ins, ProtocolOnlineWar_ICallbackReceiver receiver)
    {
    	uint LastSec = ins.ReadUint();
    	vectorAgentInfos SelfAgentInfos;
    	vectorAgentInfos.Read(ins, out SelfAgentInfos);
    	vectorAgentInfos OpponentAgentInfos;
    	vectorAgentInfos.Read(ins, out OpponentAgentInfos);
    	SAllBattleData AllBattleData;
    	SAllBattleData.Read(ins, out AllBattleData);
    	int OpponentCardBattleData = ins.ReadInt();
        receiver.On_OnlineWar_StartWar_succeed(LastSec, SelfAgentInfos, OpponentAgentInfos, AllBattleData, OpponentCardBattleData);
    }

    private static void __parse__On_OnlineWar_StartWar_failed(Packet ins, ProtocolOnlineWar_ICallbackReceiver receiver)
    {
    	EServerErrorType Reason;
    	EServerErrorType.Read(ins, out Reason);
        receiver.On_OnlineWar_StartWar_failed(Reason);
    }

    /// <summary>
    /// The wait notice carries no payload.
    /// </summary>
    private static void __parse__On_OnlineWar_StartWar_WaitOpponent(Packet ins, ProtocolOnlineWar_ICallbackReceiver receiver)
    {
        receiver.On_OnlineWar_StartWar_WaitOpponent();
    }

    /// <summary>
    /// Reads the FrameId, then that frame's actions as a vecOnlineWar_ActionData.
    /// </summary>
    private static void __parse__On_OnlineWar_Frame(Packet ins, ProtocolOnlineWar_ICallbackReceiver receiver)
    {
    	int FrameId = ins.ReadInt();
    	vecOnlineWar_ActionData Data;
    	vecOnlineWar_ActionData.Read(ins, out Data);
        receiver.On_OnlineWar_Frame(FrameId, Data);
    }

    /// <summary>
    /// Same contract as the other parsers: the first int is the method id, and an unknown id
    /// returns false after consuming it.
    /// </summary>
    public static bool Parse(ProtocolOnlineWar_ICallbackReceiver receiver, Packet pak)
    {
        int method_id = 0;
        method_id = pak.ReadInt();
        switch (method_id)
        {
        case ProtocolOnlineWar_METHOD.uMethodID_OnlineWar_StartWar_succeed: //1627397277
            { __parse__On_OnlineWar_StartWar_succeed(pak, receiver); return true; }
        case ProtocolOnlineWar_METHOD.uMethodID_OnlineWar_StartWar_failed: //1621898586
            { __parse__On_OnlineWar_StartWar_failed(pak, receiver); return true; }
        case ProtocolOnlineWar_METHOD.uMethodID_OnlineWar_StartWar_WaitOpponent: //2087715499
            { __parse__On_OnlineWar_StartWar_WaitOpponent(pak, receiver); return true; }
        case ProtocolOnlineWar_METHOD.uMethodID_OnlineWar_Frame: //1857691665
            { __parse__On_OnlineWar_Frame(pak, receiver); return true; }
        default: break;
        }
        return false;
    }
}
