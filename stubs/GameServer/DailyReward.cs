// Stand-in for the game's servers: the daily sign-in (DayReward.Serial): the next day's reward can be taken once a day.
using System;

public partial class Session
{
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
            foreach (var kv in new[] { ("Coin", 99999), ("Gold", 100000), ("FriendPoint", 100001) })
            {
                if (t.Int(row, kv.Item1) <= 0) continue;
                Player.Grant(kv.Item2, t.Int(row, kv.Item1) * twice);
                ids.Add(kv.Item2);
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
