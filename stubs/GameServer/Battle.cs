// Stand-in for the game's battle server: starts a PvE battle when the client is ready (the tutorial map for a
// character that has not played it) and settles the result the client reports.
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    public const int TutorialMap = 10000;

    // the PvE map the next ImReady starts (set by the request that opens a battle) and the drops it promised
    public int BattleMap;
    private vectorRewardItems m_Drops;
    // the cards the request that opened the battle chose (else the first deck)
    public List<SItemInfo> BattleCards;

    [Handles(ProtocolBattle_METHOD.uMethodID_ImReady)]
    private void ImReady(Packet p)
    {
        if (Player == null || StartBoss() || StartIsland() || StartArenaFight() || StartMineFight()) return;
        if (BattleMap == 0 && Player.Tutorial == 0) BattleMap = TutorialMap;
        if (BattleMap == 0) return;
        int map = BattleMap;
        Table maps = Tables.Get("maplist.basic");
        string[] row = maps.Find(map);
        m_Drops = new vectorRewardItems();
        if (maps.Int(row, "DropRewardCoin") > 0) m_Drops.Add(new SRewardItem { itemID = 99999, count = maps.Int(row, "DropRewardCoin") });
        if (!Player.Cleared.Contains(map))
        {
            foreach (KeyValuePair<int, int> kv in Table.Pairs(maps.Get(row, "FirstReward"))) m_Drops.Add(new SRewardItem { itemID = kv.Key, count = kv.Value });
        }
        vectorAgentInfos self = new vectorAgentInfos();
        foreach (SItemInfo card in BattleCards ?? Player.Deck(1)) self.Add(Player.Agent(card));
        SAgentInfo friend = Wire.New<SAgentInfo>();   // no friend's card: card id 0
        SAllBattleData data = BattleData(map);
        vectorRewardItems drops = m_Drops;
        Send(ProtocolBattle_METHOD.uMethodID_StartPvE, o =>
        {
            vectorAgentInfos.Write(o, self);
            SAgentInfo.Write(o, friend);
            o.WriteInt(map);
            vectorRewardItems.Write(o, drops);
            SAllBattleData.Write(o, data);
        });
        if (map == TutorialMap && Player.Tutorial == 0) Player.Tutorial = 1;   // the tutorial battle has been played
    }

    // FinishBattle(result, flag, replay, clientTime, fastEnd): result is the winning team, 0 the player's;
    // a win pays the drops promised at the start
    [Handles(ProtocolBattle_METHOD.uMethodID_FinishBattle)]
    private void FinishBattle(Packet p)
    {
        int result = p.ReadInt();
        p.ReadInt();
        string replay = p.ReadString();
        if (Player == null || FinishBoss(result) || FinishIsland(result) || FinishArenaFight(result, replay) || FinishMineFight(result, replay) || BattleMap == 0) return;
        bool win = result == 0;
        vectorRewardItems drops = win ? m_Drops : new vectorRewardItems();
        foreach (SRewardItem item in drops) Player.Grant(item.itemID, item.count);
        int exp = 0, stars = 0;
        if (win && BattleMap != TutorialMap)
        {
            exp = StageWon(BattleMap);
            stars = 3;
        }
        if (win && Player.Cleared.Add(BattleMap)) SendMission(BattleMap);
        Table maps = Tables.Get("maplist.basic");
        if (win && maps.Int(maps.Find(BattleMap), "MapTypeSub") == EMapType.eMapType_simplePvE) TrackMission(TrackCampaign);
        if (win && maps.Int(maps.Find(BattleMap), "MapTypeSub") == EMapType.eMapType_Event) TrackMission(TrackDungeon);
        BattleMap = 0;
        BattleCards = null;
        Send(ProtocolBattle_METHOD.uMethodID_GameFinish, o =>
        {
            o.WriteByte((byte)result);
            o.WriteInt8(1);
            o.WriteInt(exp);
            o.WriteInt(stars);
            vectorRewardItems.Write(o, drops);
        });
        if (drops.Count > 0)
        {
            SendMoney();
            SendBag();
        }
        GainExp(exp);
    }

    // LeaveGame: the battle is given up, its energy spent and nothing paid
    [Handles(ProtocolGame_METHOD.uMethodID_LeaveGame)]
    private void LeaveGame(Packet p)
    {
        if (Player == null) return;
        int error = BattleMap == 0 && m_BossAttack == 0 && !m_Island && m_PvpTarget == null && m_MineTarget == null ? EServerErrorType.GameObjectNotExist : 0;
        BattleMap = m_BossAttack = 0;
        m_Island = false;
        m_PvpTarget = null;
        m_MineTarget = null;
        m_MineFight = false;
        BattleCards = null;
        Send(ProtocolGame_METHOD.uMethodID_LeaveGameResult, o => EServerErrorType.Write(o, error));
    }

    // the map's waves (battles.Basic) and their monsters (monster.Basic), as the client's tables hold them
    private static SAllBattleData BattleData(int map)
    {
        SAllBattleData data = Wire.New<SAllBattleData>();
        Table waves = Tables.Get("battles.Basic"), monsters = Tables.Get("monster.Basic");
        foreach (string[] row in waves.Rows.Where(r => waves.Int(r, "MatchId") == map).OrderBy(r => waves.Int(r, "Id")))
        {
            SBattlesData wave = Wire.New<SBattlesData>();
            wave.ID = waves.Int(row, "Id");
            wave.CombatID = map;
            for (int i = 1; i <= 6; ++i) wave.MonsterIDVec.Add(waves.Int(row, "Monster" + i));
            wave.nextWave = waves.Int(row, "NextWave");
            wave.type = waves.Int(row, "WaveType");
            wave.bossID = waves.Int(row, "BossId");
            wave.position = waves.Int(row, "BornPos");
            wave.refreshTime = waves.Int(row, "BornTime");
            wave.refreshNum = waves.Int(row, "BornNum");
            data.battleDataMap[wave.ID] = wave;
            foreach (int id in wave.MonsterIDVec)
            {
                string[] m = monsters.Find(id);
                if (m == null || data.monsterDataMap.ContainsKey(id)) continue;
                SMonsterPrototype monster = Wire.New<SMonsterPrototype>();
                monster.ID = id;
                monster.cardID = monsters.Int(m, "CardID");
                monster.name = monsters.Get(m, "CardName");
                monster.Level = monsters.Int(m, "Level");
                monster.proportion = monsters.Float(m, "Size");
                monster.hp = monsters.Int(m, "HP");
                monster.atk = monsters.Int(m, "ATK");
                monster.def = monsters.Int(m, "DEF");
                monster.MATK = monsters.Int(m, "MATK");
                monster.MDEF = monsters.Int(m, "MDEF");
                monster.Fruy = monsters.Int(m, "Fury");
                for (int i = 1; i <= 4; ++i) monster.skillIDVec.Add(monsters.Int(m, "Skill" + i));
                data.monsterDataMap[id] = monster;
            }
        }
        return data;
    }
}
