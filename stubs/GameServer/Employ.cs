// Stand-in for the game's servers: hired cards. A guild member lends cards of the card bag (as many as
// VIP.NewVip EmployeMaxNum allows), seen by the guild's other members, and recalls one after half an hour at the
// earliest, collecting in coin what it earned: its hire money so far and its time money. No table ships the prices:
// a lent card earns its level x 10 coin each half hour and costs its level x 100 to hire. What a member has to do with
// each other member (the energy sent to and received from them, Guild.cs) is kept by the other's id.
using System.Linq;

public partial class Player
{
    public readonly MapHireCardInfo Lent = new MapHireCardInfo();   // by card slot
    public readonly MapGuildMemberUseInfo GuildUse = new MapGuildMemberUseInfo();   // by member id
    public int EnergyTaken;   // the members' energy taken on EnergyDay
    public long EnergyDay;
}

public partial class Session
{
    public const int HireMinTime = 1800;

    public void SendLent()
    {
        Send(ProtocolGame_METHOD.uMethodID_GetPlayerHireCardResult, o => MapHireCardInfo.Write(o, Player.Lent));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GetPlayerHireCard)]
    private void GetPlayerHireCard(Packet p)
    {
        if (Player != null) SendLent();
    }

    // what the character has to do with each of the guild's other members, by their ids
    [Handles(ProtocolGame_METHOD.uMethodID_GetPlayerUseCard)]
    private void GetPlayerUseCard(Packet p)
    {
        Guild g = MyGuild;
        if (g == null) return;
        MapGuildMemberUseInfo list = new MapGuildMemberUseInfo();
        foreach (Account a in g.Jobs.Keys.Where(a => a != Account)) list[a.Uid] = GuildUse(Account, a);
        Send(ProtocolGame_METHOD.uMethodID_GetPlayerUseCardResult, o => MapGuildMemberUseInfo.Write(o, list));
    }

    // the lent cards of the guild's other members, by their ids
    [Handles(ProtocolGame_METHOD.uMethodID_GetHireCardList)]
    private void GetHireCardList(Packet p)
    {
        Guild g = MyGuild;
        if (g == null) return;
        MapPlayerHireCardInfo list = new MapPlayerHireCardInfo();
        foreach (Account a in g.Jobs.Keys.Where(a => a != Account && a.Player.Lent.Count > 0)) list[a.Uid] = a.Player.Lent;
        Send(ProtocolGame_METHOD.uMethodID_GetHireCardListResult, o => MapPlayerHireCardInfo.Write(o, list));
    }

    // SetHireCard(bagSlot)
    [Handles(ProtocolGame_METHOD.uMethodID_SetHireCard)]
    private void SetHireCard(Packet p)
    {
        int slot = p.ReadInt();
        if (Player == null) return;
        Table vip = Tables.Get("VIP.NewVip"), props = Tables.Get("Props.General");
        SItemInfo card = Player.Cards.FirstOrDefault(c => c.slot == slot && props.Int(props.Find(c.ID), "ItemType") == 1);   // not a shard
        int result = MyGuild == null || card == null || Player.Lent.ContainsKey(slot) ? EServerErrorType.GameObjectNotExist
            : Player.Lent.Count >= vip.Int(vip.Find("VipLevel", Player.VipLevel), "EmployeMaxNum") ? EServerErrorType.SERVER_MINE_CREATE_MINENUMISUP : 0;
        if (result == 0)
        {
            Player.Lent[slot] = new SHireCardInfo { cardInfo = card, setTime = Now, timePrice = card.level * 10, sellPrice = card.level * 100 };
            SendLent();
        }
        Send(ProtocolGame_METHOD.uMethodID_SetHireCardResult, o => EServerErrorType.Write(o, result));
    }

    // UnsetHireCard(slot): the card comes back with its hire money and time money
    [Handles(ProtocolGame_METHOD.uMethodID_UnsetHireCard)]
    private void UnsetHireCard(Packet p)
    {
        int slot = p.ReadInt();
        if (Player == null) return;
        SHireCardInfo lent;
        int result = Player.Lent.TryGetValue(slot, out lent) && Now >= lent.setTime + HireMinTime ? 0 : EServerErrorType.GameObjectNotExist;
        int sellMoney = 0, timeMoney = 0;
        if (result == 0)
        {
            sellMoney = lent.sellMoney;
            timeMoney = (int)((Now - lent.setTime) / HireMinTime) * lent.timePrice;
            Player.Lent.Remove(slot);
            Player.Coin += (uint)(sellMoney + timeMoney);
            SendLent();
            SendMoney();
        }
        Send(ProtocolGame_METHOD.uMethodID_UnsetHireCardResult, o => { o.WriteInt(sellMoney); o.WriteInt(timeMoney); EServerErrorType.Write(o, result); });
    }
}
