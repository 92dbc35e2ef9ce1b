// Stand-in for the game's servers: the quick-buy of one item (Panel_BuyItem): a number of it for gold, at the price per
// item that _config.txt's BuyCardExpMoney gives (item id, gold, ...), as the client shows it; the bank's stack of it
// goes to the client changed, as the cards' items do.
using System;
using System.Linq;

public partial class Session
{
    private static int QuickBuyPrice(int itemID)
    {
        foreach (string line in System.IO.File.ReadAllLines(System.IO.Path.Combine(Tables.Folder, "_config.txt")))
        {
            string[] kv = line.Split('=', 2);
            if (kv.Length != 2 || kv[0].Trim() != "BuyCardExpMoney") continue;
            string[] pairs = kv[1].Split(',');
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                if (int.Parse(pairs[i]) == itemID) return int.Parse(pairs[i + 1]);
            }
        }
        return 0;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_BuyItem)]
    private void BuyItem(Packet p)
    {
        SBuyItemInfo info;
        SBuyItemInfo.Read(p, out info);
        if (Player == null) return;
        int price = QuickBuyPrice(info.itemID);
        long cost = (long)price * info.count;
        int err = price == 0 || info.count == 0 ? EServerErrorType.GameObjectNotExist
            : Player.Gold < cost ? EServerErrorType.ESET_Game_GoldNotEnough : 0;
        if (err == 0)
        {
            Player.Gold -= (uint)cost;
            Purchases.GoldSpent += (int)cost;
            Player.Grant(info.itemID, (int)info.count);
            SendMoney();
            SendItem(BagBank, Player.Items.First(x => x.ID == info.itemID));
        }
        Send(ProtocolGame_METHOD.uMethodID_BuyItemResult, o => o.WriteInt(err));
    }
}
