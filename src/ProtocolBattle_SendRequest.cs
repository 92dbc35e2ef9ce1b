/// <summary>
/// Builds outgoing battle request packets. Each static method writes a zero int size placeholder
/// and a zero short sequence, then the method ID and its arguments in order. It computes the size
/// as the used size minus 6, the placeholder plus the sequence, and passes it to Patch with offset
/// 0, where the placeholder sits. The stored size therefore counts only the method ID and
/// arguments: for ImReady it is 4 if WriteInt writes four bytes. Each call returns a fresh Packet,
/// and the argument order must match what the server reads.
/// </summary>
public class ProtocolBattle_SendRequest 
{
	public ProtocolBattle_SendRequest() 
	{
	}

	public static Packet	ImReady()	
	{
		Packet os = new Packet();
		int sz = 0;
		short seq = 0;
		os.WriteInt(sz);
		os.WriteShort(seq);
		
		os.WriteInt((int)ProtocolBattle_METHOD.uMethodID_ImReady);
        sz = os.get_used_size() - 6;
		os.Patch(sz, 0);

		return os;
	}	

	public static Packet	TryUseItem(int itemID)	
	{
		Packet os = new Packet();
		int sz = 0;
		short seq = 0;
		os.WriteInt(sz);
		os.WriteShort(seq);
		
		os.WriteInt((int)ProtocolBattle_METHOD.uMethodID_TryUseItem);
		os.WriteInt(itemID);
        sz = os.get_used_size() - 6;
		os.Patch(sz, 0);

		return os;
	}	

	public static Packet	FinishBattle(int result,int flag,string replayFile,long clientTime,bool isUseFastEndCard)	
	{
		Packet os = new Packet();
		int sz = 0;
		short seq = 0;
		os.WriteInt(sz);
		os.WriteShort(seq);
		
		os.WriteInt((int)ProtocolBattle_METHOD.uMethodID_FinishBattle);
		os.WriteInt(result);
		os.WriteInt(flag);
		os.WriteString(replayFile);
		os.WriteLong(clientTime);
		os.WriteBool(isUseFastEndCard);
        sz = os.get_used_size() - 6;
		os.Patch(sz, 0);

		return os;
	}	

	public static Packet	ReviveInBattle()	
	{
		Packet os = new Packet();
		int sz = 0;
		short seq = 0;
		os.WriteInt(sz);
		os.WriteShort(seq);
		
		os.WriteInt((int)ProtocolBattle_METHOD.uMethodID_ReviveInBattle);
        sz = os.get_used_size() - 6;
		os.Patch(sz, 0);

		return os;
	}	

	public static Packet	OnlineWar_Action_request(OnlineWar_ActionData Action)	
	{
		Packet os = new Packet();
		int sz = 0;
		short seq = 0;
		os.WriteInt(sz);
		os.WriteShort(seq);
		
		os.WriteInt((int)ProtocolBattle_METHOD.uMethodID_OnlineWar_Action_request);
		OnlineWar_ActionData.Write(os, Action);
        sz = os.get_used_size() - 6;
		os.Patch(sz, 0);

		return os;
	}	

	public static Packet	OnlineWar_FrameReceived(int FrameId)	
	{
		Packet os = new Packet();
		int sz = 0;
		short seq = 0;
		os.WriteInt(sz);
		os.WriteShort(seq);
		
		os.WriteInt((int)ProtocolBattle_METHOD.uMethodID_OnlineWar_FrameReceived);
		os.WriteInt(FrameId);
        sz = os.get_used_size() - 6;
		os.Patch(sz, 0);

		return os;
	}	

}
