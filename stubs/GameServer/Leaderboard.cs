// Stand-in for the game's servers: the leaderboards (ProtocolLeaderboard), ranking the characters the server holds.
// Level: level, then exp; Pvp: the arena rank; Gold: VIP gold bought; Combat: the first team's strength from
// card.General's base stats (HP/10 + the mean of DEF and MDEF + ATK + MATK for each card); Dedication: the guild
// members by contribution; BossDamage: the raid boss health taken off (all bosses); Loot and Collect: the mine attacks
// won and the mine defences held. Guild ranks the guilds by their liveness, a row each (its badge for the face).
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    private const int LeaderboardRequest = 819878479, LeaderboardDataRequest = 1802747470;   // ProtocolLeaderboard_METHOD
    private const int LeaderboardResponse = 1144961316, LeaderboardDataResponse = 605144001, LeaderboardDataFailed = 1269842022;
    private const int LeaderboardTop = 30;

    private static long BoardValue(Account a, int type)
    {
        Player pl = a.Player;
        uint dedicate;
        switch (type)
        {
            case ELeaderboardType.ELeaderboardType_Level: return (long)pl.Level << 32 | (uint)pl.Exp;
            case ELeaderboardType.ELeaderboardType_Pvp: return int.MaxValue - Rank(pl);
            case ELeaderboardType.ELeaderboardType_Dedication: s_Dedicate.TryGetValue(a, out dedicate); return GuildOf(a) != null ? dedicate : -1;
            case ELeaderboardType.ELeaderboardType_Loot: return pl.Reports.Count(r => r.report.isMine && r.report.win && r.report.attackAccount == a.Uid.ToString());
            case ELeaderboardType.ELeaderboardType_Collect: return pl.Reports.Count(r => r.report.isMine && !r.report.win && r.report.defAccount == a.Uid.ToString());
            case ELeaderboardType.ELeaderboardType_Gold: return pl.VipGold;
            case ELeaderboardType.ELeaderboardType_BossDamage: return pl.BossDamage > 0 ? pl.BossDamage : -1;
            case ELeaderboardType.ELeaderboardType_Combat:
                Table cards = Tables.Get("card.General");
                return pl.Deck(1).Select(c => cards.Find(c.ID)).Where(r => r != null)
                    .Sum(r => cards.Int(r, "HP") / 10 + (cards.Int(r, "DEF") + cards.Int(r, "MDEF")) / 2 + cards.Int(r, "ATK") + cards.Int(r, "MATK"));
        }
        return -1;   // not ranked
    }

    private static string BoardParam(Account a, int type)
    {
        long value = BoardValue(a, type);
        return "{\"p1\":\"" + (type == ELeaderboardType.ELeaderboardType_Level ? a.Player.Level : type == ELeaderboardType.ELeaderboardType_Pvp ? Rank(a.Player) : value) + "\"}";
    }

    private static List<Account> Ranked(int type)
    {
        return World.Characters().Where(a => BoardValue(a, type) >= 0)
            .OrderByDescending(a => BoardValue(a, type)).ThenBy(a => a.Uid).ToList();
    }

    private static LeaderboardBaseInfo BoardRow(Account a, int rank, int type)
    {
        return new LeaderboardBaseInfo { Id = a.Uid, Rank = rank, Name = a.Player.Nickname, Level = a.Player.Level, Face = a.Player.Portrait, Param = BoardParam(a, type) };
    }

    private static LeaderboardBaseInfo GuildRow(Guild g, int rank)
    {
        return new LeaderboardBaseInfo { Id = g.Id, Rank = rank, Name = g.Name, Level = g.Level, Face = g.Badge, Param = "{\"p1\":\"" + g.Liveness + "\"}" };
    }

    [Handles(LeaderboardRequest)]
    private void Leaderboard(Packet p)
    {
        int type = p.ReadInt();
        p.ReadString();
        if (Player == null) return;
        List<Account> ranked = Ranked(type);
        vecLeaderboardBaseInfo list = new vecLeaderboardBaseInfo();
        for (int i = 0; i < ranked.Count && i < LeaderboardTop; ++i) list.Add(BoardRow(ranked[i], i + 1, type));
        int mine = ranked.IndexOf(Account);
        LeaderboardBaseInfo self = mine >= 0 ? BoardRow(Account, mine + 1, type)
            : new LeaderboardBaseInfo { Id = Account.Uid, Rank = 0, Name = Player.Nickname, Level = Player.Level, Face = Player.Portrait, Param = "{\"p1\":\"0\"}" };
        if (type == ELeaderboardType.ELeaderboardType_Guild)
        {
            List<Guild> guilds = s_Guilds.OrderByDescending(g => g.Liveness).ThenBy(g => g.Id).ToList();
            for (int i = 0; i < guilds.Count && i < LeaderboardTop; ++i) list.Add(GuildRow(guilds[i], i + 1));
            if (MyGuild != null) self = GuildRow(MyGuild, guilds.IndexOf(MyGuild) + 1);
        }
        Send(LeaderboardResponse, o => { o.WriteInt(type); LeaderboardBaseInfo.Write(o, self); vecLeaderboardBaseInfo.Write(o, list); });
    }

    // a ranked character's details for the tips dialogs: guild name (none kept), PvP rank and defence team;
    // a guild board row's are the guild's
    [Handles(LeaderboardDataRequest)]
    private void LeaderboardData(Packet p)
    {
        long pid = p.ReadLong();
        int type = p.ReadInt();
        p.ReadString();
        if (Player == null) return;
        Guild g = type == ELeaderboardType.ELeaderboardType_Guild ? s_Guilds.FirstOrDefault(x => x.Id == pid) : null;
        Account a = g == null ? World.ByUid(pid.ToString()) : null;
        if (g == null && (a == null || a.Player == null))
        {
            Send(LeaderboardDataFailed, o => { o.WriteInt(type); EServerErrorType.Write(o, EServerErrorType.GameObjectNotExist); });
            return;
        }
        SDefCardArrayInfo team = Wire.New<SDefCardArrayInfo>();
        string name = string.Empty, param;
        int pvpRank = 0;
        if (g != null)
        {
            // a guild's row: its name, and p1 the leader, p2 the members (Panel_LeaderboardGuildTips reads three General)
            string leader = g.Jobs.First(kv => kv.Value == EGuildJobType.leader).Key.Player.Nickname;
            name = g.Name;
            param = "{\"p1\":\"" + leader + "\",\"p2\":\"" + g.Jobs.Count + "\",\"p3\":\"\"}";
        }
        else
        {
            foreach (SItemInfo card in a.Player.Deck(5)) team.iteminfos.Add(card);
            pvpRank = Rank(a.Player);
            // the arena board's tips read p1 the wins and p2 the power (the combat board's value)
            param = type != ELeaderboardType.ELeaderboardType_Pvp ? BoardParam(a, type)
                : "{\"p1\":\"" + a.Player.PvpWins + "\",\"p2\":\"" + BoardValue(a, ELeaderboardType.ELeaderboardType_Combat) + "\"}";
        }
        Send(LeaderboardDataResponse, o =>
        {
            o.WriteLong(pid);
            o.WriteInt(type);
            o.WriteString(name);
            o.WriteInt(pvpRank);
            SDefCardArrayInfo.Write(o, team);
            o.WriteString(param);
        });
    }
}
