// Stand-in for the game's servers: the backpack. Selling takes the whole stack of each slot named for
// its Props.General price times the count, paid in coin.
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    public static void Grant(Player player, int id, int count)
    {
        Push(player, s => { player.Grant(id, count); s.SendBag(); });
    }

    // a change to the character made outside the game (a test), then what tells its session
    public static void Push(Player player, System.Action<Session> change)
    {
        Session s;
        lock (World.Lock)
        {
            s = World.SessionOf(player);
            if (s != null) change(s);
        }
    }

    private const int ErrSaleNothing = EServerErrorType.GameObjectNotExist;

    // SaleItem(bagID, slots): the bank (3) or the card bag (2, hero cards and shards)
    [Handles(ProtocolGame_METHOD.uMethodID_SaleItem)]
    private void SaleItem(Packet p)
    {
        byte bagID = p.ReadByte();
        vectorInt slots;
        vectorInt.Read(p, out slots);
        if (Player == null) return;
        vectorItemInfos bag = bagID == CardBag ? Player.Cards : bagID == 3 ? Player.Items : null;
        Table props = Tables.Get("Props.General");
        SItemInfo[] sold = bag == null ? new SItemInfo[0] : bag.Where(x => slots.Contains(x.slot)).ToArray();
        if (sold.Length == 0 || sold.Length != slots.Count)
        {
            Send(ProtocolGame_METHOD.uMethodID_SaleItemFailed, o => { EServerErrorType.Write(o, ErrSaleNothing); vectorInt.Write(o, slots); });
            return;
        }
        foreach (SItemInfo item in sold)
        {
            string[] row = props.Find(item.ID);
            Player.Coin += (uint)(props.Int(row, "Price") * item.count);
            bag.Remove(item);
        }
        SendBag();
        SendMoney();
        Send(ProtocolGame_METHOD.uMethodID_SaleItemSucceed, null);
    }
}
