// Stand-in for the game's servers: chat. A private message goes to the player of that nickname only (the sender
// keeps his own copy, Panel_Chat); any other goes to every player online, the sender too.
using System.Linq;

public partial class Session
{
    [Handles(ProtocolGame_METHOD.uMethodID_ChatRequest)]
    private void ChatRequest(Packet p)
    {
        EChatType type;
        EChatType.Read(p, out type);
        string target = p.ReadString();
        p.ReadInt();   // itemID
        string text = p.ReadString();
        if (Player == null) return;
        SChatSenderInfo sender = new SChatSenderInfo { nickname = Player.Nickname, portrait = Player.Portrait };
        var receivers = Live.Where(s => s.Player != null);
        if (type.Get() == EChatType.eChatType_Private)
        {
            receivers = receivers.Where(s => s.Player.Nickname == target && s != this).ToList();
            if (!receivers.Any())
            {
                Send(ProtocolGame_METHOD.uMethodID_ChatFailed, o => EServerErrorType.Write(o, EServerErrorType.GameObjectNotExist));
                return;
            }
        }
        foreach (Session s in receivers.ToList())
        {
            s.Send(ProtocolGame_METHOD.uMethodID_ChatResponse, o =>
            {
                EChatType.Write(o, type);
                SChatSenderInfo.Write(o, sender);
                o.WriteString(text);
            });
        }
    }
}
