// Stand-in for the game's servers: the world boss (Raid.RaidBoss, in its rows' order). A boss has its card's HP
// (card.General) and stays until it is killed or the day ends; the next row's boss then comes. An attack costs one of
// the character's boss attacks (and the stronger one 50 gold; one more is bought with the gold of conversionnum.change
// type BuyBoss, as many times as VIP.NewVip RaidbossNum allows); the battle starts the boss at the health it has left,
// and a win (the boss killed) takes that health off and mails its killer the drop of the boss's Drops it chose
// (mail.Sheet1 Raid Boss Reward). The stand-in does not replay a lost battle, so a loss takes off nothing. The
// leaderboard ranks the characters by the boss health they took off.
using System.Linq;

public partial class Player
{
    public long BossDamage;
    public int BossDrop;   // the boss's drop chosen (SetBossRewardIndex)
}

public static partial class World
{
    public static int BossIndex;
    public static long BossDbID, BossLeftHP, BossStart;
}

public partial class Session
{
    public const int EngageTwoCost = 50;   // GameEnum.DoubelEngageCost

    private int m_BossAttack;       // the attack type of the boss battle the next ImReady starts
    private long m_BossStartHP;

    private static int BossHP(int index)
    {
        Table raid = Tables.Get("Raid.RaidBoss"), monsters = Tables.Get("monster.Basic"), cards = Tables.Get("card.General");
        string[] row = raid.Rows[index % raid.Rows.Count];
        return cards.Int(cards.Find(monsters.Int(monsters.Find(raid.Int(row, "MonsterId")), "CardID")), "HP");
    }

    private static SBossInfo BossInfo(int index, long dbID, long left, long start)
    {
        Table raid = Tables.Get("Raid.RaidBoss");
        SBossInfo boss = Wire.New<SBossInfo>();
        boss.dbID = dbID;
        boss.bossID = raid.Int(raid.Rows[index % raid.Rows.Count], "MonsterId");
        boss.totalHP = BossHP(index);
        boss.leftHP = left;
        boss.startTime = (int)start;
        boss.endTime = (int)(start - start % 86400 + 86400);
        boss.bossType = new EBossType(EBossType.eBossType_World);
        return boss;
    }

    // the boss of now: a new one when the last was killed or its day is over
    private void CurrentBoss()
    {
        if (World.BossDbID != 0 && World.BossLeftHP > 0 && World.BossStart >= DayStart) return;
        if (World.BossDbID != 0) World.BossIndex++;
        World.BossDbID++;
        World.BossLeftHP = BossHP(World.BossIndex);
        World.BossStart = World.BossDbID == 1 ? DayStart : Now;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GetBossList)]
    private void GetBossList(Packet p)
    {
        if (Player == null) return;
        SBossInfo cur, next;
        lock (World.Lock)
        {
            CurrentBoss();
            cur = BossInfo(World.BossIndex, World.BossDbID, World.BossLeftHP, World.BossStart);
            next = BossInfo(World.BossIndex + 1, World.BossDbID + 1, BossHP(World.BossIndex + 1), cur.endTime);
        }
        Send(ProtocolGame_METHOD.uMethodID_GetBossListResult, o => { SBossInfo.Write(o, cur); SBossInfo.Write(o, next); });
    }

    // KillBoss(boss dbID, friend card, attack type, cards): the battle against the boss of now
    [Handles(ProtocolGame_METHOD.uMethodID_KillBoss)]
    private void KillBoss(Packet p)
    {
        long dbID = p.ReadLong();
        SMemberCard member;
        SMemberCard.Read(p, out member);
        EBossAttackType type;
        EBossAttackType.Read(p, out type);
        vectorPvPAttackCard cards;
        vectorPvPAttackCard.Read(p, out cards);
        if (Player == null) return;
        int cost = type.Get() == EBossAttackType.eBossAttackType_Two ? EngageTwoCost : 0;
        int error = 0;
        lock (World.Lock)
        {
            CurrentBoss();
            if (dbID != World.BossDbID || World.BossStart > Now) error = EServerErrorType.GameObjectNotExist;
            else if (Player.BossLeft <= 0) error = EServerErrorType.ESET_PVE_DailyEnterCountLimited;
            else if (Player.Gold < cost) error = EServerErrorType.EST_NOT_ENOUGH_GOLD;
            else m_BossStartHP = World.BossLeftHP;
        }
        if (error == 0)
        {
            Player.BossLeft--;
            Player.Gold -= (uint)cost;
            m_BossAttack = type.Get();
            BattleCards = cards.Cast<SPvPAttackCard>().Select(c => Player.Cards.FirstOrDefault(x => x.slot == (int)c.slot)).Where(c => c != null).ToList();
            int left = Player.BossLeft;
            Send(ProtocolGame_METHOD.uMethodID_UpdateBossLeftNum, o => o.WriteInt(left));
            if (cost > 0) SendMoney();
        }
        Send(ProtocolGame_METHOD.uMethodID_KillBossResult, o => { o.WriteLong(dbID); EServerErrorType.Write(o, error); EBossAttackType.Write(o, type); });
    }

    // BuyBossNum: one attack more for the gold of this purchase, as many purchases as VIP.NewVip RaidbossNum allows
    [Handles(ProtocolGame_METHOD.uMethodID_BuyBossNum)]
    private void BuyBossNum(Packet p)
    {
        if (Player == null) return;
        int error = BuyOnce(EKeyType.eKeyType_BossBuyNum, EGoldCostType.eGoldCostType_BuyBoss, "RaidbossNum");
        if (error == 0) Player.BossLeft++;
        Send(ProtocolGame_METHOD.uMethodID_BuyBossNumResult, o => { o.WriteInt(Player.BossLeft); EServerErrorType.Write(o, error); });
    }

    // ImReady for a boss battle: the boss's card at the part of its health it has left
    private bool StartBoss()
    {
        if (m_BossAttack == 0) return false;
        vectorAgentInfos self = new vectorAgentInfos();
        foreach (SItemInfo mine in BattleCards ?? Player.Deck(1)) self.Add(Player.Agent(mine));
        SBossInfo boss;
        lock (World.Lock) boss = BossInfo(World.BossIndex, World.BossDbID, m_BossStartHP, World.BossStart);
        Table monsters = Tables.Get("monster.Basic");
        int card = monsters.Int(monsters.Find(boss.bossID), "CardID"), attack = m_BossAttack;
        Send(ProtocolBattle_METHOD.uMethodID_StartBoss, o =>
        {
            vectorAgentInfos.Write(o, self);
            SAgentInfo.Write(o, Wire.New<SAgentInfo>());
            o.WriteLong(boss.dbID);
            o.WriteInt(card);
            o.WriteLong(boss.endTime);
            EBossAttackType.Write(o, new EBossAttackType(attack));
            o.WriteFloat(boss.leftHP / (float)boss.totalHP);
            SAllBattleData.Write(o, Wire.New<SAllBattleData>());
        });
        return true;
    }

    // FinishBattle of a boss battle: a win killed the boss, taking off the health it started with
    private bool FinishBoss(int result)
    {
        if (m_BossAttack == 0) return false;
        m_BossAttack = 0;
        BattleCards = null;
        if (result == 0)
        {
            lock (World.Lock)
            {
                long damage = System.Math.Min(m_BossStartHP, World.BossLeftHP);
                World.BossLeftHP -= damage;
                Player.BossDamage += damage;
                Table raid = Tables.Get("Raid.RaidBoss");
                string[] row = raid.Rows[World.BossIndex % raid.Rows.Count];
                SystemMail(Player, MailBoss, new[] { raid.Get(row, "MonsterId"), damage.ToString() }, Table.Pairs(raid.Get(row, "Drops").Replace('=', '|'))[Player.BossDrop]);
            }
        }
        Send(ProtocolBattle_METHOD.uMethodID_GameFinish, o =>
        {
            o.WriteByte((byte)result);
            o.WriteInt8(1);
            o.WriteInt(0);
            o.WriteInt(0);
            vectorRewardItems.Write(o, new vectorRewardItems());
        });
        return true;
    }

    // SetBossRewardIndex(index): the drop of the boss's Drops the character chose (Panel_SelectItem)
    [Handles(ProtocolGame_METHOD.uMethodID_SetBossRewardIndex)]
    private void SetBossRewardIndex(Packet p)
    {
        int index = p.ReadInt();
        if (Player != null) Player.BossDrop = index;
    }

    // RequestBossLeaderboard(type, boss, from rank, to rank): the characters by the boss health they took off
    [Handles(ProtocolGame_METHOD.uMethodID_RequestBossLeaderboard)]
    private void RequestBossLeaderboard(Packet p)
    {
        ELeaderboardType type;
        ELeaderboardType.Read(p, out type);
        long dbID = p.ReadLong();
        int from = p.ReadInt(), to = p.ReadInt();
        if (Player == null) return;
        System.Collections.Generic.List<Player> ranked = World.Characters().Select(a => a.Player).Where(x => x.BossDamage > 0)
            .OrderByDescending(x => x.BossDamage).ToList();
        vectorPvPLeaderBoardInfos list = new vectorPvPLeaderBoardInfos();
        for (int i = from - 1; i < to && i < ranked.Count; ++i)
        {
            if (i >= 0) list.Add(new SPvPLeaderBoardInfo { nickname = ranked[i].Nickname, rank = i + 1, score = (int)ranked[i].BossDamage });
        }
        int rank = ranked.IndexOf(Player) + 1;
        int mine = (int)Player.BossDamage;
        Send(ProtocolGame_METHOD.uMethodID_RequestBossLeaderboardOK, o =>
        {
            ELeaderboardType.Write(o, type);
            o.WriteLong(dbID);
            vectorPvPLeaderBoardInfos.Write(o, list);
            o.WriteInt(rank);
            o.WriteInt(mine);
        });
    }
}
