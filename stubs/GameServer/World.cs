// Stand-in for the game's servers: the accounts (web logins) and their characters, kept in memory,
// a new character seeded from the shipped tables.
using System;
using System.Collections.Generic;
using System.Linq;

public class Account
{
    public long Uid;
    public string Name;
    public string Password;
    public bool Guest;
    public string Token = string.Empty;
    public Player Player;
    public Session Session;   // its connection while logged in
}

public partial class Player
{
    public const int CardBagCapacity = 100, BankCapacity = 200, EquipBagCapacity = 100;

    public string Nickname;
    public long Created;
    public int Level = 1, Exp, Tutorial, Portrait, Logins;
    public uint Coin, Gold;
    public int Energy;
    public long EnergyTime;
    public int VipLevel, VipGold;
    public int PvpLeft, BossLeft;
    public readonly vectorItemInfos Cards = new vectorItemInfos();
    public readonly vectorItemInfos Items = new vectorItemInfos();
    public readonly vectorItemInfos Equipment = new vectorItemInfos();
    public readonly CardArrayMap Decks = new CardArrayMap();
    public readonly mapIntInt MapStars = new mapIntInt();
    public readonly HashSet<int> Cleared = new HashSet<int>();
    public readonly mapIntInt PveCounts = new mapIntInt();   // today's attempts per map
    public readonly vectorMailInfos Mail = new vectorMailInfos();
    public readonly vectorSAcceptMissionRelate Missions = new vectorSAcceptMissionRelate();
    public readonly HashSet<int> LevelRewardsTaken = new HashSet<int>(), OnlineRewardsTaken = new HashSet<int>();
    public readonly Dictionary<int, int> Bought = new Dictionary<int, int>();   // gold purchases today, by EKeyType
    public int SkillPoint = Session.SkillPointMax;
    public long SkillPointTime;
    public int SignedDays;
    public long LastSignDay;
    public readonly HashSet<int> AchievementsTaken = new HashSet<int>();
    public string Referrer = string.Empty;   // the character id whose invite code this one used
    public int Invites;                       // the characters that used this one's invite code
    public long MissionDay;                   // the day MissionCounts and MissionsTaken count
    public readonly Dictionary<int, int> MissionCounts = new Dictionary<int, int>();   // by mission track type
    public readonly HashSet<int> MissionsTaken = new HashSet<int>();
    public vectorInt Pushes = new vectorInt();   // the notifications the server may push (ENotificationType)
    public long NextMailID = 1;
    private int m_NextSlot;

    private string[] LevelRow { get { return Tables.Get("playerlevel.level").Find("Level", Level); } }
    public int NextExp { get { return Tables.Get("playerlevel.level").Int(LevelRow, "Exp"); } }
    public int MaxEnergy { get { return Tables.Get("playerlevel.level").Int(LevelRow, "Energy"); } }

    public SItemInfo AddCard(int cardID)
    {
        Table cards = Tables.Get("card.General");
        string[] row = cards.Find(cardID);
        SItemInfo card = Wire.New<SItemInfo>();
        card.ID = cardID;
        card.slot = m_NextSlot++;
        card.guid.serialID = card.slot;
        card.level = 1;
        card.count = 1;
        card.property.Add(new SItemAttributeInfo { attrID = 16, attrVal = 1 });   // a new card has one star (CardStar.cardstar)
        card.property.Add(new SItemAttributeInfo { attrID = Session.IslandBattlesAttr, attrVal = Session.IslandBattles });   // and all its island battles
        for (int i = 1; i <= 7; ++i)
        {
            int skill = cards.Int(row, "Skill" + i);
            if (skill > 0) card.skillInfoMap[skill] = new SItemSkillInfo { skillID = skill };
        }
        Equip(card);
        Cards.Add(card);
        return card;
    }

    // coin, gold, honor and arena coin by their item ids; hero cards (Props ItemType 1) into the card bag, their shards (16) stacked there,
    // equipment and its shards (12, 13) stacked in the equipment bag, the rest stacked in the bank
    public void Grant(int id, int count)
    {
        if (id <= 0 || count <= 0) return;
        if (id == 99999) { Coin += (uint)count; return; }
        if (id == 100000) { Gold += (uint)count; return; }
        if (id == 100003) { Honor += count; return; }
        if (id == 100004) { PvpMoney += (uint)count; return; }
        Table props = Tables.Get("Props.General");
        string[] row = props.Find(id);
        if (row != null && props.Int(row, "ItemType") == 1)
        {
            // a hero already held comes as the shards that make him (Merge.Cardmerge)
            Table merge = Tables.Get("Merge.Cardmerge");
            int shardID = props.Int(row, "MergeId");
            string[] shards = merge.Find(shardID);
            for (int i = 0; i < count; ++i)
                if (shards != null && Cards.Any(x => x.ID == id)) Grant(shardID, merge.Int(shards, "MergeMaxNum"));
                else AddCard(id);
            return;
        }
        int type = row == null ? 0 : props.Int(row, "ItemType");
        vectorItemInfos bag = type == 16 ? Cards : type == 12 || type == 13 ? Equipment : Items;
        SItemInfo item = bag.FirstOrDefault(x => x.ID == id);
        if (item == null)
        {
            item = Wire.New<SItemInfo>();
            item.ID = id;
            item.count = 0;   // SItemInfo starts at 1
            item.slot = m_NextSlot++;
            item.guid.serialID = item.slot;
            bag.Add(item);
        }
        item.count += count;
    }

    public SAgentInfo Agent(SItemInfo card)
    {
        SAgentInfo agent = Wire.New<SAgentInfo>();
        agent.cardID = card.ID;
        agent.level = card.level;
        agent.flag = card.flag;
        agent.property = card.property;
        agent.skillInfoMap = card.skillInfoMap;
        agent.equipmentMap = card.equipmentMap;
        return agent;
    }

    // the last map cleared of a kind (maplist MapTypeSub, an EMapType)
    public int Highest(int mapType)
    {
        Table maps = Tables.Get("maplist.basic");
        return Cleared.Where(id => maps.Int(maps.Find(id), "MapTypeSub") == mapType).DefaultIfEmpty(0).Max();
    }

    // the cards of a deck in team-slot order
    public List<SItemInfo> Deck(uint deckID)
    {
        List<SItemInfo> list = new List<SItemInfo>();
        CardArrayCardInfoMap deck;
        if (Decks.TryGetValue(deckID, out deck))
        {
            foreach (KeyValuePair<uint, SCardArrayCardInfo> kv in deck.OrderBy(kv => kv.Key))
            {
                SItemInfo card = Cards.FirstOrDefault(c => c.slot == kv.Value.slot);
                if (card != null) list.Add(card);
            }
        }
        return list;
    }
}

public static partial class World
{
    public static readonly object Lock = new object();
    private static readonly List<Account> s_Accounts = new List<Account>();
    private static long s_NextUid = 10001;

    public static Account Register(string name, string password, bool guest)
    {
        lock (Lock)
        {
            Account a = new Account { Uid = s_NextUid++, Password = password, Guest = guest };
            a.Name = name ?? "guest" + a.Uid;
            s_Accounts.Add(a);
            return a;
        }
    }

    public static Account ByName(string name)
    {
        lock (Lock) return s_Accounts.FirstOrDefault(a => a.Name == name);
    }

    // the game connection of the character, while it is logged in
    public static Session SessionOf(Player p)
    {
        lock (Lock) return s_Accounts.Where(a => a.Player == p).Select(a => a.Session).FirstOrDefault();
    }

    public static Account ByUid(string uid)
    {
        lock (Lock) return s_Accounts.FirstOrDefault(a => a.Uid.ToString() == uid);
    }

    public static List<Account> Characters()
    {
        lock (Lock) return s_Accounts.Where(a => a.Player != null).ToList();
    }

    // a login's account: the token it was given, and its uid or its name
    public static Account ByToken(string account, string token)
    {
        lock (Lock)
            return s_Accounts.FirstOrDefault(a => a.Token.Length > 0 && a.Token == token
                && (a.Uid.ToString() == account || a.Name == account));
    }

    public static string NewToken(Account a)
    {
        lock (Lock) return a.Token = Guid.NewGuid().ToString("N");
    }

    // A test's own arrangement of a character's state (items, level ...), then shown to its connection if logged in.
    public static bool Change(string nickname, Action<Player> change)
    {
        lock (Lock)
        {
            Account a = s_Accounts.FirstOrDefault(x => x.Player != null && x.Player.Nickname == nickname);
            if (a == null) return false;
            change(a.Player);
            if (a.Session != null && a.Session.Account == a) a.Session.SendState();
            return true;
        }
    }

    public static bool NicknameTaken(string nickname)
    {
        lock (Lock) return s_Accounts.Any(a => a.Player != null && a.Player.Nickname == nickname);
    }

    // the character of that nickname (for a test that stands in for a paid recharge)
    public static Player ByNickname(string nickname)
    {
        lock (Lock) return s_Accounts.Select(a => a.Player).FirstOrDefault(p => p != null && p.Nickname == nickname);
    }

    public static string Names()
    {
        lock (Lock)
        {
            string names = string.Join(",", s_Accounts.Where(a => !a.Guest).Select(a => a.Name));
            return names.Length == 0 ? "(none)" : names;
        }
    }

    // A new character: level 1 with that level's energy and rewards, and a first deck of the base heroes
    // (shown in card.Appear, no link or evolved form) of the lowest rarity.
    public static Player CreatePlayer(Account a, string nickname)
    {
        Player p = new Player { Nickname = nickname, Created = Session.Now };
        p.Energy = p.MaxEnergy;
        p.EnergyTime = p.Created;
        Table levels = Tables.Get("playerlevel.level");
        string[] level = levels.Find("Level", 1);
        for (int i = 1; i <= 3; ++i) p.Grant(levels.Int(level, "Reward" + i + "Type"), levels.Int(level, "Reward" + i + "Count"));
        p.PvpLeft = Tables.Config("PVPAttackNum");
        Table vip = Tables.Get("VIP.NewVip");
        p.BossLeft = vip.Int(vip.Find("VipLevel", p.VipLevel), "RaidbossNum");

        Table cards = Tables.Get("card.General"), appear = Tables.Get("card.Appear");
        HashSet<int> evolved = new HashSet<int>(cards.Rows.Select(r => cards.Int(r, "EvolveID")));
        IEnumerable<string[]> heroes = appear.Rows.Where(r => appear.Int(r, "IsAppear") == 1)
            .Select(r => cards.Find(appear.Int(r, "CardId")))
            .Where(r => r != null && cards.Int(r, "LinkType") == 0 && !evolved.Contains(cards.Int(r, "Id")))
            .OrderBy(r => cards.Int(r, "Rarity")).Take(3);
        CardArrayCardInfoMap deck = new CardArrayCardInfoMap(), defence = new CardArrayCardInfoMap();
        foreach (string[] row in heroes)
        {
            SItemInfo card = p.AddCard(cards.Int(row, "Id"));
            deck[(uint)deck.Count] = new SCardArrayCardInfo { slot = (uint)card.slot, isCaptain = deck.Count == 0 };
            defence[(uint)defence.Count] = new SCardArrayCardInfo { slot = (uint)card.slot, isCaptain = defence.Count == 0 };
        }
        p.Decks[1] = deck;
        p.Decks[5] = defence;   // the defence deck (GameEnum.DefTeamID)
        Session.WelcomeMail(p);
        lock (Lock) a.Player = p;
        return p;
    }
}
