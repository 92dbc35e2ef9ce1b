// Stand-in for the game's servers: the mailbox. System mails carry {"type":N,"p1":…} for the client to fill the
// mail.Sheet1 row of that type, and reach the character at once when it is online; taking a mail's attachments puts
// them into the bag; a mail can be deleted.
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    public const int MailArena = 1, MailBoss = 2, MailGift = 3;   // mail.Sheet1 types (MailGift "You received {0}." with p1 an item)

    // a system mail of a mail.Sheet1 type, its parameters and attachments (item id, count)
    public static SMailInfo SystemMail(Player pl, int type, string[] args, params KeyValuePair<int, int>[] items)
    {
        SMailInfo mail = Wire.New<SMailInfo>();
        mail.id = pl.NextMailID++;
        mail.type = new EMailType(EMailType.eMailType_System);
        mail.state = new EMailState(EMailState.eMailState_Unread);
        mail.time = Now;
        Dictionary<string, object> json = new Dictionary<string, object> { { "type", type } };
        for (int i = 0; i < args.Length; ++i) json.Add("p" + (i + 1), args[i]);
        mail.content = System.Text.Json.JsonSerializer.Serialize(json);
        foreach (KeyValuePair<int, int> kv in items)
        {
            SItemInfo item = Wire.New<SItemInfo>();
            item.ID = kv.Key;
            item.count = kv.Value;
            item.level = 1;
            mail.itemVec.Add(item);
        }
        pl.Mail.Add(mail);
        vectorMailInfos list = new vectorMailInfos();
        list.Add(mail);
        World.SessionOf(pl)?.Send(ProtocolGame_METHOD.uMethodID_RecvNewMail, o => vectorMailInfos.Write(o, list));
        return mail;
    }

    // a new character's welcome gift: the first exp potion of Props.General (ItemType 22)
    public static void WelcomeMail(Player pl)
    {
        Table props = Tables.Get("Props.General");
        string[] potion = props.Rows.FirstOrDefault(r => props.Int(r, "ItemType") == 22);
        if (potion == null) return;
        int id = props.Int(potion, "Id");
        SystemMail(pl, MailGift, new[] { id.ToString() }, new KeyValuePair<int, int>(id, 1));
    }

    private SMailInfo FindMail(long id)
    {
        return Player.Mail.Cast<SMailInfo>().FirstOrDefault(m => m.id == id);
    }

    [Handles(ProtocolGame_METHOD.uMethodID_OpenMail)]
    private void OpenMail(Packet p)
    {
        long id = p.ReadLong();
        if (Player == null) return;
        SMailInfo mail = FindMail(id);
        if (mail != null) mail.state = new EMailState(EMailState.eMailState_Read);
    }

    // the attachments into the bag
    [Handles(ProtocolGame_METHOD.uMethodID_GetMailAll)]
    private void GetMailAll(Packet p)
    {
        long id = p.ReadLong();
        if (Player == null) return;
        SMailInfo mail = FindMail(id);
        int error = mail != null && (mail.itemVec.Count > 0 || mail.coin > 0 || mail.gold > 0) ? EServerErrorType.EST_NO_ERROR : EServerErrorType.GameObjectNotExist;
        if (error == EServerErrorType.EST_NO_ERROR)
        {
            foreach (SItemInfo item in mail.itemVec) Player.Grant(item.ID, item.count);
            Player.Grant(99999, mail.coin);
            Player.Grant(100000, mail.gold);
            mail.itemVec.Clear();
            mail.coin = mail.gold = 0;
        }
        Send(ProtocolGame_METHOD.uMethodID_GetMailAllResult, o => { o.WriteLong(id); EServerErrorType.Write(o, error); });
        if (error != EServerErrorType.EST_NO_ERROR) return;
        SendMoney();
        SendBag();
    }

    // the answer names the mails deleted; DeleteAllMailResult is the one the client takes them out of its list by
    [Handles(ProtocolGame_METHOD.uMethodID_DeleteMail)]
    private void DeleteMail(Packet p)
    {
        long id = p.ReadLong();
        if (Player == null) return;
        SMailInfo mail = FindMail(id);
        int error = mail != null ? EServerErrorType.EST_NO_ERROR : EServerErrorType.GameObjectNotExist;
        vectorUint64 ids = new vectorUint64();
        if (mail != null)
        {
            Player.Mail.Remove(mail);
            ids.Add((ulong)id);
        }
        Send(ProtocolGame_METHOD.uMethodID_DeleteMailResult, o => { EServerErrorType.Write(o, error); vectorUint64.Write(o, ids); });
        Send(ProtocolGame_METHOD.uMethodID_DeleteAllMailResult, o => { EServerErrorType.Write(o, error); o.WriteInt(mail == null ? 0 : mail.type.Get()); vectorUint64.Write(o, ids); });
    }
}
