// Stand-in for the game's servers: the events hub (Panel_Activity). The events running are the operator's choice; the
// stand-in runs four all the time: a gold-spending event and a summoning event whose steps give the packs of
// Gift.Sheet1, the function month card (bought by recharge; a card holder claims each of its daily moneys once a day),
// and the event shop of shop.Event. What each account has spent, claimed and bought is kept beside its Player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;

public class Purchases
{
    public int GoldSpent;
    public readonly HashSet<int> Claimed = new HashSet<int>();
    public readonly Dictionary<int, int> EventShopBought = new Dictionary<int, int>();
    public readonly Dictionary<int, Dictionary<int, int>> ShopBought = new Dictionary<int, Dictionary<int, int>>();
    public readonly Dictionary<int, long> ShopRefreshed = new Dictionary<int, long>();
    public int FreeDraws, Drawn;
    public long FreeDrawTime, FreeGoldTime;
    public long MonthCardEnd, MonthCardDay;
    public readonly mapIntInt MonthCardTaken = new mapIntInt();
}

public partial class Session
{
    private static readonly ConditionalWeakTable<Player, Purchases> s_Purchases = new ConditionalWeakTable<Player, Purchases>();
    private Purchases Purchases { get { return s_Purchases.GetOrCreateValue(Player); } }

    // the events' steps: id, the event (EActivityRecType), the gold spent or heroes drawn it needs, its Gift.Sheet1 pack
    private static readonly int[][] Steps =
    {
        new[] { 1, EActivityRecType.eActivityRecType_GoldSpend, 50, 1 }, new[] { 2, EActivityRecType.eActivityRecType_GoldSpend, 200, 2 },
        new[] { 3, EActivityRecType.eActivityRecType_Draw, 1, 1 }, new[] { 4, EActivityRecType.eActivityRecType_Draw, 10, 2 },
    };
    private int Progress(int type) { return type == EActivityRecType.eActivityRecType_Draw ? Purchases.Drawn : Purchases.GoldSpent; }
    private long EventEnd { get { return DayStart + 7 * 86400; } }

    // Takes a price in the shops' currency (EmShopSpecial: 0 coin, 1 gold, 2 arena coin); false when there is not enough.
    private bool Pay(int moneyType, int price)
    {
        if (moneyType == EmShopSpecial.ST_GOLD)
        {
            if (Player.Coin < price) return false;
            Player.Coin -= (uint)price;
            return true;
        }
        if (moneyType == EmShopSpecial.ST_MONEY)
        {
            if (Player.Gold < price) return false;
            Player.Gold -= (uint)price;
            Purchases.GoldSpent += price;
            return true;
        }
        if (moneyType == EmShopSpecial.ST_ARENACOIN && Player.PvpMoney >= price)
        {
            Player.PvpMoney -= (uint)price;
            return true;
        }
        return false;
    }

    private static int NotEnough(int moneyType)
    {
        return moneyType == EmShopSpecial.ST_GOLD ? EServerErrorType.EST_NOT_ENOUGH_COIN
            : moneyType == EmShopSpecial.ST_ARENACOIN ? EServerErrorType.EST_NOT_ENOUGH_ARENACOIN : EServerErrorType.ESET_Game_GoldNotEnough;
    }

    private static vectorItemInfoSimple GiftItems(int giftID)
    {
        Table gifts = Tables.Get("Gift.Sheet1");
        vectorItemInfoSimple items = new vectorItemInfoSimple();
        foreach (JsonElement e in JsonDocument.Parse(gifts.Get(gifts.Find(giftID), "Content")).RootElement.EnumerateArray())
            items.Add(new itemInfoSimple { itemID = e.GetProperty("id").GetInt32(), Count = e.GetProperty("count").GetInt32() });
        return items;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GetActivityDataReq)]
    private void GetActivityDataReq(Packet p)
    {
        if (Player == null) return;
        EActivityRecType spend = new EActivityRecType(EActivityRecType.eActivityRecType_GoldSpend);
        MapActivityControlData control = new MapActivityControlData();
        control[spend] = new SActivityControlData
        {
            type = spend, uiType = 0, uiIcon = "ActivityGoldSpend", title = "Spend gold",
            content = "Spend gold this week for the packs.", endTime = EventEnd, link = 8,   // Go: the VIP shop
        };
        EActivityRecType draw = new EActivityRecType(EActivityRecType.eActivityRecType_Draw);
        control[draw] = new SActivityControlData
        {
            type = draw, uiType = 0, uiIcon = "ActivityDraw", title = "Summon heroes",
            content = "Summon heroes this week for the packs.", endTime = EventEnd, link = 2,   // Go: the luck draw
        };
        EActivityRecType card = new EActivityRecType(EActivityRecType.eActivityRecType_FunctionalMonthCard);
        control[card] = new SActivityControlData
        {
            type = card, uiType = 1, uiIcon = "ActivityMonthCard", title = "Month card",
            content = "Each day of a month: coins and the shop moneys.", endTime = EventEnd, link = 0,
        };
        EActivityRecType shop = new EActivityRecType(EActivityRecType.eActivityRecType_Min);
        control[shop] = new SActivityControlData
        {
            type = shop, uiType = 2, uiIcon = "ActivityShop", title = "Event shop",
            content = "Offers of the week.", endTime = EventEnd, link = 0,
        };
        MapActivityRewardData rewards = new MapActivityRewardData();
        ActivityRecMap recs = new ActivityRecMap();
        foreach (int[] step in Steps)
        {
            rewards[step[0]] = new SActivityRewardData { activityID = step[0], type = new EActivityRecType(step[1]), num = step[2], reward = GiftItems(step[3]) };
            SActivityRecData rec;
            if (!recs.TryGetValue(step[1], out rec))
                recs[step[1]] = rec = new SActivityRecData { activityID = step[1], num = Progress(step[1]), rewardMap = new ActivityRewardRecMap() };
            if (Purchases.Claimed.Contains(step[0])) rec.rewardMap[step[0]] = new SActivityRewardRec { id = step[0] };
        }
        Send(ProtocolGame_METHOD.uMethodID_GetActivityDataResult, o =>
        {
            MapActivityControlData.Write(o, control);
            MapActivityRewardData.Write(o, rewards);
            ActivityRecMap.Write(o, recs);
        });
    }

    // a step's pack, once, when the gold spent reaches it
    [Handles(ProtocolGame_METHOD.uMethodID_GetActivityReward)]
    private void GetActivityReward(Packet p)
    {
        int id = p.ReadInt();
        if (Player == null) return;
        int[] step = Steps.FirstOrDefault(s => s[0] == id);
        int err = step == null ? EServerErrorType.GameObjectNotExist
            : Purchases.Claimed.Contains(id) || Progress(step[1]) < step[2] ? EServerErrorType.ESET_Game_TouchTimesNotEnough : 0;
        if (err == 0)
        {
            Purchases.Claimed.Add(id);
            foreach (itemInfoSimple item in GiftItems(step[3])) Player.Grant(item.itemID, item.Count);
            SendMoney();
            SendBag();
        }
        Send(ProtocolGame_METHOD.uMethodID_GetActivityRewardResult, o => { o.WriteInt(id); o.WriteInt(err); });
    }

    // the event shop: each row of shop.Event, with what this account has bought of it
    [Handles(ProtocolGame_METHOD.uMethodID_EventShop_request)]
    private void EventShopRequest(Packet p)
    {
        if (Player == null) return;
        Table t = Tables.Get("shop.Event");
        MapEventShop items = new MapEventShop();
        int position = 0;
        foreach (string[] row in t.Rows)
        {
            int id = t.Int(row, "Id");
            int bought;
            Purchases.EventShopBought.TryGetValue(id, out bought);
            items[id] = new EventShopItem { Id = id, BuyCount = bought, Postion = position++ };
        }
        Send(ProtocolGame_METHOD.uMethodID_EventShop_request_succeed, o => { o.WriteUint((uint)EventEnd); MapEventShop.Write(o, items); });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_EventShop_buy)]
    private void EventShopBuy(Packet p)
    {
        int position = p.ReadInt(), id = p.ReadInt();
        if (Player == null) return;
        Table t = Tables.Get("shop.Event");
        string[] row = t.Find(id);
        int bought;
        Purchases.EventShopBought.TryGetValue(id, out bought);
        int err = row == null ? EServerErrorType.GameObjectNotExist
            : bought >= t.Int(row, "BuyCount") ? EServerErrorType.ESET_Game_TouchTimesNotEnough
            : !Pay(t.Int(row, "MoneyType"), t.Int(row, "Money")) ? NotEnough(t.Int(row, "MoneyType")) : 0;
        if (err != 0)
        {
            Send(ProtocolGame_METHOD.uMethodID_EventShop_buy_failed, o => o.WriteInt(err));
            return;
        }
        Purchases.EventShopBought[id] = ++bought;
        Player.Grant(t.Int(row, "ItemID"), t.Int(row, "Count"));
        SendMoney();
        SendBag();
        Send(ProtocolGame_METHOD.uMethodID_EventShop_buy_succeed, o => { o.WriteInt(position); o.WriteInt(id); o.WriteInt(bought); o.WriteInt(bought); });
    }

    // the month card's daily moneys at each VIP level (Props ids: coin, honor, arena coin, raid stone)
    private static readonly int[] MonthCardMoneys = { 99999, 100003, 100004, 100005 };
    private static int MonthCardDaily(int vipLevel, int money)
    {
        return (money == 99999 ? 1000 : 50) * (vipLevel + 1);
    }

    private mapIntInt MonthCardTakenToday()
    {
        if (Purchases.MonthCardDay != DayStart) { Purchases.MonthCardTaken.Clear(); Purchases.MonthCardDay = DayStart; }
        return Purchases.MonthCardTaken;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GetFunctionMonthCardDataReq)]
    private void GetFunctionMonthCardDataReq(Packet p)
    {
        if (Player == null) return;
        MapVipFunctionMonthCard cards = new MapVipFunctionMonthCard();
        Table vip = Tables.Get("VIP.Level");
        foreach (string[] row in vip.Rows)
        {
            int level = vip.Int(row, "VipLevel");
            cards[level] = new SVipFunctionMonthCard
            {
                coin = MonthCardDaily(level, 99999), lostIsland = MonthCardDaily(level, 100003),
                pvp = MonthCardDaily(level, 100004), raidBoss = MonthCardDaily(level, 100005),
            };
        }
        mapIntInt taken = MonthCardTakenToday();
        Send(ProtocolGame_METHOD.uMethodID_GetFunctionMonthCardDataResult, o => { MapVipFunctionMonthCard.Write(o, cards); mapIntInt.Write(o, taken); });
    }

    // one of the card's moneys, once a day, while the card lasts
    [Handles(ProtocolGame_METHOD.uMethodID_GetFunctionMonthCardRewardReq)]
    private void GetFunctionMonthCardRewardReq(Packet p)
    {
        int id = p.ReadInt();
        if (Player == null) return;
        mapIntInt taken = MonthCardTakenToday();
        int err = Array.IndexOf(MonthCardMoneys, id) < 0 ? EServerErrorType.GameObjectNotExist
            : Purchases.MonthCardEnd < Now || taken.ContainsKey(id) ? EServerErrorType.ESET_Game_TouchTimesNotEnough : 0;
        if (err == 0)
        {
            taken[id] = 1;
            Player.Grant(id, MonthCardDaily(Player.VipLevel, id));
            SendMoney();
            SendBag();
        }
        Send(ProtocolGame_METHOD.uMethodID_GetFunctionMonthCardRewardResult, o => { o.WriteInt(id); o.WriteInt(err); });
    }
}
