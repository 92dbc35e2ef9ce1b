// Stand-in for the game's servers: a card's equipment. Each card wears the five pieces Equipmentcard.Sheet1
// gives its series, on parts 5-9. Levelling costs coin (Equipmentevolve LevelupMoney times the level's
// Equipmentevolve.levelup Money) and stops at the player's level; evolving and stars take the materials and coin
// of Equipmentevolve.Sheet1 from the bags.
using System.Collections.Generic;
using System.Linq;

public partial class Player
{
    // the card's series pieces, level 1 and no star
    public void Equip(SItemInfo card)
    {
        Table sets = Tables.Get("Equipmentcard.Sheet1");
        string[] row = sets.Find(card.ID / 1000);
        if (row == null) return;
        for (int part = 5; part <= 9; ++part)
        {
            int id = sets.Int(row, "Equip" + part);
            if (id > 0) card.equipmentMap[part] = new SCardEquipInfo { equipID = id, equipLevel = 1 };
        }
    }

    // how many of an item the bank and the equipment bag hold
    public int Count(int id)
    {
        return Items.Concat(Equipment).Where(x => x.ID == id).Sum(x => x.count);
    }

    // takes count of an item from the bag that holds it, all or nothing
    public bool Take(int id, int count)
    {
        vectorItemInfos bag = Equipment.Any(x => x.ID == id) ? Equipment : Items;
        SItemInfo item = bag.FirstOrDefault(x => x.ID == id);
        if (count <= 0) return true;
        if (item == null || item.count < count) return false;
        item.count -= count;
        if (item.count == 0) bag.Remove(item);
        return true;
    }
}

public partial class Session
{
    private const int ErrEquipLevelLimit = EServerErrorType.EST_LEVEL_LIMIT;

    public void SendExp()
    {
        Player pl = Player;
        Send(ProtocolGame_METHOD.uMethodID_UpdateExp, o => { o.WriteUint((uint)pl.Level); o.WriteUint((uint)pl.Exp); o.WriteUint((uint)pl.NextExp); });
    }

    private SCardEquipInfo FindEquip(uint cardSlot, int part)
    {
        SItemInfo card = Player == null ? null : Player.Cards.FirstOrDefault(c => c.slot == cardSlot);
        SCardEquipInfo equip;
        return card != null && card.equipmentMap.TryGetValue(part, out equip) ? equip : null;
    }

    // the coin one more level costs from the equipment's level
    private static int LevelCost(SCardEquipInfo equip)
    {
        Table evolve = Tables.Get("Equipmentevolve.Sheet1"), costs = Tables.Get("Equipmentevolve.levelup");
        string[] cost = costs.Find(equip.equipLevel);
        return cost == null ? -1 : evolve.Int(evolve.Find(equip.equipID), "LevelupMoney") * costs.Int(cost, "Money");
    }

    // raises up to num levels; the error stops it when none could be taken
    private int LevelUp(SCardEquipInfo equip, int num)
    {
        int done = 0, result = EServerErrorType.EST_NO_ERROR;
        for (; done < num; ++done)
        {
            int cost = LevelCost(equip);
            if (cost < 0 || equip.equipLevel + 1 > Player.Level) { result = ErrEquipLevelLimit; break; }
            if (cost > Player.Coin) { result = EServerErrorType.EST_NOT_ENOUGH_COIN; break; }
            Player.Coin -= (uint)cost;
            equip.equipLevel++;
        }
        return done > 0 ? EServerErrorType.EST_NO_ERROR : result;
    }

    private void EquipResult(int id, int result, byte bagID, uint slot, int part)
    {
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            SendBag();
            SendMoney();
        }
        Send(id, o => { EServerErrorType.Write(o, result); o.WriteByte(bagID); o.WriteUint(slot); o.WriteInt(part); });
    }

    // LevelupEquip(bagID, cardSlot, materialSlot, part, num)
    [Handles(ProtocolGame_METHOD.uMethodID_LevelupEquip)]
    private void LevelupEquip(Packet p)
    {
        byte bagID = p.ReadByte();
        uint slot = p.ReadUint();
        p.ReadInt();
        int part = p.ReadInt();
        int num = p.ReadInt();
        SCardEquipInfo equip = FindEquip(slot, part);
        int result = equip == null ? EServerErrorType.GameObjectNotExist : LevelUp(equip, num);
        EquipResult(ProtocolGame_METHOD.uMethodID_LevelupEquipResult, result, bagID, slot, part);
    }

    // AutoLevelUpEquip(bagID, cardSlot, part): as many levels as the coin and the player's level allow
    [Handles(ProtocolGame_METHOD.uMethodID_AutoLevelUpEquip)]
    private void AutoLevelUpEquip(Packet p)
    {
        byte bagID = p.ReadByte();
        uint slot = p.ReadUint();
        int part = p.ReadInt();
        SCardEquipInfo equip = FindEquip(slot, part);
        int result = equip == null ? EServerErrorType.GameObjectNotExist : LevelUp(equip, int.MaxValue);
        EquipResult(ProtocolGame_METHOD.uMethodID_AutoLevelUpEquipResult, result, bagID, slot, part);
    }

    // LevelupAllEquipReq(bagID, cardSlot): each piece of the card a level at a time, while any can go up
    [Handles(ProtocolGame_METHOD.uMethodID_LevelupAllEquipReq)]
    private void LevelupAllEquipReq(Packet p)
    {
        byte bagID = p.ReadByte();
        uint slot = p.ReadUint();
        SItemInfo card = Player == null ? null : Player.Cards.FirstOrDefault(c => c.slot == slot);
        int result = EServerErrorType.GameObjectNotExist, first = -1;
        if (card != null)
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (SCardEquipInfo equip in card.equipmentMap.OrderBy(kv => kv.Key).Select(kv => kv.Value))
                {
                    int r = LevelUp(equip, 1);
                    if (r == EServerErrorType.EST_NO_ERROR) any = true;
                    if (first < 0 || r == EServerErrorType.EST_NO_ERROR) first = r;
                }
            }
            result = first;
        }
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            SendBag();
            SendMoney();
        }
        Send(ProtocolGame_METHOD.uMethodID_LevelupAllEquipResult, o => { EServerErrorType.Write(o, result); o.WriteByte(bagID); o.WriteUint(slot); });
    }

    // EvolveEquip(bagID, cardSlot, materialSlots, part): at the limit level, the row's materials and coin make the next piece
    [Handles(ProtocolGame_METHOD.uMethodID_EvolveEquip)]
    private void EvolveEquip(Packet p)
    {
        byte bagID = p.ReadByte();
        uint slot = p.ReadUint();
        vectorInt materials;
        vectorInt.Read(p, out materials);
        int part = p.ReadInt();
        SCardEquipInfo equip = FindEquip(slot, part);
        Table evolve = Tables.Get("Equipmentevolve.Sheet1");
        string[] row = equip == null ? null : evolve.Find(equip.equipID);
        int result = EServerErrorType.EST_NO_ERROR;
        List<KeyValuePair<int, int>> need = row == null ? null : Table.Pairs(evolve.Get(row, "EvolveMaterial"));
        if (row == null || evolve.Int(row, "Nextevolve") == 0 || equip.equipLevel < evolve.Int(row, "EvolveLimitLevel"))
            result = EServerErrorType.GameObjectNotExist;
        else if (need.Any(kv => Player.Count(kv.Key) < kv.Value))
            result = EServerErrorType.GameObjectNotExist;
        else if (evolve.Int(row, "EvolveMoney") > Player.Coin)
            result = EServerErrorType.EST_NOT_ENOUGH_COIN;
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            foreach (KeyValuePair<int, int> kv in need) Player.Take(kv.Key, kv.Value);
            Player.Coin -= (uint)evolve.Int(row, "EvolveMoney");
            equip.equipID = evolve.Int(row, "Nextevolve");
        }
        EquipResult(ProtocolGame_METHOD.uMethodID_EvolveEquipResult, result, bagID, slot, part);
    }

    // UpgradeEquipStarReq(cardSlot, part, materials): the next star's StarMaterial entry from the bank
    [Handles(ProtocolGame_METHOD.uMethodID_UpgradeEquipStarReq)]
    private void UpgradeEquipStarReq(Packet p)
    {
        int slot = p.ReadInt();
        int part = p.ReadInt();
        VectorItemSlotCount materials;
        VectorItemSlotCount.Read(p, out materials);
        SCardEquipInfo equip = FindEquip((uint)slot, part);
        Table evolve = Tables.Get("Equipmentevolve.Sheet1");
        string[] row = equip == null ? null : evolve.Find(equip.equipID);
        string[] stars = row == null ? new string[0] : evolve.Get(row, "StarMaterial").Split('|');
        int result = EServerErrorType.EST_NO_ERROR;
        List<KeyValuePair<int, int>> need = null;
        if (row == null || equip.equipStar >= stars.Length) result = EServerErrorType.GameObjectNotExist;
        else
        {
            need = Table.Pairs(stars[equip.equipStar].Replace(',', '|'));
            if (need.Any(kv => Player.Count(kv.Key) < kv.Value)) result = EServerErrorType.EST_NOT_ENOUGH_SHARD;
        }
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            foreach (KeyValuePair<int, int> kv in need) Player.Take(kv.Key, kv.Value);
            equip.equipStar++;
            SendBag();
        }
        Send(ProtocolGame_METHOD.uMethodID_UpgradeEquipStarResult, o => EServerErrorType.Write(o, result));
    }
}
