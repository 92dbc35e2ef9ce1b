// Stand-in for the game's servers: Fight5. The event runs each week from Monday 00:00 UTC for six days; the seventh
// is the prize day. Each player's Fight5 state is kept here from his first request.
using System.Collections.Generic;

public partial class Session
{
    public const int Fight5DailyFights = 5;
    private static readonly Dictionary<Player, Fight5_Data> s_Fight5 = new Dictionary<Player, Fight5_Data>();

    // 1970-01-01 was a Thursday
    private long Fight5Start { get { return DayStart - (DayStart / 86400 + 3) % 7 * 86400; } }
    private long Fight5Over { get { return Fight5Start + 6 * 86400; } }

    private Fight5_Data Fight5
    {
        get
        {
            Fight5_Data data;
            if (!s_Fight5.TryGetValue(Player, out data) || data.OverTime != Fight5Over)
            {
                data = Wire.New<Fight5_Data>();
                data.NumberOfAttack = Fight5DailyFights;
                data.OverTime = (uint)Fight5Over;
                s_Fight5[Player] = data;
            }
            data.WhichDay = (int)((DayStart - Fight5Start) / 86400) + 1;
            return data;
        }
    }

    // at login: the event's times and the player's Fight5 coins
    public void SendFight5Time()
    {
        uint start = (uint)Fight5Start, over = (uint)Fight5Over;
        int coin = Fight5.Fight5Money;
        Send(ProtocolGame_METHOD.uMethodID_Fight5_Time, o =>
        {
            o.WriteUint(start);
            o.WriteUint(over);
            o.WriteUint(over);
            o.WriteUint(over + 86400);
            o.WriteInt(coin);
        });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_Fight5_Data_request)]
    private void Fight5_Data_request(Packet p)
    {
        if (Player == null) return;
        Fight5_Data data = Fight5;
        Send(ProtocolGame_METHOD.uMethodID_Fight5_Data_request_succeed, o => Fight5_Data.Write(o, data));
    }
}
