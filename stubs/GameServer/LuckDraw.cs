// Stand-in for the game's servers: the luck draw (Panel_LuckDraw). Six card bags (LuckDrawType): coin and gold, each
// free, single and ten. A draw gives a hero of card.Appear, or else the shards (Props ItemType 16) of one; free coin draws
// are KV_FREE_DRAW's count a day, one each FreeCoinWait seconds; the free gold draw comes once a day.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    private const int FreeCoinDraws = 5, FreeCoinWait = 600, FreeGoldWait = 86400;
    private static readonly Random s_Draw = new Random();

    // LuckDrawType → (money type: 0 coin, 1 gold; price; draws)
    private static readonly Dictionary<int, int[]> s_Bags = new Dictionary<int, int[]>
    {
        { 23, new[] { 0, 0, 1 } }, { 21, new[] { 0, 200, 1 } }, { 22, new[] { 0, 1800, 10 } },
        { 13, new[] { 1, 0, 1 } }, { 11, new[] { 1, 30, 1 } }, { 12, new[] { 1, 270, 10 } },
    };
    private static int BagID(int type) { return 40000 + type; }

    private keyValueInfo FreeDraws()
    {
        Purchases d = Purchases;
        int used = d.FreeDrawTime >= DayStart ? d.FreeDraws : 0;
        return new keyValueInfo { getnum = used, totalnum = FreeCoinDraws, lastGetTime = d.FreeDrawTime };
    }

    [Handles(ProtocolGame_METHOD.uMethodID_RequestPlayerShopInfo)]
    private void RequestPlayerShopInfo(Packet p)
    {
        p.ReadInt();
        if (Player == null) return;
        keyValueInfoMap kv = new keyValueInfoMap();
        kv[EKeyType.eKeyType_DrawFreeCard] = FreeDraws();
        Send(ProtocolGame_METHOD.uMethodID_SendLeftTimeMap, o => keyValueInfoMap.Write(o, kv));
        vectorShopItemInfos bags = new vectorShopItemInfos();
        foreach (KeyValuePair<int, int[]> b in s_Bags)
        {
            SShopItemInfo info = Wire.New<SShopItemInfo>();
            info.ID = BagID(b.Key);
            info.type = b.Key;
            info.moneyType = b.Value[0];
            info.price = b.Value[1];
            if (b.Key == 23) { info.lastRanomCardTime = (int)Purchases.FreeDrawTime; info.totalTime = FreeCoinWait; }
            if (b.Key == 13) { info.lastRanomCardTime = (int)Purchases.FreeGoldTime; info.totalTime = FreeGoldWait; }
            bags.Add(info);
        }
        Send(ProtocolGame_METHOD.uMethodID_SendShopRareitemTrackInfo, o => { o.WriteBool(false); vectorShopItemInfos.Write(o, bags); });
    }

    // one draw: a hero (one in ten for coin, three in ten for gold, and the last of ten), else shards of one
    private itemInfoSimple DrawOne(bool gold, bool hero)
    {
        Table appear = Tables.Get("card.Appear"), props = Tables.Get("Props.General");
        if (hero || s_Draw.Next(10) < (gold ? 3 : 1))
        {
            List<int> heroes = appear.Rows.Where(r => appear.Int(r, "IsAppear") == 1).Select(r => appear.Int(r, "CardId")).ToList();
            return new itemInfoSimple { itemID = heroes[s_Draw.Next(heroes.Count)], Count = 1 };
        }
        List<int> shards = props.Rows.Where(r => props.Int(r, "ItemType") == 16).Select(r => props.Int(r, "Id")).ToList();
        return new itemInfoSimple { itemID = shards[s_Draw.Next(shards.Count)], Count = gold ? 5 : 2 };
    }

    private VecItemInfoSimple Draw(int type)
    {
        int[] bag = s_Bags[type];
        TrackMission(TrackDraw);
        VecItemInfoSimple items = new VecItemInfoSimple();
        for (int i = 0; i < bag[2]; ++i)
        {
            itemInfoSimple item = DrawOne(bag[0] == 1, bag[2] == 10 && i == bag[2] - 1);
            Player.Grant(item.itemID, item.Count);
            items.Add(item);
            Purchases.Drawn++;
        }
        return items;
    }

    private static int BagType(SBuyItemInfo info)
    {
        int type = info.itemID - 40000;
        return s_Bags.ContainsKey(type) ? type : 0;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_BuyCardBagForFree)]
    private void BuyCardBagForFree(Packet p)
    {
        SBuyItemInfo info;
        SBuyItemInfo.Read(p, out info);
        if (Player == null) return;
        int type = BagType(info);
        keyValueInfo free = FreeDraws();
        bool ready = type == 23 ? free.getnum < free.totalnum && Now >= Purchases.FreeDrawTime + FreeCoinWait
            : type == 13 && Now >= Purchases.FreeGoldTime + FreeGoldWait;
        if (!ready)
        {
            Send(ProtocolGame_METHOD.uMethodID_BuyItemResult, o => o.WriteInt(EServerErrorType.ESET_Game_TouchTimesNotEnough));
            return;
        }
        if (type == 23)
        {
            Purchases.FreeDraws = free.getnum + 1;
            Purchases.FreeDrawTime = Now;
            keyValueInfo now = FreeDraws();
            Send(ProtocolGame_METHOD.uMethodID_UpdateLeftTimes, o => { o.WriteInt(EKeyType.eKeyType_DrawFreeCard); keyValueInfo.Write(o, now); });
        }
        else Purchases.FreeGoldTime = Now;
        VecItemInfoSimple items = Draw(type);
        SendBag();
        Send(ProtocolGame_METHOD.uMethodID_UpdateFreeShopCardBagBegin, o => { o.WriteInt(BagID(type)); o.WriteInt(1); o.WriteInt((int)Now); });
        Send(ProtocolGame_METHOD.uMethodID_BuyShopCardBagForFreeAck, o => { o.WriteInt(1); SBuyItemInfo.Write(o, info); VecItemInfoSimple.Write(o, items); });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_BuyCardBag)]
    private void BuyCardBag(Packet p)
    {
        SBuyItemInfo info;
        SBuyItemInfo.Read(p, out info);
        p.ReadInt();
        if (Player == null) return;
        int type = BagType(info);
        int[] bag = type == 0 ? null : s_Bags[type];
        int err = bag == null || bag[1] == 0 ? EServerErrorType.GameObjectNotExist
            : !Pay(bag[0], bag[1]) ? NotEnough(bag[0]) : 0;
        if (err != 0)
        {
            Send(ProtocolGame_METHOD.uMethodID_BuyItemResult, o => o.WriteInt(err));
            return;
        }
        VecItemInfoSimple items = Draw(type);
        SendMoney();
        SendBag();
        Send(ProtocolGame_METHOD.uMethodID_BuyItemSuccAck, o => { o.WriteInt(0); SBuyItemInfo.Write(o, info); VecItemInfoSimple.Write(o, items); });
    }
}
