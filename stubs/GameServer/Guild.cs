// Stand-in for the game's servers: the guilds of all accounts: list, search, create, join and the
// leader's answer, the guild's data, description, quit and disband, history, members' jobs, donations, and the energy
// members send each other (_config SendEnergyHopeNum, once a day to each; taken within a day, GetEnergyMax takings a day).
// A member's id is the account's uid (SAccountInfo.ID, the client's CharacterID).
using System;
using System.Collections.Generic;
using System.Linq;

public class Guild
{
    public long Id;
    public string Name, Description = string.Empty;
    public int Badge, Level = 1, Exp;
    public uint Liveness;
    public readonly Dictionary<Account, int> Jobs = new Dictionary<Account, int>();   // EGuildJobType
    public readonly List<Account> Applicants = new List<Account>();
    public readonly vectorGuildDynamicInfos History = new vectorGuildDynamicInfos();
    public int BoxId;          // the last liveness box unlocked today
    public long BoxDay;

    public int MaxMembers { get { Table t = Tables.Get("Guild.GuildLv"); return t.Int(t.Find("Level", Level), "Member"); } }
    public int NeedExp { get { Table t = Tables.Get("Guild.GuildLv"); return t.Int(t.Find("Level", Level), "NeedExp"); } }

    // one history entry as Panel_GuildHistory reads it: {"type":N,"who":...} and the type's own fields
    public void Log(int type, string who, params object[] fields)
    {
        string json = "{\"type\":" + type + ",\"who\":\"" + who + "\"";
        for (int i = 0; i + 1 < fields.Length; i += 2) json += ",\"" + fields[i] + "\":" + (fields[i + 1] is string ? "\"" + fields[i + 1] + "\"" : fields[i + 1]);
        History.Add(new GuildDynamicInfo { Time = Session.Now, JsonData = json + "}" });
    }
}

public partial class Session
{
    public const int ErrGuildNoGold = 234;   // the code On_GuildCreateFailed takes for too little gold
    private static readonly List<Guild> s_Guilds = new List<Guild>();
    private static readonly Dictionary<Account, uint> s_Dedicate = new Dictionary<Account, uint>();
    private static readonly Dictionary<Account, int> s_DonateId = new Dictionary<Account, int>();
    private static readonly Dictionary<Account, long> s_DonateTime = new Dictionary<Account, long>();   // the last donation
    private static readonly Dictionary<Account, mapIntInt> s_BoxesTaken = new Dictionary<Account, mapIntInt>();
    private static readonly Dictionary<Account, long> s_BoxDay = new Dictionary<Account, long>();
    private static long s_NextGuildId = 1;

    public static Guild GuildOf(Account a)
    {
        return a == null ? null : s_Guilds.FirstOrDefault(g => g.Jobs.ContainsKey(a));
    }

    private Guild MyGuild { get { return GuildOf(Account); } }

    private static void SendTo(Account a, int id, Action<Packet> write)
    {
        if (a.Session != null) a.Session.Send(id, write);
    }

    private GuildInfo Info(Guild g)
    {
        return new GuildInfo { GuildId = g.Id, GuildName = g.Name, GuildBadge = g.Badge, GuildLevel = g.Level, GuildMumberCount = g.Jobs.Count, HasJoinRequest = g.Applicants.Contains(Account) };
    }

    // the functions open from level 1: shop and donations
    private static GuildProperty Property(Guild g)
    {
        GuildProperty p = new GuildProperty { GuildId = g.Id, GuildName = g.Name, GuildBadge = g.Badge, GuildLevel = g.Level, GuildExp = g.Exp, GuildLiveness = g.Liveness, GuildDescription = g.Description };
        p.GuildFunctionUnlock[GuildFunctionUnlock._enum.Shop] = 1;
        p.GuildFunctionUnlock[GuildFunctionUnlock._enum.Donate] = 1;
        return p;
    }

    private static GuildMemberInfo Member(Guild g, Account a)
    {
        uint dedicate;
        s_Dedicate.TryGetValue(a, out dedicate);
        long donated;
        s_DonateTime.TryGetValue(a, out donated);
        return new GuildMemberInfo
        {
            MemberId = a.Uid, MemberName = a.Player.Nickname, MemberLevel = (uint)a.Player.Level, MemberFace = a.Player.Portrait,
            MemberJob = new EGuildJobType(g.Jobs[a]), MemberLastOnlineTime = Now, MemberDedicate = dedicate,
            MemberDonateTime = (int)donated, MemberDonateId = s_DonateId.ContainsKey(a) ? s_DonateId[a] : 0,
        };
    }

    private static vectorGuildMemberInfos Members(Guild g)
    {
        vectorGuildMemberInfos list = new vectorGuildMemberInfos();
        foreach (Account a in g.Jobs.Keys) list.Add(Member(g, a));
        return list;
    }

    private void SendError(int id, int error)
    {
        Send(id, o => EServerErrorType.Write(o, new EServerErrorType(error)));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_Guild_RequestGuildId)]
    private void GuildRequestGuildId(Packet p)
    {
        if (Player == null) return;
        Guild g = MyGuild;
        Send(ProtocolGame_METHOD.uMethodID_PostGuildId, o => o.WriteUint64(g == null ? 0 : (ulong)g.Id));
    }

    // a page of the guilds, biggest first, from the client's count so far
    [Handles(ProtocolGame_METHOD.uMethodID_GuildRefreshRequest)]
    private void GuildRefreshRequest(Packet p)
    {
        int sortType = p.ReadInt(), from = p.ReadInt();
        if (Player == null) return;
        vectorGuildInfos list = new vectorGuildInfos();
        foreach (Guild g in s_Guilds.OrderByDescending(g => g.Jobs.Count).Skip(from).Take(10)) list.Add(Info(g));
        Send(ProtocolGame_METHOD.uMethodID_GuildRefreshResults, o => { o.WriteInt(sortType); vectorGuildInfos.Write(o, list); o.WriteInt(s_Guilds.Count); });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GuildSearchRequest)]
    private void GuildSearchRequest(Packet p)
    {
        string name = p.ReadString();
        if (Player == null) return;
        Guild g = s_Guilds.FirstOrDefault(x => x.Name == name);
        if (g == null) SendError(ProtocolGame_METHOD.uMethodID_GuildSearchFailed, EServerErrorType.GameObjectNotExist);
        else Send(ProtocolGame_METHOD.uMethodID_GuildSearchSucceed, o => GuildInfo.Write(o, Info(g)));
    }

    // costs GuildCreateCost gold; a name is needed and unique
    [Handles(ProtocolGame_METHOD.uMethodID_GuildCreateRequest)]
    private void GuildCreateRequest(Packet p)
    {
        string name = p.ReadString().Trim();
        int badge = p.ReadInt();
        if (Player == null) return;
        int cost = Tables.Config("GuildCreateCost");
        int error = MyGuild != null ? EServerErrorType.GameObjectNotExist
            : name.Length == 0 ? EServerErrorType.RenameTooShort
            : s_Guilds.Any(x => x.Name == name) ? EServerErrorType.EST_NAME_EXIST
            : Player.Gold < cost ? ErrGuildNoGold : 0;
        if (error != 0) { SendError(ProtocolGame_METHOD.uMethodID_GuildCreateFailed, error); return; }
        Player.Gold -= (uint)cost;
        SendMoney();
        Guild g = NewGuild(Account, name, badge);
        Send(ProtocolGame_METHOD.uMethodID_GuildCreateSucceed, o => { GuildProperty.Write(o, Property(g)); GuildMemberInfo.Write(o, Member(g, Account)); });
    }

    public static Guild NewGuild(Account leader, string name, int badge)
    {
        Guild g = new Guild { Id = s_NextGuildId++, Name = name, Badge = badge };
        g.Jobs[leader] = EGuildJobType.leader;
        g.Log(0, leader.Player.Nickname);
        s_Guilds.Add(g);
        foreach (Guild other in s_Guilds) other.Applicants.Remove(leader);
        return g;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GuildJoinRequest)]
    private void GuildJoinRequest(Packet p)
    {
        long id = p.ReadLong();
        if (Player == null) return;
        Guild g = s_Guilds.FirstOrDefault(x => x.Id == id);
        int error = g == null || MyGuild != null ? EServerErrorType.GameObjectNotExist
            : g.Jobs.Count >= g.MaxMembers ? EServerErrorType.SERVER_MINE_CREATE_MINENUMISUP : 0;
        if (error != 0) { SendError(ProtocolGame_METHOD.uMethodID_GuildJoinFailed, error); return; }
        Send(ProtocolGame_METHOD.uMethodID_GuildJoinSucceed, null);
        Apply(Account, g);
    }

    // an application, told to the guild's leader and guards
    public static void Apply(Account applicant, Guild g)
    {
        if (g.Applicants.Contains(applicant)) return;
        g.Applicants.Add(applicant);
        GuildApplicantInfo info = new GuildApplicantInfo { PlayerId = applicant.Uid, PlayerName = applicant.Player.Nickname, PlayerLv = applicant.Player.Level };
        foreach (Account a in g.Jobs.Where(kv => kv.Value >= EGuildJobType.guard).Select(kv => kv.Key))
            SendTo(a, ProtocolGame_METHOD.uMethodID_GuildNewApplicantCame, o => GuildApplicantInfo.Write(o, info));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GuildDataRequest)]
    private void GuildDataRequest(Packet p)
    {
        Guild g = MyGuild;
        if (Player == null) return;
        if (g == null) { Send(ProtocolGame_METHOD.uMethodID_PostGuildId, o => o.WriteUint64(0)); return; }
        Send(ProtocolGame_METHOD.uMethodID_GuildDataResults, o => { GuildProperty.Write(o, Property(g)); vectorGuildMemberInfos.Write(o, Members(g)); GuildFurnaceInfo.Write(o, new GuildFurnaceInfo()); });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GuildApplicantListRequest)]
    private void GuildApplicantListRequest(Packet p)
    {
        Guild g = MyGuild;
        if (g == null) return;
        vectorGuildApplicantInfos list = new vectorGuildApplicantInfos();
        foreach (Account a in g.Applicants) list.Add(new GuildApplicantInfo { PlayerId = a.Uid, PlayerName = a.Player.Nickname, PlayerLv = a.Player.Level });
        Send(ProtocolGame_METHOD.uMethodID_GuildApplicantListResults, o => vectorGuildApplicantInfos.Write(o, list));
    }

    // the leader and guards edit the description
    [Handles(ProtocolGame_METHOD.uMethodID_GuildSetDescription)]
    private void GuildSetDescription(Packet p)
    {
        string desc = p.ReadString();
        Guild g = MyGuild;
        if (g == null || g.Jobs[Account] < EGuildJobType.guard) { SendError(ProtocolGame_METHOD.uMethodID_GuildSetDescriptionFailed, EServerErrorType.GameObjectNotExist); return; }
        g.Description = desc;
        Send(ProtocolGame_METHOD.uMethodID_GuildSetDescriptionSucceed, null);
        foreach (Account a in g.Jobs.Keys) SendTo(a, ProtocolGame_METHOD.uMethodID_GuildDescription_Update, o => o.WriteString(desc));
    }

    // the leader spends the level's exp on the next level
    [Handles(ProtocolGame_METHOD.uMethodID_GuildLevelUp)]
    private void GuildLevelUp(Packet p)
    {
        Guild g = MyGuild;
        int need = g == null ? 0 : g.NeedExp;
        int error = g == null || g.Jobs[Account] != EGuildJobType.leader || Tables.Get("Guild.GuildLv").Find("Level", g.Level + 1) == null ? EServerErrorType.GameObjectNotExist
            : g.Exp < need ? EServerErrorType.EST_NOT_ENOUGH_GUILDEXP : 0;
        if (error != 0) { SendError(ProtocolGame_METHOD.uMethodID_GuildLevelUpFailed, error); return; }
        g.Exp -= need;
        g.Level++;
        g.Log(12, Player.Nickname, "level", g.Level);
        Send(ProtocolGame_METHOD.uMethodID_GuildLevelUpSucceed, null);
        foreach (Account a in g.Jobs.Keys)
        {
            SendTo(a, ProtocolGame_METHOD.uMethodID_GuildLevelUpNotify, o => { o.WriteInt(g.Level); o.WriteInt(need); });
            SendTo(a, ProtocolGame_METHOD.uMethodID_GuildExpUpdate, o => o.WriteInt(g.Exp));
        }
    }

    // a member leaves; the leader disbands instead
    [Handles(ProtocolGame_METHOD.uMethodID_GuildExit)]
    private void GuildExit(Packet p)
    {
        Guild g = MyGuild;
        if (g == null || g.Jobs[Account] == EGuildJobType.leader) { SendError(ProtocolGame_METHOD.uMethodID_GuildExitFailed, EServerErrorType.GameObjectNotExist); return; }
        g.Jobs.Remove(Account);
        g.Log(1, Player.Nickname);
        Send(ProtocolGame_METHOD.uMethodID_GuildExitSucceed, null);
        foreach (Account a in g.Jobs.Keys) SendTo(a, ProtocolGame_METHOD.uMethodID_GuildMemberLeave, o => o.WriteLong(Account.Uid));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GuildTerminate)]
    private void GuildTerminate(Packet p)
    {
        Guild g = MyGuild;
        if (g == null || g.Jobs[Account] != EGuildJobType.leader) { SendError(ProtocolGame_METHOD.uMethodID_GuildTerminateFailed, EServerErrorType.GameObjectNotExist); return; }
        s_Guilds.Remove(g);
        Send(ProtocolGame_METHOD.uMethodID_GuildTerminateSucceed, null);
        foreach (Account a in g.Jobs.Keys) SendTo(a, ProtocolGame_METHOD.uMethodID_GuildTerminateNotify, null);
    }

    // the history before the given time (control 0) or after it
    [Handles(ProtocolGame_METHOD.uMethodID_GuildDynamicRequest)]
    private void GuildDynamicRequest(Packet p)
    {
        long time = p.ReadLong();
        byte control = p.ReadByte();
        Guild g = MyGuild;
        if (g == null) return;
        vectorGuildDynamicInfos list = new vectorGuildDynamicInfos();
        list.AddRange(g.History.Where(d => time == 0 || (control == 1 ? d.Time > time : d.Time < time)).OrderByDescending(d => d.Time).Take(20));
        Send(ProtocolGame_METHOD.uMethodID_GuildDynamicResults, o => vectorGuildDynamicInfos.Write(o, list));
    }

    private Account GuildMember(Guild g, long id)
    {
        return g == null ? null : g.Jobs.Keys.FirstOrDefault(a => a.Uid == id);
    }

    // the leader sets a member's job (guard, member or the lowest, apply)
    [Handles(ProtocolGame_METHOD.uMethodID_GuildSetMemberJob)]
    private void GuildSetMemberJob(Packet p)
    {
        long id = p.ReadLong();
        EGuildJobType job;
        EGuildJobType.Read(p, out job);
        Guild g = MyGuild;
        Account m = GuildMember(g, id);
        if (m == null || m == Account || g.Jobs[Account] != EGuildJobType.leader || job.Get() < EGuildJobType.apply || job.Get() > EGuildJobType.guard)
        { SendError(ProtocolGame_METHOD.uMethodID_GuildSetJobFailed, EServerErrorType.GameObjectNotExist); return; }
        g.Jobs[m] = job.Get();
        g.Log(3, Player.Nickname, "object", m.Player.Nickname, "jobIndex", job.Get());
        Send(ProtocolGame_METHOD.uMethodID_GuildSetJobSucceed, o => { o.WriteLong(id); EGuildJobType.Write(o, job); });
        foreach (Account a in g.Jobs.Keys.Where(a => a != Account)) SendTo(a, ProtocolGame_METHOD.uMethodID_GuildMemberUpdate_Job, o => { o.WriteLong(id); EGuildJobType.Write(o, job); });
    }

    // the leader expels anyone, a guard expels members
    [Handles(ProtocolGame_METHOD.uMethodID_GuildFireMemberRequest)]
    private void GuildFireMemberRequest(Packet p)
    {
        long id = p.ReadLong();
        Guild g = MyGuild;
        Account m = GuildMember(g, id);
        if (m == null || m == Account || g.Jobs[Account] < EGuildJobType.guard || g.Jobs[m] >= g.Jobs[Account])
        { SendError(ProtocolGame_METHOD.uMethodID_GuildFireFailed, EServerErrorType.GameObjectNotExist); return; }
        g.Jobs.Remove(m);
        g.Log(2, Player.Nickname, "object", m.Player.Nickname);
        Send(ProtocolGame_METHOD.uMethodID_GuildFireSucceed, o => o.WriteLong(id));
        SendTo(m, ProtocolGame_METHOD.uMethodID_GuildMemberFire, o => o.WriteLong(id));
        foreach (Account a in g.Jobs.Keys.Where(a => a != Account)) SendTo(a, ProtocolGame_METHOD.uMethodID_GuildMemberLeave, o => o.WriteLong(id));
    }

    // the leader hands over leadership and becomes a member
    [Handles(ProtocolGame_METHOD.uMethodID_GuildLeaderTransfe)]
    private void GuildLeaderTransfe(Packet p)
    {
        long id = p.ReadLong();
        Guild g = MyGuild;
        Account m = GuildMember(g, id);
        if (m == null || m == Account || g.Jobs[Account] != EGuildJobType.leader)
        { SendError(ProtocolGame_METHOD.uMethodID_GuildLeaderTransfeFailed, EServerErrorType.GameObjectNotExist); return; }
        g.Jobs[m] = EGuildJobType.leader;
        g.Jobs[Account] = EGuildJobType.member;
        g.Log(13, Player.Nickname, "object", m.Player.Nickname);
        Send(ProtocolGame_METHOD.uMethodID_GuildLeaderTransfeSucceed, null);
        foreach (Account a in g.Jobs.Keys) SendTo(a, ProtocolGame_METHOD.uMethodID_GuildLeaderTransfeNotify, o => { o.WriteLong(Account.Uid); o.WriteLong(id); });
    }

    private Account Applicant(Guild g, long id)
    {
        return g == null || g.Jobs[Account] < EGuildJobType.guard ? null : g.Applicants.FirstOrDefault(a => a.Uid == id);
    }

    // the leader or a guard takes an applicant in while there is room and the applicant is in no guild
    [Handles(ProtocolGame_METHOD.uMethodID_GuildJoinOfPass)]
    private void GuildJoinOfPass(Packet p)
    {
        long id = p.ReadLong();
        Guild g = MyGuild;
        Account m = Applicant(g, id);
        if (m == null || !Pass(g, m))
        {
            if (m != null) g.Applicants.Remove(m);
            SendError(ProtocolGame_METHOD.uMethodID_GuildJoinPassFailed, EServerErrorType.GameObjectNotExist);
            return;
        }
        Send(ProtocolGame_METHOD.uMethodID_GuildJoinPassSucceed, o => o.WriteLong(id));
    }

    // the applicant becomes a member, told to the guild and to the applicant
    public static bool Pass(Guild g, Account m)
    {
        if (GuildOf(m) != null || g.Jobs.Count >= g.MaxMembers) return false;
        foreach (Guild other in s_Guilds) other.Applicants.Remove(m);
        g.Jobs[m] = EGuildJobType.member;
        g.Log(0, m.Player.Nickname);
        GuildMemberInfo info = Member(g, m);
        foreach (Account a in g.Jobs.Keys.Where(a => a != m)) SendTo(a, ProtocolGame_METHOD.uMethodID_GuildNewMemberCame, o => GuildMemberInfo.Write(o, info));
        SendTo(m, ProtocolGame_METHOD.uMethodID_GuildJoinPassed, o => { GuildProperty.Write(o, Property(g)); vectorGuildMemberInfos.Write(o, Members(g)); });
        return true;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GuildJoinOfReject)]
    private void GuildJoinOfReject(Packet p)
    {
        long id = p.ReadLong();
        Guild g = MyGuild;
        Account m = Applicant(g, id);
        if (m == null) { SendError(ProtocolGame_METHOD.uMethodID_GuildJoinRejectFailed, EServerErrorType.GameObjectNotExist); return; }
        g.Applicants.Remove(m);
        Send(ProtocolGame_METHOD.uMethodID_GuildJoinRejectSucceed, o => o.WriteLong(id));
    }

    // once a day: the row's cost in coin (99999) or gold (100000) gives guild exp and the member's contribution
    [Handles(ProtocolGame_METHOD.uMethodID_GuildDonateRequest)]
    private void GuildDonateRequest(Packet p)
    {
        int donateId = p.ReadInt();
        Guild g = MyGuild;
        Table t = Tables.Get("Guild.Donate");
        string[] row = t.Find(donateId);
        long donated;
        s_DonateTime.TryGetValue(Account, out donated);
        if (g == null || row == null || donated / 86400 == Now / 86400) { SendError(ProtocolGame_METHOD.uMethodID_GuildDonateFailed, EServerErrorType.ESET_Game_TouchTimesNotEnough); return; }
        int need = t.Int(row, "DonateNeedID"), count = t.Int(row, "DonateNeedCount");
        uint have = need == 99999 ? Player.Coin : Player.Gold;
        if (have < count) { SendError(ProtocolGame_METHOD.uMethodID_GuildDonateFailed, need == 99999 ? EServerErrorType.EST_NOT_ENOUGH_COIN : EServerErrorType.EST_NOT_ENOUGH_GOLD); return; }
        if (need == 99999) Player.Coin -= (uint)count; else Player.Gold -= (uint)count;
        s_DonateTime[Account] = Now;
        s_DonateId[Account] = donateId;
        uint dedicate;
        s_Dedicate.TryGetValue(Account, out dedicate);
        s_Dedicate[Account] = dedicate + (uint)t.Int(row, "GuildControAdd");
        g.Liveness += (uint)t.Int(row, "GuildCoinAdd");
        g.Exp += t.Int(row, "GuildExpAdd");
        if (need == 99999) g.Log(10, Player.Nickname, "money", count, "getSelf", t.Int(row, "GuildControAdd"), "getGuild", t.Int(row, "GuildExpAdd"));
        else g.Log(11, Player.Nickname, "gold", count, "getSelf", t.Int(row, "GuildControAdd"), "getGuild", t.Int(row, "GuildExpAdd"));
        SendMoney();
        Send(ProtocolGame_METHOD.uMethodID_GuildDonateSucceed, o => o.WriteInt(donateId));
        foreach (Account a in g.Jobs.Keys)
        {
            SendTo(a, ProtocolGame_METHOD.uMethodID_GuildLevelUpdate, o => { o.WriteInt(g.Level); o.WriteInt(g.Exp); mapIntInt.Write(o, Property(g).GuildFunctionUnlock); });
        }
        Send(ProtocolGame_METHOD.uMethodID_Guild_DedicateUpdate, o => o.WriteLong(s_Dedicate[Account]));
        foreach (Account a in g.Jobs.Keys) SendTo(a, ProtocolGame_METHOD.uMethodID_Guild_LivenessUpdate, o => o.WriteLong(g.Liveness));
    }

    // today's boxes: the guild's unlocked ones start again each day, and so do the ones a member has taken
    private mapIntInt BoxesTaken(Guild g)
    {
        if (g.BoxDay != DayStart) { g.BoxDay = DayStart; g.BoxId = 0; }
        long day;
        if (!s_BoxDay.TryGetValue(Account, out day) || day != DayStart) { s_BoxDay[Account] = DayStart; s_BoxesTaken[Account] = new mapIntInt(); }
        return s_BoxesTaken[Account];
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GuildDailyStatus_request)]
    private void GuildDailyStatus(Packet p)
    {
        Guild g = MyGuild;
        if (Player == null) return;
        mapIntInt taken = g == null ? new mapIntInt() : BoxesTaken(g);
        Send(ProtocolGame_METHOD.uMethodID_GuildDailyStatus_rsponse, o => { mapIntInt.Write(o, taken); o.WriteInt(g == null ? 0 : g.Level); o.WriteInt(g == null ? 0 : g.BoxId); });
    }

    // the leader or a guard unlocks the next box with the guild's liveness (Guild.BoxReward ActiveNeedCount)
    [Handles(ProtocolGame_METHOD.uMethodID_Guild_UnlockBoxRequest)]
    private void GuildUnlockBox(Packet p)
    {
        int box = p.ReadInt();
        Guild g = MyGuild;
        if (g == null) return;
        BoxesTaken(g);
        Table t = Tables.Get("Guild.BoxReward");
        string[] row = t.Find(box);
        int cost = row == null ? 0 : t.Int(row, "ActiveNeedCount");
        int error = row == null || g.Jobs[Account] < EGuildJobType.guard || box != g.BoxId + 1 ? EServerErrorType.GameObjectNotExist
            : g.Liveness < cost ? EServerErrorType.EST_NOT_ENOUGH_LIVENESS : 0;
        if (error == 0)
        {
            g.Liveness -= (uint)cost;
            g.BoxId = box;
        }
        Send(ProtocolGame_METHOD.uMethodID_Guild_UnlockBoxResult, o => { o.WriteInt(error == 0 ? box : g.BoxId); EServerErrorType.Write(o, new EServerErrorType(error)); });
        if (error == 0) foreach (Account a in g.Jobs.Keys) SendTo(a, ProtocolGame_METHOD.uMethodID_Guild_LivenessUpdate, o => o.WriteLong(g.Liveness));
    }

    // a member takes an unlocked box once a day: its drop (id+count|id+count)
    [Handles(ProtocolGame_METHOD.uMethodID_BuyCardBagForGuidBox)]
    private void BuyCardBagForGuildBox(Packet p)
    {
        int box = p.ReadInt();
        Guild g = MyGuild;
        if (g == null) return;
        mapIntInt taken = BoxesTaken(g);
        Table t = Tables.Get("Guild.BoxReward");
        string[] row = t.Find(box);
        if (row == null || box > g.BoxId || taken.ContainsKey(box)) return;
        taken[box] = box;
        VecItemInfoSimple items = new VecItemInfoSimple();
        foreach (string drop in t.Get(row, "BoxDrop").Split('|'))
        {
            string[] idCount = drop.Split('+');
            if (idCount.Length < 2) continue;
            itemInfoSimple item = new itemInfoSimple { itemID = int.Parse(idCount[0]), Count = int.Parse(idCount[1]) };
            Player.Grant(item.itemID, item.Count);
            items.Add(item);
        }
        SendMoney();
        SendBag();
        Send(ProtocolGame_METHOD.uMethodID_BuyShopCardBagForGuildboxAck, o => { o.WriteInt(box); VecItemInfoSimple.Write(o, items); });
    }

    // what one member has to do with another: sendTime, when it may send energy again; recvValue and recvTime, the
    // energy the other sent and until when it can be taken
    public static SGuildMemberUseInfo GuildUse(Account of, Account member)
    {
        SGuildMemberUseInfo use;
        if (!of.Player.GuildUse.TryGetValue(member.Uid, out use))
            of.Player.GuildUse[member.Uid] = use = new SGuildMemberUseInfo { playerID = member.Uid, nickname = member.Player.Nickname, hireMap = new MapCardUseInfo() };
        return use;
    }

    // the energy taken from members today
    private int EnergyTaken
    {
        get { if (Player.EnergyDay != DayStart) { Player.EnergyDay = DayStart; Player.EnergyTaken = 0; } return Player.EnergyTaken; }
    }

    // SendEnergyHopeNum energy to a member, once a day; the member can take it for a day
    public static bool GiveEnergy(Account from, Account to)
    {
        if (to == from || GuildUse(from, to).sendTime > Now) return false;
        GuildUse(from, to).sendTime = Now - Now % 86400 + 86400;
        SGuildMemberUseInfo got = GuildUse(to, from);
        got.recvValue = Tables.Config("SendEnergyHopeNum");
        got.recvTime = Now + 86400;
        SendTo(to, ProtocolGame_METHOD.uMethodID_udpatePlayerUseInfo, o => SGuildMemberUseInfo.Write(o, got));
        return true;
    }

    // the energy a member sent, while it lasts, up to GetEnergyMax takings a day
    private int TakeEnergy(Account from)
    {
        SGuildMemberUseInfo got = GuildUse(Account, from);
        if (got.recvValue <= 0 || got.recvTime < Now) return EServerErrorType.GameObjectNotExist;
        if (EnergyTaken >= Tables.Config("GetEnergyMax")) return EServerErrorType.ESET_Game_TouchTimesNotEnough;
        Player.Energy += got.recvValue;
        Player.EnergyTaken++;
        got.recvValue = 0;
        return 0;
    }

    private void SendEnergyTaken()
    {
        Player pl = Player;
        SendEnergy();
        Send(ProtocolGame_METHOD.uMethodID_UpdateFriendEnergyGetNum, o => o.WriteInt(pl.EnergyTaken));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GiveEnergy)]
    private void GiveEnergyRequest(Packet p)
    {
        long id = p.ReadLong();
        p.ReadInt();
        Account m = GuildMember(MyGuild, id);
        int error = m == null ? EServerErrorType.GameObjectNotExist : !GiveEnergy(Account, m) ? EServerErrorType.ESET_Game_TouchTimesNotEnough : 0;
        if (error == 0) Send(ProtocolGame_METHOD.uMethodID_udpatePlayerUseInfo, o => SGuildMemberUseInfo.Write(o, GuildUse(Account, m)));
        Send(ProtocolGame_METHOD.uMethodID_GiveEnergyResult, o => EServerErrorType.Write(o, error));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GetEnergy)]
    private void GetEnergyRequest(Packet p)
    {
        long id = p.ReadLong();
        Account m = GuildMember(MyGuild, id);
        int error = m == null ? EServerErrorType.GameObjectNotExist : TakeEnergy(m);
        if (error == 0) SendEnergyTaken();
        Send(ProtocolGame_METHOD.uMethodID_GetEnergyResult, o => { o.WriteLong(id); EServerErrorType.Write(o, error); });
    }

    // to every member it can send to, or from every member that sent some, then what the character has to do with each
    [Handles(ProtocolGame_METHOD.uMethodID_GiveAllEnergy)]
    private void GiveAllEnergy(Packet p)
    {
        Guild g = MyGuild;
        if (g == null) return;
        int given = g.Jobs.Keys.ToList().Count(a => GiveEnergy(Account, a));
        GetPlayerUseCard(p);
        Send(ProtocolGame_METHOD.uMethodID_GiveAllEnergyResult, o => EServerErrorType.Write(o, given > 0 ? 0 : EServerErrorType.ESET_Game_TouchTimesNotEnough));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GetAllEnergy)]
    private void GetAllEnergy(Packet p)
    {
        Guild g = MyGuild;
        if (g == null) return;
        int taken = g.Jobs.Keys.Where(a => a != Account).Count(a => TakeEnergy(a) == 0);
        if (taken > 0) SendEnergyTaken();
        GetPlayerUseCard(p);
        Send(ProtocolGame_METHOD.uMethodID_GetAllEnergyResult, o => EServerErrorType.Write(o, taken > 0 ? 0 : EServerErrorType.ESET_Game_TouchTimesNotEnough));
    }
}

// The guild requests sent at login, and the guild 'myst' war's own message set. No guild boss, expedition or
// myst war is kept: the answers say so.
public partial class Session
{
    // ProtocolGuildMyst_Game_Client_METHOD (the client's own copy of those ids is not shared with the server)
    private const int GuildMyst_GetInfo = 787737455, GuildMyst_GetInfo_succeed = 81520850, GuildMyst_GetInfo_failed = 1790421057;

    [Handles(ProtocolGame_METHOD.uMethodID_GetGuildBoss)]
    private void GetGuildBoss(Packet p)
    {
        if (Player == null) return;
        SBossInfo boss = Wire.New<SBossInfo>();
        SPlayerBossInfo mine = Wire.New<SPlayerBossInfo>();
        Send(ProtocolGame_METHOD.uMethodID_GetGuildBossResult, o => { SBossInfo.Write(o, boss); SPlayerBossInfo.Write(o, mine); });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GetGuildExpeditionReq)]
    private void GetGuildExpeditionReq(Packet p)
    {
        if (Player == null) return;
        Send(ProtocolGame_METHOD.uMethodID_GetGuildExpeditionResult, o => MapGuildExpeditionTask.Write(o, new MapGuildExpeditionTask()));
    }

    // a guild member's war record: nothing fought yet
    [Handles(GuildMyst_GetInfo)]
    private void GuildMystGetInfo(Packet p)
    {
        if (Player == null) return;
        if (MyGuild == null) { SendError(GuildMyst_GetInfo_failed, EServerErrorType.GameObjectNotExist); return; }
        GuildMyst_FightInfo info = Wire.New<GuildMyst_FightInfo>();
        Send(GuildMyst_GetInfo_succeed, o => GuildMyst_FightInfo.Write(o, info));
    }
}
