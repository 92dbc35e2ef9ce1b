// Stand-in for the game's servers: the daily sign-in (DayReward.Serial): the next day's reward can be taken once a day.
// A day's reward is its moneys (Coin, Gold, FriendPoint) and its Item cell ("id+n": a card or its shards).
using System;
using System.Collections.Generic;

public partial class Session
{
    private static List<KeyValuePair<int, int>> DayRewards(Table t, string[] row)
    {
        List<KeyValuePair<int, int>> list = Table.Pairs(t.Get(row, "Item"));
        foreach (var kv in new[] { ("Coin", 99999), ("Gold", 100000), ("FriendPoint", 100001) })
        {
            if (t.Int(row, kv.Item1) > 0) list.Add(new KeyValuePair<int, int>(kv.Item2, t.Int(row, kv.Item1)));
        }
        return list;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GetDayeReward)]
    private void GetDayeReward(Packet p)
    {
        if (Player == null) return;
        int day = p.ReadInt();
        Table t = Tables.Get("DayReward.Serial");
        string[] row = t.Find("Day", day);
        vectorInt ids = new vectorInt();
        int error = EServerErrorType.EST_NO_ERROR;
        if (row == null || day != Player.SignedDays + 1 || Player.LastSignDay == DayStart)
        {
            error = EServerErrorType.GameObjectNotExist;
        }
        else
        {
            int twice = Player.VipLevel >= t.Int(row, "VipDouble") && t.Int(row, "VipDouble") > 0 ? 2 : 1;
            foreach (KeyValuePair<int, int> kv in DayRewards(t, row))
            {
                Player.Grant(kv.Key, kv.Value * twice);
                ids.Add(kv.Key);
            }
            Player.SignedDays = day;
            Player.LastSignDay = DayStart;
        }
        Send(ProtocolGame_METHOD.uMethodID_GetDayeRewardAck, o => { o.WriteInt(day); EServerErrorType.Write(o, error); vectorInt.Write(o, ids); });
        if (error == EServerErrorType.EST_NO_ERROR)
        {
            SendMoney();
            SendBag();
        }
    }
}
