// Stand-in for the game's servers: the PvE campaign (maplist.basic): a stage opens when the stage before it
// (the one whose NextMapId it is) is cleared, costs its Hope in energy and, where AttackNum is set, one of its
// attempts of the day (a dungeon's attempts are its base map's, by mapswitch AttackTime, as the client counts them);
// a win gives three stars and the Hope as exp, and a stage first won is the client's new progress of its kind.
// Sweeping a three-star stage costs a sweep ticket, or without one the ticket's price (Props.General) in gold, and
// pays the stage's coin drop and exp.
using System.Linq;

public partial class Session
{
    public const int SweepTicket = 9999;
    public const int ErrNoEnergy = 2, ErrNoAttempts = 3, ErrNotCleared = 7;

    private int StageError(int map)
    {
        Table maps = Tables.Get("maplist.basic");
        string[] row = maps.Find(map);
        if (row == null || maps.Int(row, "BaseMapID") == 0) return ErrNotCleared;
        string[] before = maps.Rows.FirstOrDefault(r => maps.Int(r, "NextMapId") == map);
        if (before != null && !Player.Cleared.Contains(maps.Int(before, "Id"))) return ErrNotCleared;
        if (!DungeonOpen(map)) return ErrNotCleared;
        int attempts;
        int used;
        Player.PveCounts.TryGetValue(AttemptMap(map, out attempts), out used);
        if (attempts > 0 && used >= attempts) return ErrNoAttempts;
        return 0;
    }

    // the map whose attempts a stage uses and how many a day has (MapBaseDetailInfoItem.InitInfoAttackNum): a timed
    // dungeon's by its mapswitch AttackTime, another dungeon's by its base map's AttackNum, else the stage's own
    private static int AttemptMap(int map, out int attempts)
    {
        Table maps = Tables.Get("maplist.basic"), timed = Tables.Get("mapswitch.Sheet1");
        string[] row = maps.Find(map);
        int baseMap = maps.Int(row, "BaseMapID");
        string[] dungeon = timed.Find(baseMap);
        attempts = dungeon != null ? timed.Int(dungeon, "AttackTime") : 0;
        if (attempts != 0) return baseMap;
        if (maps.Int(row, "MapTypeSub") != EMapType.eMapType_Event)
        {
            attempts = maps.Int(row, "AttackNum");
            return map;
        }
        attempts = maps.Int(maps.Find(baseMap), "AttackNum");
        return baseMap;
    }

    private void UseAttempt(int map)
    {
        int attempts;
        int used;
        int counted = AttemptMap(map, out attempts);
        Player.PveCounts.TryGetValue(counted, out used);
        Player.PveCounts[counted] = used + 1;
        GetPveMapCountInfo(null);
    }

    // a stage first won: the last stage cleared of its kind (UpdateUserMission), a dungeon's as UpdateMapLevelInfo
    private void SendMission(int map)
    {
        Table maps = Tables.Get("maplist.basic");
        int type = maps.Int(maps.Find(map), "MapTypeSub");
        if (type == EMapType.eMapType_Event) SendDungeonLevels();
        if (type != EMapType.eMapType_simplePvE && type != EMapType.eMapType_hardPvE && type != EMapType.eMapType_nightmare) return;
        int mission = Player.Highest(type);
        Send(ProtocolGame_METHOD.uMethodID_UpdateUserMission, o => { o.WriteInt(mission); EMapType.Write(o, new EMapType(type)); });
    }

    // CreateMissionGame(mapID, friend card, attack cards): the battle of that stage with those cards
    [Handles(ProtocolGame_METHOD.uMethodID_CreateMissionGame)]
    private void CreateMissionGame(Packet p)
    {
        int map = p.ReadInt();
        SMemberCard member;
        SMemberCard.Read(p, out member);
        vectorPvPAttackCard cards;
        vectorPvPAttackCard.Read(p, out cards);
        if (Player == null) return;
        RefillEnergy();
        Table maps = Tables.Get("maplist.basic");
        int error = StageError(map);
        int hope = error == 0 ? maps.Int(maps.Find(map), "Hope") : 0;
        if (error == 0 && Player.Energy < hope) error = ErrNoEnergy;
        if (error != 0)
        {
            Send(ProtocolGame_METHOD.uMethodID_CreateMissionGameFailed, o => EServerErrorType.Write(o, error));
            return;
        }
        Player.Energy -= hope;
        SendEnergy();
        UseAttempt(map);
        BattleMap = map;
        BattleCards = cards.Cast<SPvPAttackCard>().Select(c => Player.Cards.FirstOrDefault(x => x.slot == (int)c.slot)).Where(c => c != null).ToList();
        Send(ProtocolGame_METHOD.uMethodID_CreateMissionGameOK, o => o.WriteInt(map));
    }

    // a stage won: three stars kept, the Hope it cost as exp
    private int StageWon(int map)
    {
        int stars;
        Player.MapStars.TryGetValue(map, out stars);
        if (stars < 3)
        {
            Player.MapStars[map] = 3;
            Send(ProtocolGame_METHOD.uMethodID_UpdateMapStar, o => { o.WriteInt(map); o.WriteInt(3); });
        }
        Table maps = Tables.Get("maplist.basic");
        return maps.Int(maps.Find(map), "Hope");   // a win's exp: the hope the map costs (GainExp adds it)
    }

    // SweepMapReq(mapID): a three-star stage cleared at once for a sweep ticket, paying its coin drop
    [Handles(ProtocolGame_METHOD.uMethodID_SweepMapReq)]
    private void SweepMapReq(Packet p)
    {
        int map = p.ReadInt();
        if (Player == null) return;
        int stars;
        Player.MapStars.TryGetValue(map, out stars);
        int error = stars < 3 ? ErrNotCleared : StageError(map);
        SItemInfo ticket = Player.Items.FirstOrDefault(x => x.ID == SweepTicket);
        Table props = Tables.Get("Props.General");
        int price = ticket == null ? props.Int(props.Find(SweepTicket), "Price") : 0;
        if (error == 0 && Player.Gold < price) error = EServerErrorType.EST_NOT_ENOUGH_GOLD;
        vectorRewardItems drops = new vectorRewardItems();
        if (error == 0)
        {
            Player.Gold -= (uint)price;
            if (ticket != null && --ticket.count == 0) Player.Items.Remove(ticket);
            UseAttempt(map);
            Table maps = Tables.Get("maplist.basic");
            int coin = maps.Int(maps.Find(map), "DropRewardCoin");
            if (coin > 0) drops.Add(new SRewardItem { itemID = 99999, count = coin });
            foreach (SRewardItem item in drops) Player.Grant(item.itemID, item.count);
            GainExp(maps.Int(maps.Find(map), "Hope"));
            SendMoney();
            SendBag();
        }
        Send(ProtocolGame_METHOD.uMethodID_SweepMapResult, o =>
        {
            o.WriteInt(map);
            EServerErrorType.Write(o, error);
            vectorRewardItems.Write(o, drops);
            vectorRewardItems.Write(o, new vectorRewardItems());
        });
    }
}
