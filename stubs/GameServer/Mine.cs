// Stand-in for the game's servers: the character's own mines (job 27). Exploring finds a private mine (the blood
// garden; as many as VIP.NewVip MineMaxNum) of the first level, whose fruit kind (CardTool.GetDevilID: level and produce type) follows the count of
// mines explored; a deck placed on it (linktoCardArray with the mine's id) starts it producing that devil fruit, by
// the hour for the mine's time (no table ships: the stand-in gives 10 an hour for 8 hours). Collecting pays what it
// has made so far; abandoning removes it.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Player
{
    public readonly List<MineHoleSimpleInfo> Mines = new List<MineHoleSimpleInfo>();
    public int MinesExplored;
}

public partial class Session
{
    public const int MineHours = 8, MinePerHour = 10;
    private static long s_NextMine = 1;
    private static readonly int[][] s_MineFruit = { new[] { 20001, 20006, 20011 }, new[] { 20002, 20007, 20012 },
        new[] { 20003, 20008, 20013 }, new[] { 20004, 20009, 20014 }, new[] { 20005, 20010, 20015 } };

    private static int MineFruit(MineHoleSimpleInfo mine) { return s_MineFruit[mine.mineProduceType.Get()][mine.mineLevel.Get()]; }

    // what the mine has made since it was last collected (while it has a deck and time left)
    private static int MineMade(MineHoleSimpleInfo mine)
    {
        if (mine.cardinfo.iteminfos.Count == 0) return 0;
        long end = Math.Min(Now, mine.mineLeftTime);
        return (int)Math.Max(0, (end - mine.mineBeginCalcTime) * mine.mineProduceSpeed / 3600);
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
        int error = type.Get() != 0 ? EServerErrorType.GameObjectNotExist
            : Player.Mines.Count >= VipRight("MineMaxNum") ? EServerErrorType.SERVER_MINE_CREATE_MINENUMISUP : 0;
        if (error == 0)
        {
            MineHoleSimpleInfo mine = Wire.New<MineHoleSimpleInfo>();
            lock (World.Lock) mine.mineID = s_NextMine++;
            mine.mineNumber = Player.Mines.Count;
            mine.mineType.Set(0);
            mine.mineLevel.Set(0);
            mine.mineProduceType.Set(Player.MinesExplored++ % s_MineFruit.Length);
            mine.mineOwner = Account.Uid.ToString();
            mine.mineOwnerNick = Player.Nickname;
            mine.mineOwnerLevel = Player.Level;
            mine.portrait = Player.Portrait;
            mine.minebirthTime = (int)Now;
            mine.mineLeftTime = (int)Now + MineHours * 3600;
            mine.mineProduceSpeed = MinePerHour;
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
            SendMine(mineOperateType_SUB.MINEOPERATETYPE_MINEDEL, mine);
        }
        Send(ProtocolGame_METHOD.uMethodID_abortMineResult, o => { o.WriteLong(mineID); EServerErrorType.Write(o, mine == null ? EServerErrorType.GameObjectNotExist : 0); });
    }
}
