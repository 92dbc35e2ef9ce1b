// Stand-in for the game's servers: the leaderboards (ProtocolLeaderboard), ranking the characters the server holds.
// Level: level, then exp; Gold: VIP gold bought; Combat: the first team's strength from card.General's base stats
// (HP/10 + the mean of DEF and MDEF + ATK + MATK for each card); BossDamage: the raid boss health taken off (all bosses).
// The boards of guilds, PvP and the mines rank what this stand-in does not keep yet, so they are empty.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    private const int LeaderboardRequest = 819878479, LeaderboardDataRequest = 1802747470;   // ProtocolLeaderboard_METHOD
    private const int LeaderboardResponse = 1144961316, LeaderboardFailed = 618242567, LeaderboardDataResponse = 605144001, LeaderboardDataFailed = 1269842022;
    private const int LeaderboardTop = 30;

    private static long BoardValue(Player pl, int type)
    {
        switch (type)
        {
            case ELeaderboardType.ELeaderboardType_Level: return (long)pl.Level << 32 | (uint)pl.Exp;
            case ELeaderboardType.ELeaderboardType_Gold: return pl.VipGold;
            case ELeaderboardType.ELeaderboardType_BossDamage: return pl.BossDamage > 0 ? pl.BossDamage : -1;
            case ELeaderboardType.ELeaderboardType_Combat:
                Table cards = Tables.Get("card.General");
                return pl.Deck(1).Select(c => cards.Find(c.ID)).Where(r => r != null)
                    .Sum(r => cards.Int(r, "HP") / 10 + (cards.Int(r, "DEF") + cards.Int(r, "MDEF")) / 2 + cards.Int(r, "ATK") + cards.Int(r, "MATK"));
        }
        return -1;   // not ranked
    }

    private static string BoardParam(Player pl, int type)
    {
        long value = BoardValue(pl, type);
        return "{\"p1\":\"" + (type == ELeaderboardType.ELeaderboardType_Level ? pl.Level : value) + "\"}";
    }

    private static List<Account> Ranked(int type)
    {
        return World.Characters().Where(a => BoardValue(a.Player, type) >= 0)
            .OrderByDescending(a => BoardValue(a.Player, type)).ThenBy(a => a.Uid).ToList();
    }

    private static LeaderboardBaseInfo BoardRow(Account a, int rank, int type)
    {
        return new LeaderboardBaseInfo { Id = a.Uid, Rank = rank, Name = a.Player.Nickname, Level = a.Player.Level, Face = a.Player.Portrait, Param = BoardParam(a.Player, type) };
    }

    [Handles(LeaderboardRequest)]
    private void Leaderboard(Packet p)
    {
        int type = p.ReadInt();
        p.ReadString();
        if (Player == null) return;
        List<Account> ranked = Ranked(type);
        if (ranked.Count == 0 && type == ELeaderboardType.ELeaderboardType_BossDamage)
        {
            // the client reads the boss board's first row for the top damage: an empty board is refused instead
            Send(LeaderboardFailed, o => { o.WriteInt(type); EServerErrorType.Write(o, EServerErrorType.GameObjectNotExist); });
            return;
        }
        vecLeaderboardBaseInfo list = new vecLeaderboardBaseInfo();
        for (int i = 0; i < ranked.Count && i < LeaderboardTop; ++i) list.Add(BoardRow(ranked[i], i + 1, type));
        int mine = ranked.IndexOf(Account);
        LeaderboardBaseInfo self = mine >= 0 ? BoardRow(Account, mine + 1, type)
            : new LeaderboardBaseInfo { Id = Account.Uid, Rank = 0, Name = Player.Nickname, Level = Player.Level, Face = Player.Portrait, Param = "{\"p1\":\"0\"}" };
        Send(LeaderboardResponse, o => { o.WriteInt(type); LeaderboardBaseInfo.Write(o, self); vecLeaderboardBaseInfo.Write(o, list); });
    }

    // a ranked character's details for the tips dialogs: guild name (none kept), PvP rank (none kept) and defence team
    [Handles(LeaderboardDataRequest)]
    private void LeaderboardData(Packet p)
    {
        long pid = p.ReadLong();
        int type = p.ReadInt();
        p.ReadString();
        if (Player == null) return;
        Account a = World.ByUid(pid.ToString());
        if (a == null || a.Player == null)
        {
            Send(LeaderboardDataFailed, o => { o.WriteInt(type); EServerErrorType.Write(o, EServerErrorType.GameObjectNotExist); });
            return;
        }
        SDefCardArrayInfo team = Wire.New<SDefCardArrayInfo>();
        foreach (SItemInfo card in a.Player.Deck(5)) team.iteminfos.Add(card);
        string param = BoardParam(a.Player, type);
        Send(LeaderboardDataResponse, o =>
        {
            o.WriteLong(pid);
            o.WriteInt(type);
            o.WriteString(string.Empty);
            o.WriteInt(0);
            SDefCardArrayInfo.Write(o, team);
            o.WriteString(param);
        });
    }
}
