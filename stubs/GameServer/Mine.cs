// Stand-in for the game's servers: the character's own mines. Exploring finds a private mine (the blood
// garden; as many as VIP.NewVip MineMaxNum) of the first level, whose fruit kind (CardTool.GetDevilID: level and produce type) follows the count of
// mines explored; a deck placed on it (linktoCardArray with the mine's id) starts it producing that devil fruit, by
// the hour for the mine's time (no table ships: the stand-in gives 10 an hour for 8 hours). Collecting pays what it
// has made so far; abandoning removes it. The world holds public mines (the blood baths): one of each fruit kind held
// by nobody (a new one in place of one won, once it is left) and those the characters hold. Searching (type 1) finds,
// search after search, the next of those public mines that another character holds and those held by nobody; a won
// attack on one (a PvP battle against the cards that hold it, none for a mine held by nobody) hands it to the attacker
// with the attacking cards (a mine held by nobody then produces for its time), and both sides get a mine report. A
// held mine's production goes to its holder as it grows (looked at every MineTick seconds).
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Player
{
    public readonly List<MineHoleSimpleInfo> Mines = new List<MineHoleSimpleInfo>();
    public int MinesExplored, MineSearches;
}

public partial class Session
{
    public const int MineHours = 8, MinePerHour = 10, MineTick = 10;
    private const uint SearchCost = 1000;   // a search for a mine to attack: the client's price (Panel_Mine)
    private static long s_NextMine = 1;
    private static readonly int[][] s_MineFruit = { new[] { 20001, 20006, 20011 }, new[] { 20002, 20007, 20012 },
        new[] { 20003, 20008, 20013 }, new[] { 20004, 20009, 20014 }, new[] { 20005, 20010, 20015 } };
    // the world's public mines held by nobody (under World.Lock)
    private static readonly List<MineHoleSimpleInfo> s_PublicMines = Enumerable.Range(0, s_MineFruit.Length).Select(i => NewMine(1, i)).ToList();

    private static int MineFruit(MineHoleSimpleInfo mine) { return s_MineFruit[mine.mineProduceType.Get()][mine.mineLevel.Get()]; }

    // what the mine has made since it was last collected (while it has a deck and time left)
    private static int MineMade(MineHoleSimpleInfo mine)
    {
        if (mine.cardinfo.iteminfos.Count == 0) return 0;
        long end = Math.Min(Now, mine.mineLeftTime);
        return (int)Math.Max(0, (end - mine.mineBeginCalcTime) * mine.mineProduceSpeed / 3600);
    }

    // a new mine of the first level, producing that fruit kind for MineHours
    private static MineHoleSimpleInfo NewMine(int type, int produce)
    {
        MineHoleSimpleInfo mine = Wire.New<MineHoleSimpleInfo>();
        lock (World.Lock) mine.mineID = s_NextMine++;
        mine.mineType.Set(type);
        mine.mineLevel.Set(0);
        mine.mineProduceType.Set(produce);
        mine.minebirthTime = (int)Now;
        mine.mineLeftTime = (int)Now + MineHours * 3600;
        mine.mineProduceSpeed = MinePerHour;
        return mine;
    }

    // every MineTick seconds, the grown production of the characters online
    private static readonly System.Threading.Timer s_MineTimer = new System.Threading.Timer(_ =>
    {
        lock (World.Lock)
            foreach (Session s in Live)
            {
                try { s.SendGrownMines(); }
                catch (Exception e) { Console.WriteLine("tcp: " + e.Message); }
            }
    }, null, MineTick * 1000, MineTick * 1000);

    // the character's held mines whose production grew since it was last sent
    private void SendGrownMines()
    {
        if (Player == null) return;
        foreach (MineHoleSimpleInfo mine in Player.Mines)
        {
            int sent;
            mine.currentCanGetResources.TryGetValue(MineFruit(mine), out sent);
            if (MineMade(mine) != sent) SendMine(mineOperateType_SUB.MINEOPERATETYPE_MINEUPDATE, mine);
        }
    }

    private void SendMine(int operation, MineHoleSimpleInfo mine)
    {
        mine.currentCanGetResources.Clear();
        mine.currentCanGetResources[MineFruit(mine)] = MineMade(mine);
        mineOperateType type = new mineOperateType();
        type.Set(operation);
        Send(ProtocolGame_METHOD.uMethodID_updateMineHoleSimpleInfo, o => { mineOperateType.Write(o, type); MineHoleSimpleInfo.Write(o, mine); });
    }

    // requestMyAllMineData (at login): the character's mines (the client gives up those not held) and its explore count
    [Handles(ProtocolGame_METHOD.uMethodID_requestMyAllMineData)]
    private void RequestMyAllMineData(Packet p)
    {
        if (Player == null) return;
        vectorMineHoleSimpleInfo mines = new vectorMineHoleSimpleInfo();
        foreach (MineHoleSimpleInfo mine in Player.Mines)
        {
            mine.currentCanGetResources[MineFruit(mine)] = MineMade(mine);
            mines.Add(mine);
        }
        PlayerManageMineHoleInfo manage = Wire.New<PlayerManageMineHoleInfo>();
        manage.exploreNums = Player.MinesExplored;
        Send(ProtocolGame_METHOD.uMethodID_sendServerMineHoleListResult, o => { vectorMineHoleSimpleInfo.Write(o, mines); PlayerManageMineHoleInfo.Write(o, manage); });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_exploreMine)]
    private void ExploreMine(Packet p)
    {
        EMineHoleType type;
        EMineHoleType.Read(p, out type);
        if (Player == null) return;
        vectorMineHoleSimpleInfo found = new vectorMineHoleSimpleInfo();
        if (type.Get() == 1)
        {
            MineHoleSimpleInfo other = null;
            bool afford = Player.Coin >= SearchCost;
            if (afford) lock (World.Lock)
            {
                List<MineHoleSimpleInfo> mines = World.Characters().Where(a => a != Account).SelectMany(a => a.Player.Mines)
                    .Where(m => m.mineType.Get() == 1 && m.cardinfo.iteminfos.Count > 0).Concat(s_PublicMines).ToList();
                other = mines.Count == 0 ? null : mines[Player.MineSearches++ % mines.Count];
            }
            if (other != null) { Pay(SearchCost); found.Add(other); SendMine(mineOperateType_SUB.MINEOPERATETYPE_MINEADD, other); }
            int err = !afford ? EServerErrorType.EST_NOT_ENOUGH_COIN : other == null ? EServerErrorType.GameObjectNotExist : 0;
            Send(ProtocolGame_METHOD.uMethodID_exploreMineResult, o => { EServerErrorType.Write(o, err); vectorMineHoleSimpleInfo.Write(o, found); });
            return;
        }
        int error = type.Get() != 0 ? EServerErrorType.GameObjectNotExist
            : Player.Mines.Count >= VipRight("MineMaxNum") ? EServerErrorType.SERVER_MINE_CREATE_MINENUMISUP : 0;
        if (error == 0)
        {
            MineHoleSimpleInfo mine = NewMine(0, Player.MinesExplored++ % s_MineFruit.Length);
            mine.mineNumber = Player.Mines.Count;
            mine.mineOwner = Account.Uid.ToString();
            mine.mineOwnerNick = Player.Nickname;
            mine.mineOwnerLevel = Player.Level;
            mine.portrait = Player.Portrait;
            Player.Mines.Add(mine);
            found.Add(mine);
            SendMine(mineOperateType_SUB.MINEOPERATETYPE_MINEADD, mine);
        }
        Send(ProtocolGame_METHOD.uMethodID_exploreMineResult, o => { EServerErrorType.Write(o, error); vectorMineHoleSimpleInfo.Write(o, found); });
    }

    // linktoCardArray to a mine: the cards that hold it; it produces from now
    private int OccupyMine(long mineID, IEnumerable<int> slots)
    {
        MineHoleSimpleInfo mine = Player.Mines.FirstOrDefault(m => m.mineID == mineID);
        List<SItemInfo> cards = slots.Select(s => Player.Cards.FirstOrDefault(c => c.slot == s)).Where(c => c != null).ToList();
        if (mine == null || cards.Count == 0) return EServerErrorType.GameObjectNotExist;
        mine.cardinfo.iteminfos.Clear();
        foreach (SItemInfo card in cards) mine.cardinfo.iteminfos.Add(card);
        mine.mineBeginCalcTime = (int)Now;
        mine.latestOwnerBeginTime = (int)Now;
        mine.mineholeProgress.Set(E_MineStatus.eMineOccupiedStatus);
        SendMine(mineOperateType_SUB.MINEOPERATETYPE_MINEUPDATE, mine);
        return 0;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_getMineResources)]
    private void GetMineResources(Packet p)
    {
        long mineID = p.ReadLong();
        if (Player == null) return;
        MineHoleSimpleInfo mine = Player.Mines.FirstOrDefault(m => m.mineID == mineID);
        int fruit = mine == null ? 0 : MineFruit(mine), count = mine == null ? 0 : MineMade(mine);
        if (count > 0)
        {
            Player.Grant(fruit, count);
            mine.mineBeginCalcTime = (int)Math.Min(Now, mine.mineLeftTime);
            SendBag();
        }
        Send(ProtocolGame_METHOD.uMethodID_getMineResourcesResutl, o => { o.WriteLong(mineID); o.WriteInt(fruit); o.WriteInt(count); });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_abortMine)]
    private void AbortMine(Packet p)
    {
        long mineID = p.ReadLong();
        p.ReadBool();
        if (Player == null) return;
        MineHoleSimpleInfo mine = Player.Mines.FirstOrDefault(m => m.mineID == mineID);
        if (mine != null)
        {
            Player.Mines.Remove(mine);
            if (mine.mineType.Get() == 1) s_PublicMines.Add(NewMine(1, mine.mineProduceType.Get()));
            SendMine(mineOperateType_SUB.MINEOPERATETYPE_MINEDEL, mine);
        }
        Send(ProtocolGame_METHOD.uMethodID_abortMineResult, o => { o.WriteLong(mineID); EServerErrorType.Write(o, mine == null ? EServerErrorType.GameObjectNotExist : 0); });
    }

    // the public mine under attack and the character holding it; the fight, once started, outlasts the mine screen
    private MineHoleSimpleInfo m_MineTarget;
    private Account m_MineOwner;
    private bool m_MineFight;

    [Handles(ProtocolGame_METHOD.uMethodID_attackMine)]
    private void AttackMine(Packet p)
    {
        long mineID = p.ReadLong();
        if (Player == null) return;
        lock (World.Lock)
        {
            m_MineOwner = World.Characters().FirstOrDefault(a => a != Account && a.Player.Mines.Any(m => m.mineID == mineID && m.mineType.Get() == 1));
            m_MineTarget = m_MineOwner?.Player.Mines.First(m => m.mineID == mineID) ?? s_PublicMines.FirstOrDefault(m => m.mineID == mineID);
        }
        Send(ProtocolGame_METHOD.uMethodID_CreateMineHolePvPGameResult, o => EServerErrorType.Write(o, m_MineTarget == null ? EServerErrorType.GameObjectNotExist : 0));
    }

    // RequestMineHolePvPOpponent: the mine's holder (as the mine names it) with the cards that hold it
    [Handles(ProtocolGame_METHOD.uMethodID_RequestMineHolePvPOpponent)]
    private void RequestMineHolePvPOpponent(Packet p)
    {
        if (Player == null) return;
        if (m_MineTarget == null) { Send(ProtocolGame_METHOD.uMethodID_RequestMineHolePvPOpponentFailed, o => EServerErrorType.Write(o, EServerErrorType.GameObjectNotExist)); return; }
        SPvPOpponentInfo info = Wire.New<SPvPOpponentInfo>();
        info.account = m_MineTarget.mineOwner;
        info.nickname = m_MineTarget.mineOwnerNick;
        info.level = m_MineTarget.mineOwnerLevel;
        info.portrait = m_MineTarget.portrait;
        foreach (SItemInfo card in m_MineTarget.cardinfo.iteminfos) info.defBag.iteminfos.Add(card);
        vectoPvPOpponentInfos list = new vectoPvPOpponentInfos();
        list.Add(info);
        Send(ProtocolGame_METHOD.uMethodID_RequestMineHolePvPOpponentOK, o => vectoPvPOpponentInfos.Write(o, list));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_StartMineHolePvPGame)]
    private void StartMineHolePvPGame(Packet p)
    {
        string account = p.ReadString();
        if (Player == null) return;
        int error = m_MineTarget == null || m_MineTarget.mineOwner != account || !(m_MineOwner?.Player.Mines ?? s_PublicMines).Contains(m_MineTarget) ? EServerErrorType.GameObjectNotExist : 0;
        m_MineFight = error == 0;
        Send(ProtocolGame_METHOD.uMethodID_StartMineHolePvPGameResult, o => EServerErrorType.Write(o, error));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_QuitMineHolePvPGame)]
    private void QuitMineHolePvPGame(Packet p)
    {
        if (Player == null) return;
        if (!m_MineFight) m_MineTarget = null;
        Send(ProtocolGame_METHOD.uMethodID_QuitMineHolePvPGameResult, o => EServerErrorType.Write(o, 0));
    }

    // ImReady of a mine attack: the attack cards against those holding the mine
    private bool StartMineFight()
    {
        if (m_MineTarget == null) return false;
        SendStartPvP(m_MineOwner?.Player, m_MineTarget.cardinfo.iteminfos);
        return true;
    }

    // FinishBattle of a mine attack: a win hands the mine (its fruit made so far to the loser) to the attacker's cards
    private bool FinishMineFight(int result, string replay)
    {
        if (m_MineTarget == null) return false;
        MineHoleSimpleInfo mine = m_MineTarget;
        Player def = m_MineOwner?.Player;
        Session other = m_MineOwner?.Session;
        bool win = result == 0;
        List<SItemInfo> cards = BattleCards ?? Player.Deck(1);
        SBattlefieldReport report = Wire.New<SBattlefieldReport>();
        lock (World.Lock)
        {
            report.id = s_NextReport++;
            report.isMine = true;
            report.win = win;
            report.fighttime = Now;
            report.attackAccount = Account.Uid.ToString();
            report.attackNickname = Player.Nickname;
            report.attackPortrait = Player.Portrait;
            foreach (SItemInfo card in cards) report.attackCards.Add(card);
            report.defAccount = mine.mineOwner;
            report.defNickname = mine.mineOwnerNick;
            report.defPortrait = mine.portrait;
            foreach (SItemInfo card in mine.cardinfo.iteminfos) report.defCards.Add(card);
            SBattlefieldReplyInfo info = Wire.New<SBattlefieldReplyInfo>();
            info.report = report;
            info.replayFile = replay;
            Player.Reports.Add(info);
            def?.Reports.Add(info);
            if (win && (def?.Mines ?? s_PublicMines).Remove(mine))
            {
                int made = MineMade(mine);
                if (made > 0) def.Grant(MineFruit(mine), made);
                if (def == null) mine.mineLeftTime = (int)Now + MineHours * 3600;
                mine.mineOwner = Account.Uid.ToString();
                mine.mineOwnerNick = Player.Nickname;
                mine.mineOwnerLevel = Player.Level;
                mine.portrait = Player.Portrait;
                mine.cardinfo.iteminfos.Clear();
                foreach (SItemInfo card in cards) mine.cardinfo.iteminfos.Add(card);
                mine.mineBeginCalcTime = mine.latestOwnerBeginTime = (int)Now;
                Player.Mines.Add(mine);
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
        if (win) SendMine(mineOperateType_SUB.MINEOPERATETYPE_MINEUPDATE, mine);
        Send(ProtocolGame_METHOD.uMethodID_UpdateAttackBattlefieldReport, o => SBattlefieldReport.Write(o, report));
        if (other != null && other.Account == m_MineOwner)
        {
            if (win) other.SendMine(mineOperateType_SUB.MINEOPERATETYPE_MINEDEL, mine);
            other.Send(ProtocolGame_METHOD.uMethodID_UpdateDefenceBattlefieldReport, o => SBattlefieldReport.Write(o, report));
        }
        m_MineTarget = null;
        m_MineFight = false;
        BattleCards = null;
        return true;
    }
}

// Mine sharing: the holder of a public mine invites guild members by name; an invitation accepted with a
// card makes the invitee the mine's assistant, with that card beside the holder's.
public partial class Player
{
    public readonly List<MineHoleInviteInfo> MineInvites = new List<MineHoleInviteInfo>();
}

public partial class Session
{
    private static long s_NextInvite = 1;

    // requestMineHoleStatus(mineID): whether the character's mine can still take an assistant
    [Handles(ProtocolGame_METHOD.uMethodID_requestMineHoleStatus)]
    private void RequestMineHoleStatus(Packet p)
    {
        long mineID = p.ReadLong();
        if (Player == null) return;
        MineHoleSimpleInfo mine = Player.Mines.FirstOrDefault(m => m.mineID == mineID);
        int valid = mine != null && mine.cardinfo.iteminfos.Count > 0 && mine.assistantNick == string.Empty && mine.mineLeftTime > Now ? 1 : 0;
        Send(ProtocolGame_METHOD.uMethodID_requestMineHoleStatusResult, o => { o.WriteLong(mineID); o.WriteInt(valid); });
    }

    // an invitation to share the mine, kept by the invitee and pushed to it when online
    public static MineHoleInviteInfo InviteToMine(Account inviter, MineHoleSimpleInfo mine, Account invitee)
    {
        MineHoleInviteInfo info = Wire.New<MineHoleInviteInfo>();
        lock (World.Lock)
        {
            info.ID = s_NextInvite++;
            info.inviteAccount = inviter.Uid.ToString();
            info.inviteNickname = inviter.Player.Nickname;
            info.inviterPortrait = inviter.Player.Portrait;
            info.inviterLevel = inviter.Player.Level;
            info.mineID = mine.mineID;
            info.mineLevel = mine.mineLevel;
            info.mineType = mine.mineType;
            info.mineProduceType = mine.mineProduceType;
            info.minebirthTime = mine.minebirthTime;
            info.leftMineTime = mine.mineLeftTime;
            info.mineProduceSpeed = mine.mineProduceSpeed;
            info.CardInfo = mine.cardinfo;
            info.beInviterAccount = invitee.Uid.ToString();
            info.beInviterNIckname = invitee.Player.Nickname;
            info.beInviterPortrait = invitee.Player.Portrait;
            info.beInviterLevel = invitee.Player.Level;
            invitee.Player.MineInvites.Add(info);
        }
        Session s = invitee.Session;
        if (s != null && s.Account == invitee)
        {
            vectorMineHoleInviteInfo list = new vectorMineHoleInviteInfo();
            list.Add(info);
            s.Send(ProtocolGame_METHOD.uMethodID_RecvNewMineInvite, o => vectorMineHoleInviteInfo.Write(o, list));
        }
        return info;
    }

    // inviteSharingMineHole(mineID, nicknames): the guild members named are invited
    [Handles(ProtocolGame_METHOD.uMethodID_inviteSharingMineHole)]
    private void InviteSharingMineHole(Packet p)
    {
        long mineID = p.ReadLong();
        vectorString names;
        vectorString.Read(p, out names);
        if (Player == null) return;
        MineHoleSimpleInfo mine = Player.Mines.FirstOrDefault(m => m.mineID == mineID);
        Guild guild = GuildOf(Account);
        foreach (string name in names)
        {
            Account invitee = guild == null ? null : guild.Jobs.Keys.FirstOrDefault(a => a.Player.Nickname == name);
            MineHoleInviteInfo info = mine == null || invitee == null ? Wire.New<MineHoleInviteInfo>() : InviteToMine(Account, mine, invitee);
            Send(ProtocolGame_METHOD.uMethodID_inviteSharingMineHoleResult, o => { EServerErrorType.Write(o, info.ID == 0 ? EServerErrorType.GameObjectNotExist : 0); MineHoleInviteInfo.Write(o, info); });
        }
    }

    [Handles(ProtocolGame_METHOD.uMethodID_requestMyInviteInfo)]
    private void RequestMyInviteInfo(Packet p)
    {
        if (Player == null) return;
        vectorMineHoleInviteInfo list = new vectorMineHoleInviteInfo();
        foreach (MineHoleInviteInfo info in Player.MineInvites) list.Add(info);
        Send(ProtocolGame_METHOD.uMethodID_sendMyMineHoleInviteInfoList, o => vectorMineHoleInviteInfo.Write(o, list));
    }

    // the mines the character assists in
    [Handles(ProtocolGame_METHOD.uMethodID_requestMyAssistantMineInfo)]
    private void RequestMyAssistantMineInfo(Packet p)
    {
        if (Player == null) return;
        vectorMineHoleSimpleInfo list = new vectorMineHoleSimpleInfo();
        lock (World.Lock)
            foreach (MineHoleSimpleInfo mine in World.Characters().SelectMany(a => a.Player.Mines).Where(m => m.assistant == Account.Uid.ToString())) list.Add(mine);
        Send(ProtocolGame_METHOD.uMethodID_sendMyAssistantMineInfoList, o => vectorMineHoleSimpleInfo.Write(o, list));
    }

    // acceptInviteForMineHole(ID, inviter, nickname, accept, slots): accepted with a card while the mine has no assistant
    [Handles(ProtocolGame_METHOD.uMethodID_acceptInviteForMineHole)]
    private void AcceptInviteForMineHole(Packet p)
    {
        long id = p.ReadLong();
        string inviter = p.ReadString();
        p.ReadString();
        int accept = p.ReadInt();
        vectorInt slots;
        vectorInt.Read(p, out slots);
        if (Player == null) return;
        MineHoleInviteInfo info = Player.MineInvites.FirstOrDefault(i => i.ID == id);
        Account owner = World.ByUid(inviter);
        MineHoleSimpleInfo mine = owner == null || info == null ? null : owner.Player.Mines.FirstOrDefault(m => m.mineID == info.mineID);
        List<SItemInfo> cards = slots.Cast<int>().Select(s => Player.Cards.FirstOrDefault(c => c.slot == s)).Where(c => c != null).ToList();
        int error = info == null ? EServerErrorType.GameObjectNotExist : 0;
        if (info != null) Player.MineInvites.Remove(info);
        if (accept == 1 && info != null)
        {
            error = mine == null || mine.assistantNick != string.Empty || cards.Count == 0 ? EServerErrorType.GameObjectNotExist : 0;
            if (error == 0)
            {
                mine.assistant = Account.Uid.ToString();
                mine.assistantNick = Player.Nickname;
                mine.assistantLevel = Player.Level;
                mine.assistantCardInfo.iteminfos.Clear();
                foreach (SItemInfo card in cards) mine.assistantCardInfo.iteminfos.Add(card);
                Session s = owner.Session;
                if (s != null && s.Account == owner) s.SendMine(mineOperateType_SUB.MINEOPERATETYPE_MINEUPDATE, mine);
            }
        }
        Send(ProtocolGame_METHOD.uMethodID_acceptInviteForMineHoleResult, o => { o.WriteLong(id); o.WriteString(inviter); EServerErrorType.Write(o, error); });
    }
}
