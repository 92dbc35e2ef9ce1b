// Stand-in for the game's servers: Lost Island (maplist stages of base map 70000, in NextMapId order). The character
// attacks the stage it has reached with the attack deck it set; the stage's enemies are its waves' monsters
// (battles.Basic) as cards of the monsters' levels, each summoned once. A win moves it on to the next stage and pays
// the stage's coin drop in honor, the island's money (Props 100003). Each hero fights IslandBattles island battles
// (card attribute 15 tells the client how many are left, and how often the battle summons it); a reset (as many a day
// as VIP.NewVip LsReset allows, priced by conversionnum.change of type ResetIsland) brings it back to the first stage.
using System.Collections.Generic;
using System.Linq;

public partial class Player
{
    public int IslandLevel, Honor;
    public List<SItemInfo> IslandCards;
    public readonly Dictionary<int, int> IslandBattlesUsed = new Dictionary<int, int>();   // by card slot
}

public partial class Session
{
    public const int IslandBase = 70000, Honor = 100003, IslandBattles = 3, IslandBattlesAttr = 15;

    private bool m_Island;   // the next ImReady starts the island stage

    private static int FirstIsland()
    {
        Table maps = Tables.Get("maplist.basic");
        return maps.Rows.Where(r => maps.Int(r, "BaseMapID") == IslandBase).Min(r => maps.Int(r, "Id"));
    }

    private int IslandBattlesLeft(SItemInfo card)
    {
        int used;
        Player.IslandBattlesUsed.TryGetValue(card.slot, out used);
        return IslandBattles - used;
    }

    // the stage reached, the honor, and each hero's island battles left
    public void SendIsland()
    {
        if (Player.IslandLevel == 0) Player.IslandLevel = FirstIsland();
        foreach (SItemInfo card in Player.Cards)
        {
            SItemAttributeInfo attr = card.property.Cast<SItemAttributeInfo>().FirstOrDefault(a => a.attrID == IslandBattlesAttr);
            if (attr == null) card.property.Add(attr = new SItemAttributeInfo { attrID = IslandBattlesAttr });
            attr.attrVal = (uint)IslandBattlesLeft(card);
        }
        SendBag();
        Player pl = Player;
        Send(ProtocolGame_METHOD.uMethodID_UpdateLostIslandLevel, o => { o.WriteInt(pl.IslandLevel); o.WriteInt(0); SIslandMemberInfo.Write(o, Wire.New<SIslandMemberInfo>()); });
        Send(ProtocolGame_METHOD.uMethodID_updateHonor, o => o.WriteInt(pl.Honor));
    }

    // the stage's monsters as cards, or null when the island is cleared
    private vectorItemInfos IslandEnemies()
    {
        Table maps = Tables.Get("maplist.basic"), waves = Tables.Get("battles.Basic"), monsters = Tables.Get("monster.Basic");
        string[] stage = maps.Find(Player.IslandLevel);
        if (stage == null || maps.Int(stage, "BaseMapID") != IslandBase) return null;
        vectorItemInfos enemies = new vectorItemInfos();
        foreach (string[] wave in waves.Rows.Where(r => waves.Int(r, "MatchId") == Player.IslandLevel))
        {
            for (int i = 1; i <= 6; ++i)
            {
                string[] m = monsters.Find(waves.Int(wave, "Monster" + i));
                if (m == null) continue;
                SItemInfo card = Wire.New<SItemInfo>();
                card.ID = monsters.Int(m, "CardID");
                card.level = monsters.Int(m, "Level");
                card.property.Add(new SItemAttributeInfo { attrID = IslandBattlesAttr, attrVal = 1 });   // once, as in a wave
                enemies.Add(card);
            }
        }
        return enemies;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_CreateIslandGame)]
    private void CreateIslandGame(Packet p)
    {
        if (Player == null) return;
        vectorItemInfos enemies = IslandEnemies();
        int error = enemies == null ? EServerErrorType.GameObjectNotExist : 0;
        Send(ProtocolGame_METHOD.uMethodID_CreateIslandGameResult, o => { vectorItemInfos.Write(o, enemies ?? new vectorItemInfos()); EServerErrorType.Write(o, error); });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_QuitIslandGame)]
    private void QuitIslandGame(Packet p)
    {
        if (Player == null) return;
        Send(ProtocolGame_METHOD.uMethodID_QuitIslandGameResult, o => EServerErrorType.Write(o, 0));
    }

    // SetIslandAttackCard(cards, friend card): the island's attack deck
    [Handles(ProtocolGame_METHOD.uMethodID_SetIslandAttackCard)]
    private void SetIslandAttackCard(Packet p)
    {
        vectorPvPAttackCard cards;
        vectorPvPAttackCard.Read(p, out cards);
        if (Player == null) return;
        Player.IslandCards = cards.Cast<SPvPAttackCard>().Select(c => Player.Cards.FirstOrDefault(x => x.slot == (int)c.slot)).Where(c => c != null).ToList();
        if (Player.IslandCards.Count == 0 || Player.IslandCards.Any(c => IslandBattlesLeft(c) <= 0))
        {
            Send(ProtocolGame_METHOD.uMethodID_SetIslandAttackCardFailed, o => EServerErrorType.Write(o, EServerErrorType.GameObjectNotExist));
            return;
        }
        Send(ProtocolGame_METHOD.uMethodID_SetIslandAttackCardOK, o => vectorPvPAttackCard.Write(o, cards));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_StartIslandGame)]
    private void StartIslandGame(Packet p)
    {
        if (Player == null) return;
        int error = IslandEnemies() == null || Player.IslandCards == null || Player.IslandCards.Count == 0 ? EServerErrorType.GameObjectNotExist : 0;
        m_Island = error == 0;
        Send(ProtocolGame_METHOD.uMethodID_StartIslandGameResult, o => EServerErrorType.Write(o, error));
    }

    // ImReady for the island: the attack deck against the stage's enemies
    private bool StartIsland()
    {
        if (!m_Island) return false;
        vectorAgentInfos self = new vectorAgentInfos(), enemy = new vectorAgentInfos();
        foreach (SItemInfo card in Player.IslandCards) self.Add(Player.Agent(card));
        foreach (SItemInfo card in IslandEnemies()) enemy.Add(Player.Agent(card));
        Send(ProtocolBattle_METHOD.uMethodID_StartLostIsland, o =>
        {
            vectorAgentInfos.Write(o, self);
            vectorAgentInfos.Write(o, enemy);
            SAllBattleData.Write(o, Wire.New<SAllBattleData>());
        });
        return true;
    }

    // FinishBattle of the island: a win moves on a stage and pays its coin drop in honor
    private bool FinishIsland(int result)
    {
        if (!m_Island) return false;
        m_Island = false;
        foreach (SItemInfo card in Player.IslandCards) Player.IslandBattlesUsed[card.slot] = IslandBattles - IslandBattlesLeft(card) + 1;
        vectorRewardItems drops = new vectorRewardItems();
        if (result == 0)
        {
            Table maps = Tables.Get("maplist.basic");
            string[] stage = maps.Find(Player.IslandLevel);
            int honor = maps.Int(stage, "DropRewardCoin");
            if (honor > 0) drops.Add(new SRewardItem { itemID = Honor, count = honor });
            Player.Honor += honor;
            int next = maps.Int(stage, "NextMapId");
            Player.IslandLevel = next != 0 ? next : Player.IslandLevel + 1;
        }
        Send(ProtocolBattle_METHOD.uMethodID_GameFinish, o =>
        {
            o.WriteByte((byte)result);
            o.WriteInt8(1);
            o.WriteInt(0);
            o.WriteInt(0);
            vectorRewardItems.Write(o, drops);
        });
        SendIsland();
        return true;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_ResetLostIsland)]
    private void ResetLostIsland(Packet p)
    {
        if (Player == null) return;
        int error = BuyOnce(EKeyType.eKeyType_IslandResetNum, EGoldCostType.eGoldCostType_ResetIsland, "LsReset");
        if (error == 0)
        {
            Player.IslandLevel = FirstIsland();
            Player.IslandBattlesUsed.Clear();
            SendIsland();
        }
        Send(ProtocolGame_METHOD.uMethodID_ResetLostIslandResult, o => EServerErrorType.Write(o, error));
    }
}
