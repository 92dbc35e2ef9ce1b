// Stand-in for the game's servers: the PvP arena. Every character holds a rank (the unranked are ranked last, in the
// order they were made); the opponents offered are the three ranked just above (else below), with their defence
// decks. A fight costs one of the day's attempts (PVPAttackNum, more bought with gold at conversionnum.change Type 2
// within VIP.NewVip ArenaAttackNum) and starts a cooldown (PvpCooldown, skipped for PVPResetCoolDownGold gold); a won
// fight against a better rank swaps the two ranks. A rank earns arena money (mpvp) by the hour (no table ships: the
// stand-in pays 110 less ten a rank, at least 10), kept until claimed; a won fight that takes a better rank is
// rewarded by mail (mail.Sheet1 Arena Reward) with an hour's arena money of the new rank. Each fight leaves a report,
// with the replay the client sent, for both sides.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Player
{
    public int PvpRank, PvpWins;
    public uint PvpMoney;
    public long PvpNextTime, PvpReward, PvpRewardTime;   // PvpReward in hundredths, as the client reads it
    public readonly List<SBattlefieldReplyInfo> Reports = new List<SBattlefieldReplyInfo>();
}

public partial class Session
{
    public const int PvpCooldown = 600;
    public const int ArenaCoin = 100004;   // the arena money's item id (Props), kept in Player.PvpMoney
    private static long s_NextReport = 1;
    private Account m_PvpTarget;

    private static int Rank(Player p)
    {
        lock (World.Lock)
        {
            if (p.PvpRank == 0)
            {
                int last = World.Characters().Max(a => a.Player.PvpRank);
                foreach (Account a in World.Characters().Where(a => a.Player.PvpRank == 0)) a.Player.PvpRank = ++last;
            }
            return p.PvpRank;
        }
    }

    private static int RewardPerHour(int rank) { return Math.Max(10, 110 - rank * 10); }

    private void AccrueReward()
    {
        long now = Now;
        if (Player.PvpRewardTime > 0) Player.PvpReward += (now - Player.PvpRewardTime) * RewardPerHour(Rank(Player)) * 100 / 3600;
        Player.PvpRewardTime = now;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_RequestPvPRank)]
    private void RequestPvPRank(Packet p)
    {
        if (Player == null) return;
        AccrueReward();
        int rank = Rank(Player), reward = (int)Player.PvpReward;
        Send(ProtocolGame_METHOD.uMethodID_RequestPvPRankResult, o => { o.WriteInt(rank); o.WriteInt(reward); o.WriteInt(RewardPerHour(rank)); });
        Send(ProtocolGame_METHOD.uMethodID_UpdatePvpLeftTime, o => o.WriteInt((int)Player.PvpNextTime));
        Send(ProtocolGame_METHOD.uMethodID_UpdatePvpLeftNum, o => o.WriteInt(Player.PvpLeft));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_RequestPvPOpponent)]
    private void RequestPvPOpponent(Packet p)
    {
        if (Player == null) return;
        int mine = Rank(Player);
        List<Account> others = World.Characters().Where(a => a != Account).OrderBy(a => Rank(a.Player)).ToList();
        List<Account> above = others.Where(a => a.Player.PvpRank < mine).ToList();
        List<Account> chosen = above.Count > 0 ? above.Skip(Math.Max(0, above.Count - 3)).ToList() : others.Take(3).ToList();
        vectoPvPOpponentInfos list = new vectoPvPOpponentInfos();
        foreach (Account a in chosen)
        {
            SPvPOpponentInfo info = Wire.New<SPvPOpponentInfo>();
            info.account = a.Uid.ToString();
            info.nickname = a.Player.Nickname;
            info.rank = a.Player.PvpRank;
            info.pvpWinNum = a.Player.PvpWins;
            info.level = a.Player.Level;
            info.portrait = a.Player.Portrait;
            foreach (SItemInfo card in a.Player.Deck(5)) info.defBag.iteminfos.Add(card);
            list.Add(info);
        }
        Send(ProtocolGame_METHOD.uMethodID_RequestPvPOpponentOK, o => vectoPvPOpponentInfos.Write(o, list));
    }

    // CreatePvPGame: may a fight start now (attempts left, no cooldown)
    [Handles(ProtocolGame_METHOD.uMethodID_CreatePvPGame)]
    private void CreatePvPGame(Packet p)
    {
        if (Player == null) return;
        int error = Player.PvpLeft <= 0 ? EServerErrorType.SERVER_ERROR_EC_NO_ENOUGH_COUPLES
            : Player.PvpNextTime > Now ? EServerErrorType.SERVER_ERROR_EC_NO_PVP_TIME : 0;
        Send(ProtocolGame_METHOD.uMethodID_CreatePvPGameResult, o => EServerErrorType.Write(o, error));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_SetPvPAttackCard)]
    private void SetPvPAttackCard(Packet p)
    {
        bool mine = p.ReadBool();
        vectorPvPAttackCard cards;
        vectorPvPAttackCard.Read(p, out cards);
        vectorSPvPFriendCard friends;
        vectorSPvPFriendCard.Read(p, out friends);
        if (Player == null) return;
        BattleCards = cards.Cast<SPvPAttackCard>().Select(c => Player.Cards.FirstOrDefault(x => x.slot == (int)c.slot)).Where(c => c != null).ToList();
        Send(ProtocolGame_METHOD.uMethodID_SetPvPAttackCardOK, o => { o.WriteBool(mine); vectorPvPAttackCard.Write(o, cards); vectorSPvPFriendCard.Write(o, friends); });
    }

    // StartPvPGame(account): the fight against that character's defence deck, played when the client is ready
    [Handles(ProtocolGame_METHOD.uMethodID_StartPvPGame)]
    private void StartPvPGame(Packet p)
    {
        string account = p.ReadString();
        if (Player == null) return;
        Account target = World.ByUid(account);
        int error = target == null || target.Player == null || target == Account ? EServerErrorType.GameObjectNotExist
            : Player.PvpLeft <= 0 ? EServerErrorType.SERVER_ERROR_EC_NO_ENOUGH_COUPLES
            : Player.PvpNextTime > Now ? EServerErrorType.SERVER_ERROR_EC_NO_PVP_TIME : 0;
        if (error == 0)
        {
            m_PvpTarget = target;
            Player.PvpLeft--;
            Player.PvpNextTime = Now + PvpCooldown;
            int left = Player.PvpLeft;
            Send(ProtocolGame_METHOD.uMethodID_UpdatePvpLeftNum, o => o.WriteInt(left));
        }
        Send(ProtocolGame_METHOD.uMethodID_StartPvPGameResult, o => EServerErrorType.Write(o, error));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_QuitPvPGame)]
    private void QuitPvPGame(Packet p)
    {
        if (Player == null) return;
        m_PvpTarget = null;
        Send(ProtocolGame_METHOD.uMethodID_QuitPvPGameResult, o => EServerErrorType.Write(o, 0));
    }

    // ImReady of an arena fight: the attack cards against the opponent's defence deck
    private bool StartArenaFight()
    {
        if (m_PvpTarget == null) return false;
        SendStartPvP(m_PvpTarget.Player, m_PvpTarget.Player.Deck(5));
        return true;
    }

    // the StartPvP of a fight: the attack cards (the battle's, else the main deck) against the defender's cards
    private void SendStartPvP(Player defender, System.Collections.IEnumerable defence)
    {
        vectorAgentInfos self = new vectorAgentInfos(), enemy = new vectorAgentInfos();
        foreach (SItemInfo card in BattleCards ?? Player.Deck(1)) self.Add(Player.Agent(card));
        foreach (SItemInfo card in defence) enemy.Add(defender.Agent(card));
        Send(ProtocolBattle_METHOD.uMethodID_StartPvP, o =>
        {
            vectorAgentInfos.Write(o, self);
            vectorAgentInfos.Write(o, enemy);
            SAllBattleData.Write(o, Wire.New<SAllBattleData>());
        });
    }

    // FinishBattle of an arena fight: a win over a better rank swaps the ranks; both sides get the report and its replay
    private bool FinishArenaFight(int result, string replay)
    {
        if (m_PvpTarget == null) return false;
        Player def = m_PvpTarget.Player;
        bool win = result == 0;
        SBattlefieldReport report = Wire.New<SBattlefieldReport>();
        lock (World.Lock)
        {
            AccrueReward();
            report.id = s_NextReport++;
            report.win = win;
            report.fighttime = Now;
            report.attackAccount = Account.Uid.ToString();
            report.attackNickname = Player.Nickname;
            report.attackPortrait = Player.Portrait;
            foreach (SItemInfo card in BattleCards ?? Player.Deck(1)) report.attackCards.Add(card);
            report.defAccount = m_PvpTarget.Uid.ToString();
            report.defNickname = def.Nickname;
            report.defPortrait = def.Portrait;
            foreach (SItemInfo card in def.Deck(5)) report.defCards.Add(card);
            // the ranks each side moved (the client shows a rise above zero, a fall below)
            int mine = Rank(Player), theirs = Rank(def);
            if (win) Player.PvpWins++;
            if (win && theirs < mine)
            {
                Player.PvpRank = theirs;
                def.PvpRank = mine;
                report.attackrank = mine - theirs;
                report.defrank = theirs - mine;
                SystemMail(Player, MailArena, new[] { theirs.ToString() }, new KeyValuePair<int, int>(ArenaCoin, RewardPerHour(theirs)));
            }
            SBattlefieldReplyInfo info = Wire.New<SBattlefieldReplyInfo>();
            info.report = report;
            info.replayFile = replay;
            Player.Reports.Add(info);
            def.Reports.Add(info);
        }
        Send(ProtocolBattle_METHOD.uMethodID_GameFinish, o =>
        {
            o.WriteByte((byte)result);
            o.WriteInt8(1);
            o.WriteInt(0);
            o.WriteInt(0);
            vectorRewardItems.Write(o, new vectorRewardItems());
        });
        Send(ProtocolGame_METHOD.uMethodID_UpdateAttackBattlefieldReport, o => SBattlefieldReport.Write(o, report));
        Session other = m_PvpTarget.Session;
        if (other != null && other.Account == m_PvpTarget)
            other.Send(ProtocolGame_METHOD.uMethodID_UpdateDefenceBattlefieldReport, o => SBattlefieldReport.Write(o, report));
        m_PvpTarget = null;
        BattleCards = null;
        return true;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_SkipPvPCooldownRequest)]
    private void SkipPvPCooldownRequest(Packet p)
    {
        if (Player == null) return;
        int gold = Tables.Config("PVPResetCoolDownGold");
        int error = Player.Gold < gold ? EServerErrorType.SERVER_ERROR_EC_ITEM_NO_ENOUGH_GOLD : 0;
        if (error == 0)
        {
            Player.Gold -= (uint)gold;
            Player.PvpNextTime = 0;
            SendMoney();
        }
        Send(ProtocolGame_METHOD.uMethodID_SkipPvPCooldownResult, o => { EServerErrorType.Write(o, error); o.WriteInt((int)Player.PvpNextTime); });
    }

    // BuyPvpNum: a day's attempts more, at the price of the next purchase
    [Handles(ProtocolGame_METHOD.uMethodID_BuyPvpNum)]
    private void BuyPvpNum(Packet p)
    {
        if (Player == null) return;
        int error = BuyOnce(EKeyType.eKeyType_PvpBuyNum, EGoldCostType.eGoldCostType_BuyPvp, "ArenaAttackNum");
        if (error == 0) Player.PvpLeft += Tables.Config("PVPAttackNum");
        Send(ProtocolGame_METHOD.uMethodID_BuyPvpNumResult, o => { o.WriteInt(Player.PvpLeft); EServerErrorType.Write(o, error); });
    }

    // GetPvpRankRward: the whole arena money earned so far
    [Handles(ProtocolGame_METHOD.uMethodID_GetPvpRankRward)]
    private void GetPvpRankRward(Packet p)
    {
        if (Player == null) return;
        AccrueReward();
        uint money = (uint)(Player.PvpReward / 100);
        int error = money == 0 ? EServerErrorType.GameObjectNotExist : 0;
        Player.PvpMoney += money;
        Player.PvpReward -= money * 100;
        Send(ProtocolGame_METHOD.uMethodID_UpdatePvpMoney, o => o.WriteUint(Player.PvpMoney));
        Send(ProtocolGame_METHOD.uMethodID_GetPvpRankRwardResult, o => EServerErrorType.Write(o, error));
        RequestPvPRank(p);
    }

    // at login: the arena reports the character attacked in, and those it was attacked in
    private void SendReports()
    {
        vectorBattlefieldReports attacks = new vectorBattlefieldReports(), defences = new vectorBattlefieldReports();
        foreach (SBattlefieldReplyInfo info in Player.Reports)
            (info.report.attackAccount == Account.Uid.ToString() ? attacks : defences).Add(info.report);
        Send(ProtocolGame_METHOD.uMethodID_UpdateAttackBattlefieldReportList, o => vectorBattlefieldReports.Write(o, attacks));
        Send(ProtocolGame_METHOD.uMethodID_UpdateDefenceBattlefieldReportList, o => vectorBattlefieldReports.Write(o, defences));
    }

    // ReadBattlefieldReport(id, attack): the report marked read
    [Handles(ProtocolGame_METHOD.uMethodID_ReadBattlefieldReport)]
    private void ReadBattlefieldReport(Packet p)
    {
        long id = p.ReadLong();
        bool attack = p.ReadBool();
        if (Player == null) return;
        SBattlefieldReplyInfo info = Player.Reports.FirstOrDefault(r => r.report.id == id);
        if (info != null) info.report.flag |= EBattlefieldReportFlag.EBF_READ;
        Send(ProtocolGame_METHOD.uMethodID_ReadBattlefieldReportResult, o =>
        {
            EServerErrorType.Write(o, info == null ? EServerErrorType.GameObjectNotExist : 0);
            o.WriteLong(id);
            o.WriteBool(attack);
        });
    }

    // RequestBattlefieldReplyInfo(id): the report with the replay its attacker's client sent
    [Handles(ProtocolGame_METHOD.uMethodID_RequestBattlefieldReplyInfo)]
    private void RequestBattlefieldReplyInfo(Packet p)
    {
        long id = p.ReadLong();
        if (Player == null) return;
        SBattlefieldReplyInfo info = Player.Reports.FirstOrDefault(r => r.report.id == id);
        if (info == null)
            Send(ProtocolGame_METHOD.uMethodID_RequestBattlefieldReplyInfoFailed, o => EServerErrorType.Write(o, EServerErrorType.GameObjectNotExist));
        else
            Send(ProtocolGame_METHOD.uMethodID_RequestBattlefieldReplyInfoOK, o => SBattlefieldReplyInfo.Write(o, info));
    }
}
