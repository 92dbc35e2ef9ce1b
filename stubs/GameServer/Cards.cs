// Stand-in for the game's servers: the cards: compose a card of its shards, level it up with exp items,
// evolve it and raise its star, level its skills with skill points, feed it devil fruits. Each answer is computed
// from the account's cards and items and the shipped tables; the changed items go out before the answer.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    public const byte BagCard = 2, BagBank = 3;
    public const int SkillPointMax = 10;               // the skill points a player holds at most; one comes back each SkillRevertTime
    private const int ErrCardLevel = 123;              // the client then tells the card's level is too low to evolve
    private const int ErrNoSkillPoint = 40, ErrMaxLevel = 41;   // shown as "Error (n)"
    private const byte AttrExp = 6, AttrStar = 16;     // CardInfo: SItemInfo.property ids; 1-5 the devil-fruit boosts (HP ATK DEF MATK MDEF)
    private const int CardMaxLevel = 60;               // GameEnum.CardMaxLevel

    private SItemInfo Card(uint slot)
    {
        return Player.Cards.FirstOrDefault(c => c.slot == slot);
    }

    private static int Attr(SItemInfo item, byte id)
    {
        SItemAttributeInfo a = item.property.FirstOrDefault(x => x.attrID == id);
        return a == null ? 0 : (int)a.attrVal;
    }

    private static void SetAttr(SItemInfo item, byte id, int value)
    {
        SItemAttributeInfo a = item.property.FirstOrDefault(x => x.attrID == id);
        if (a == null) item.property.Add(a = new SItemAttributeInfo { attrID = id });
        a.attrVal = (uint)value;
    }

    // how many of an item the player holds (shards in the card bag, the rest in the bank)
    private int Count(int id)
    {
        return Player.Cards.Where(x => x.ID == id).Concat(Player.Items.Where(x => x.ID == id)).Sum(x => x.count);
    }

    public void SendItem(byte bag, SItemInfo item)
    {
        Send(ProtocolGame_METHOD.uMethodID_NotifyItemUpdate, o => { o.WriteByte(bag); SItemInfo.Write(o, item); });
    }

    // takes n of a stack; an empty stack leaves its bag
    private void Take(byte bag, SItemInfo item, int n)
    {
        item.count -= n;
        if (item.count > 0)
        {
            SendItem(bag, item);
            return;
        }
        (bag == BagCard ? Player.Cards : Player.Items).Remove(item);
        Send(ProtocolGame_METHOD.uMethodID_NotifyItemDestroy, o => { o.WriteByte(bag); o.WriteUint((uint)item.slot); });
    }

    // takes n of an item by its id, wherever it is held
    private void Take(int id, int n)
    {
        SItemInfo item = Player.Cards.FirstOrDefault(x => x.ID == id);
        if (item != null) Take(BagCard, item, n);
        else Take(BagBank, Player.Items.First(x => x.ID == id), n);
    }

    private bool Pay(uint coin)
    {
        if (Player.Coin < coin) return false;
        Player.Coin -= coin;
        SendMoney();
        return true;
    }

    // the skill points now: one back each SkillRevertTime since the last spent, up to the most
    private int SkillPoints
    {
        get
        {
            int revert = Math.Max(1, Tables.Config("SkillRevertTime"));
            int points = Player.SkillPoint + (int)((Now - Player.SkillPointTime) / revert);
            if (points >= SkillPointMax)
            {
                Player.SkillPoint = SkillPointMax;
                Player.SkillPointTime = Now;
                return SkillPointMax;
            }
            return points;
        }
    }

    private void SpendSkillPoints(int n)
    {
        int revert = Math.Max(1, Tables.Config("SkillRevertTime"));
        int points = SkillPoints;
        long since = (Now - Player.SkillPointTime) % revert;
        Player.SkillPoint = points - n;
        Player.SkillPointTime = points >= SkillPointMax ? Now : Now - since;
    }

    public void SendSkillPoint()
    {
        int points = SkillPoints;
        Send(ProtocolGame_METHOD.uMethodID_UpdateSkillPoint, o => { o.WriteUint((uint)points); o.WriteUint(SkillPointMax); o.WriteUint64((ulong)Player.SkillPointTime); });
    }

    // a card of its shards: Merge.Cardmerge gives the card the shards make and how many it takes
    [Handles(ProtocolGame_METHOD.uMethodID_splitComposeCardReq)]
    private void SplitComposeCardReq(Packet p)
    {
        byte bag = p.ReadByte();
        uint slot = p.ReadUint();
        if (Player == null) return;
        SItemInfo shards = bag == BagCard ? Card(slot) : null;
        Table merge = Tables.Get("Merge.Cardmerge");
        string[] row = shards == null ? null : merge.Find(shards.ID);
        int result = EServerErrorType.EST_NO_ERROR;
        if (row == null || merge.Int(row, "Makes") == shards.ID) result = EServerErrorType.GameObjectNotExist;
        else if (shards.count < merge.Int(row, "MergeMaxNum")) result = EServerErrorType.EST_NOT_ENOUGH_SHARD;
        uint newSlot = 0;
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            SItemInfo card = Player.AddCard(merge.Int(row, "Makes"));
            newSlot = (uint)card.slot;
            SendItem(BagCard, card);
            Take(BagCard, shards, merge.Int(row, "MergeMaxNum"));
        }
        Send(ProtocolGame_METHOD.uMethodID_splitComposeCardAck, o => { o.WriteByte(bag); o.WriteUint(slot); o.WriteUint(newSlot); o.WriteInt(result); });
    }

    // exp items (Props IntParam exp each) into a card: cardlevel.basic gives each level's exp; a card goes no higher
    // than its player's level
    [Handles(ProtocolGame_METHOD.uMethodID_LevelUpCard)]
    private void LevelUpCard(Packet p)
    {
        byte bag = p.ReadByte();
        uint slot = p.ReadUint();
        VectorItemSlotCount items;
        VectorItemSlotCount.Read(p, out items);
        if (Player == null) return;
        SItemInfo card = bag == BagCard ? Card(slot) : null;
        Table props = Tables.Get("Props.General"), levels = Tables.Get("cardlevel.basic");
        int result = EServerErrorType.EST_NO_ERROR, exp = 0;
        List<KeyValuePair<SItemInfo, int>> used = new List<KeyValuePair<SItemInfo, int>>();
        foreach (SItemSlotCount s in items)
        {
            SItemInfo item = Player.Items.FirstOrDefault(x => x.slot == s.slot);
            string[] row = item == null ? null : props.Find(item.ID);
            if (row == null || props.Int(row, "IntParam") <= 0 || s.count <= 0 || s.count > item.count) { result = EServerErrorType.GameObjectNotExist; break; }
            used.Add(new KeyValuePair<SItemInfo, int>(item, s.count));
            exp += props.Int(row, "IntParam") * s.count;
        }
        int maxLevel = Math.Min(Player.Level, CardMaxLevel);
        if (card == null) result = EServerErrorType.GameObjectNotExist;
        else if (result == EServerErrorType.EST_NO_ERROR && card.level >= maxLevel && Attr(card, AttrExp) >= levels.Int(levels.Find(card.level), "Exp") - 1) result = ErrMaxLevel;
        int total = 0;
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            int have = Attr(card, AttrExp) + exp;
            while (card.level < maxLevel && have >= levels.Int(levels.Find(card.level), "Exp"))
            {
                have -= levels.Int(levels.Find(card.level), "Exp");
                card.level++;
            }
            if (card.level >= maxLevel) have = Math.Min(have, levels.Int(levels.Find(card.level), "Exp") - 1);
            SetAttr(card, AttrExp, have);
            for (int l = 1; l < card.level; ++l) total += levels.Int(levels.Find(l), "Exp");
            total += have;
            SendItem(BagCard, card);
            foreach (KeyValuePair<SItemInfo, int> u in used) Take(BagBank, u.Key, u.Value);
            TrackMission(TrackCardLevelUp);
        }
        Send(ProtocolGame_METHOD.uMethodID_LevelUpCardResult, o => { EServerErrorType.Write(o, result); o.WriteInt(total); });
    }

    // Evolvestone.Sheet1: the card's level, its coin and materials; the card becomes its NextEvolveID
    [Handles(ProtocolGame_METHOD.uMethodID_EvolveCard)]
    private void EvolveCard(Packet p)
    {
        uint slot = p.ReadUint();
        p.ReadUint();
        vectorInt stones;
        vectorInt.Read(p, out stones);
        if (Player == null) return;
        SItemInfo card = Card(slot);
        Table evolve = Tables.Get("Evolvestone.Sheet1");
        string[] row = card == null ? null : evolve.Find(card.ID);
        int result = EServerErrorType.EST_NO_ERROR;
        List<KeyValuePair<int, int>> materials = row == null ? null : Table.Pairs(evolve.Get(row, "Materials"));
        if (row == null || evolve.Int(row, "NextEvolveID") == 0) result = EServerErrorType.GameObjectNotExist;
        else if (card.level < evolve.Int(row, "NeedLevel")) result = ErrCardLevel;
        else if (materials.Any(m => Count(m.Key) < m.Value)) result = EServerErrorType.GameObjectNotExist;
        else if (Player.Coin < evolve.Int(row, "COST")) result = EServerErrorType.EST_NOT_ENOUGH_COIN;
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            Pay((uint)evolve.Int(row, "COST"));
            foreach (KeyValuePair<int, int> m in materials) Take(m.Key, m.Value);
            card.ID = evolve.Int(row, "NextEvolveID");
            Table cards = Tables.Get("card.General");
            string[] next = cards.Find(card.ID);
            ItemSkillInfoMap skills = new ItemSkillInfoMap();
            for (int i = 1; i <= 7; ++i)
            {
                int skill = cards.Int(next, "Skill" + i);
                if (skill <= 0) continue;
                SItemSkillInfo had = card.skillInfoMap.Values.FirstOrDefault(s => s.skillID / 1000 == skill / 1000);
                skills[had != null ? had.skillID : skill] = had ?? new SItemSkillInfo { skillID = skill };
            }
            card.skillInfoMap = skills;
            SendItem(BagCard, card);
        }
        Send(ProtocolGame_METHOD.uMethodID_EvolveCardResult, o => EServerErrorType.Write(o, result));
    }

    // CardStar.cardstar: the shards the card's star takes to the next
    [Handles(ProtocolGame_METHOD.uMethodID_UpgradeCardStarReq)]
    private void UpgradeCardStarReq(Packet p)
    {
        uint slot = (uint)p.ReadInt();
        uint split = (uint)p.ReadInt();
        if (Player == null) return;
        SItemInfo card = Card(slot), shards = Card(split);
        Table stars = Tables.Get("CardStar.cardstar");
        string[] row = card == null ? null : stars.Find(Attr(card, AttrStar));
        int result = EServerErrorType.EST_NO_ERROR;
        if (row == null || stars.Find(Attr(card, AttrStar) + 1) == null) result = ErrMaxLevel;
        else if (shards == null || Tables.Get("Props.General").Int(Tables.Get("Props.General").Find(card.ID), "MergeId") != shards.ID
            || shards.count < stars.Int(row, "NeedShard")) result = EServerErrorType.EST_NOT_ENOUGH_SHARD;
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            SetAttr(card, AttrStar, Attr(card, AttrStar) + 1);
            SendItem(BagCard, card);
            Take(BagCard, shards, stars.Int(row, "NeedShard"));
        }
        Send(ProtocolGame_METHOD.uMethodID_UpgradeCardStarResult, o => EServerErrorType.Write(o, result));
    }

    // num levels of one skill: a skill point and the skill's UpgradeCost (by its place on the card) in coin each,
    // no higher than the card's level
    [Handles(ProtocolGame_METHOD.uMethodID_LevelUpSkill)]
    private void LevelUpSkill(Packet p)
    {
        byte bag = p.ReadByte();
        uint slot = p.ReadUint();
        int skillID = p.ReadInt();
        int num = p.ReadInt();
        if (Player == null) return;
        SItemInfo card = bag == BagCard ? Card(slot) : null;
        Table skills = Tables.Get("skill.Basic"), cards = Tables.Get("card.General");
        int result = EServerErrorType.EST_NO_ERROR, skill = skillID, place = -1;
        uint cost = 0;
        if (card == null || !card.skillInfoMap.ContainsKey(skillID) || num <= 0) result = EServerErrorType.GameObjectNotExist;
        else
        {
            string[] cardRow = cards.Find(card.ID);
            for (int i = 1; i <= 7 && place < 0; ++i)
                if (cards.Int(cardRow, "Skill" + i) / 1000 == skillID / 1000) place = i - 1;
            for (int i = 0; i < num && result == EServerErrorType.EST_NO_ERROR; ++i, ++skill)
            {
                string[] row = skills.Find(skill);
                string[] costs = skills.Get(row, "UpgradeCost").Split('+');
                if (skills.Find(skill + 1) == null || skills.Int(row, "Level") >= card.level) result = ErrMaxLevel;
                else cost += place < costs.Length ? uint.Parse(costs[place]) : 0;
            }
            if (result == EServerErrorType.EST_NO_ERROR && SkillPoints < num) result = ErrNoSkillPoint;
            else if (result == EServerErrorType.EST_NO_ERROR && Player.Coin < cost) result = EServerErrorType.EST_NOT_ENOUGH_COIN;
        }
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            Pay(cost);
            SpendSkillPoints(num);
            card.skillInfoMap.Remove(skillID);
            card.skillInfoMap[skill] = new SItemSkillInfo { skillID = skill };
            SendItem(BagCard, card);
            SendSkillPoint();
        }
        Send(ProtocolGame_METHOD.uMethodID_LevelUpSkillResult, o => { EServerErrorType.Write(o, result); o.WriteByte(bag); o.WriteUint(slot); o.WriteInt(skill); });
    }

    // the skill points back to the most, GameEnum.AddSkillPointMoney (100) gold each
    [Handles(ProtocolGame_METHOD.uMethodID_BuySkillPointReq)]
    private void BuySkillPointReq(Packet p)
    {
        p.ReadInt();
        if (Player == null) return;
        int num = SkillPointMax - SkillPoints;
        uint cost = (uint)(100 * num);
        int result = num <= 0 ? ErrMaxLevel : Player.Gold < cost ? EServerErrorType.ESET_Game_GoldNotEnough : EServerErrorType.EST_NO_ERROR;
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            Player.Gold -= cost;
            Player.SkillPoint = SkillPointMax;
            Player.SkillPointTime = Now;
            SendMoney();
            SendSkillPoint();
        }
        Send(ProtocolGame_METHOD.uMethodID_BuySkillPointResult, o => { EServerErrorType.Write(o, result); o.WriteInt(num); });
    }

    // devil fruits (DevilFruit.basic: the attribute and how much each) into a card, each attribute up to its cap:
    // DevilFruit.attributevalue of the card's series times DevilFruit.ratio of its level (kept in hundredths)
    [Handles(ProtocolGame_METHOD.uMethodID_UseDevilFruit)]
    private void UseDevilFruit(Packet p)
    {
        vectorSDevilFruitInfos fruits;
        vectorSDevilFruitInfos.Read(p, out fruits);
        byte bag = p.ReadByte();
        uint slot = p.ReadUint();
        if (Player == null) return;
        SItemInfo card = bag == BagCard ? Card(slot) : null;
        Table basic = Tables.Get("DevilFruit.basic"), caps = Tables.Get("DevilFruit.attributevalue"), ratios = Tables.Get("DevilFruit.ratio");
        string[] names = { null, "HP", "ATK", "DEF", "MATK", "MDEF" };
        int result = card == null ? EServerErrorType.GameObjectNotExist : EServerErrorType.EST_NO_ERROR;
        List<KeyValuePair<SItemInfo, int>> used = new List<KeyValuePair<SItemInfo, int>>();
        Dictionary<byte, int> boost = new Dictionary<byte, int>();
        foreach (SDevilFruitInfo f in fruits)
        {
            if (result != EServerErrorType.EST_NO_ERROR) break;
            SItemInfo item = Player.Items.FirstOrDefault(x => x.slot == f.srcslot);
            string[] row = item == null ? null : basic.Find(item.ID);
            if (row == null || f.count == 0 || f.count > item.count) { result = EServerErrorType.GameObjectNotExist; break; }
            byte attr = (byte)basic.Int(row, "AttribType");
            int have = boost.ContainsKey(attr) ? boost[attr] : Attr(card, attr);
            string[] ratio = ratios.Rows.FirstOrDefault(r => ratios.Int(r, "Level") >= card.level);
            float rate = ratio == null ? 1 : ratios.Float(ratio, "Ratio");
            string[] series = caps.Find(card.ID / 1000);
            int cap = series == null ? 0 : (int)(caps.Int(series, names[attr]) * rate) * 100;
            if (have >= cap) { result = ErrMaxLevel; break; }
            boost[attr] = Math.Min(cap, have + basic.Int(row, "Value") * 100 * (int)f.count);
            used.Add(new KeyValuePair<SItemInfo, int>(item, (int)f.count));
        }
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            foreach (KeyValuePair<byte, int> b in boost) SetAttr(card, b.Key, b.Value);
            SendItem(BagCard, card);
            foreach (KeyValuePair<SItemInfo, int> u in used) Take(BagBank, u.Key, u.Value);
        }
        Send(ProtocolGame_METHOD.uMethodID_UseDevilFruitResult, o => EServerErrorType.Write(o, result));
    }

    // what a change made outside a request (a test's own arrangement) shows: the bags, money, level and skill points
    public void SendState()
    {
        SendBag();
        SendMoney();
        Send(ProtocolGame_METHOD.uMethodID_UpdateExp, o => { o.WriteUint((uint)Player.Level); o.WriteUint((uint)Player.Exp); o.WriteUint((uint)Player.NextExp); });
        SendSkillPoint();
    }
}
