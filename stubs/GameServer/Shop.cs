// Stand-in for the game's servers: the shops of the ProtocolShop message set (Panel_Shop). A shop (an EShopType, the
// ShopId of shop.Shop) sells the rows of shop.shopDetail with its id; what an account has bought since the shop's last
// refresh is kept beside its Player (Purchases). A refresh restocks for shop.Shop's RefreshCostCount gold.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    // Stands in for a paid recharge (billing is unpaid, so only a test calls this): the gold and the VIP points it
    // gives, pushed to the character's game session like the charge server's notice would be.
    public static void Recharge(Player p, int gold)
    {
        Session s;
        lock (World.Lock)
        {
            p.Gold += (uint)gold;
            p.VipGold += gold;
            Table vip = Tables.Get("VIP.Level");
            p.VipLevel = vip.Rows.Where(r => vip.Int(r, "SpendMoney") <= p.VipGold).Select(r => vip.Int(r, "VipLevel")).DefaultIfEmpty(0).Max();
            s = World.SessionOf(p);
            if (s == null) return;
        }
        s.SendMoney();
        SVipInfo info = new SVipInfo { vipLevel = p.VipLevel, vipGold = p.VipGold, vipMaxLevel = Tables.Get("VIP.Level").Rows.Count - 1 };
        s.Send(ProtocolGame_METHOD.uMethodID_UpdateVIPInfo, o => SVipInfo.Write(o, info));
    }

    // what the character has of a currency or an item: coin, gold, honor, arena coin, else the stack in the bank
    private int Has(int id)
    {
        if (id == 99999) return (int)Player.Coin;
        if (id == 100000) return (int)Player.Gold;
        if (id == Honor) return Player.Honor;
        if (id == ArenaCoin) return (int)Player.PvpMoney;
        if (id == 100010) { uint dedicate; s_Dedicate.TryGetValue(Account, out dedicate); return (int)dedicate; }   // the guild contribution
        SItemInfo item = Player.Items.FirstOrDefault(x => x.ID == id);
        return item == null ? 0 : item.count;
    }

    private void TakeCost(int id, int count)
    {
        if (id == 99999) Player.Coin -= (uint)count;
        else if (id == 100000) Player.Gold -= (uint)count;
        else if (id == Honor) Player.Honor -= count;
        else if (id == ArenaCoin) Player.PvpMoney -= (uint)count;
        else if (id == 100010) s_Dedicate[Account] -= (uint)count;
        else Player.Items.First(x => x.ID == id).count -= count;
    }

    private Dictionary<int, int> ShopBought(int shop)
    {
        Dictionary<int, int> bought;
        if (!Purchases.ShopBought.TryGetValue(shop, out bought)) Purchases.ShopBought[shop] = bought = new Dictionary<int, int>();
        return bought;
    }

    // a shop's list: its rows, each with what was bought at full price (BuyCount) and at the discount (DiscountBuyCount)
    private ShopDatas ShopData(int shop)
    {
        Table t = Tables.Get("shop.shopDetail");
        ShopDatas datas = new ShopDatas { Id = shop, NextRefreshTime = (uint)(DayStart + 86400) };
        Dictionary<int, int> bought = ShopBought(shop);
        int position = 0;
        foreach (string[] row in t.Rows.Where(r => t.Int(r, "ShopId") == shop))
        {
            int id = t.Int(row, "Id"), n;
            bought.TryGetValue(id, out n);
            datas.Items[id] = new ShopItem { Id = id, BuyCount = n, Postion = position++, DiscountType = t.Int(row, "DiscountTpye") };
            if (bought.TryGetValue(-id, out n)) datas.DiscountBuyCount[id] = n;   // discount buys are kept under -id
        }
        return datas;
    }

    [Handles(ProtocolShop_METHOD.uMethodID_ShopDatas_request)]
    private void ShopDatasRequest(Packet p)
    {
        EShopType type;
        EShopType.Read(p, out type);
        if (Player == null) return;
        if (Tables.Get("shop.Shop").Find(type.Get()) == null)
        {
            Send(ProtocolShop_METHOD.uMethodID_ShopDatas_failed, o => { EShopType.Write(o, type); o.WriteInt(EServerErrorType.GameObjectNotExist); });
            return;
        }
        ShopDatas datas = ShopData(type.Get());
        Send(ProtocolShop_METHOD.uMethodID_ShopDatas_succeed, o => { EShopType.Write(o, type); ShopDatas.Write(o, datas); });
    }

    [Handles(ProtocolShop_METHOD.uMethodID_ShopRefresh_request)]
    private void ShopRefreshRequest(Packet p)
    {
        EShopType type;
        EShopType.Read(p, out type);
        if (Player == null) return;
        Table shops = Tables.Get("shop.Shop");
        string[] row = shops.Find(type.Get());
        int cost = row == null ? 0 : shops.Int(row, "RefreshCostCount");
        int err = row == null || shops.Int(row, "IsRefresh") == 0 ? EServerErrorType.GameObjectNotExist
            : Player.Gold < cost ? EServerErrorType.ESET_Game_GoldNotEnough : 0;
        if (err != 0)
        {
            Send(ProtocolShop_METHOD.uMethodID_ShopRefresh_failed, o => { EShopType.Write(o, type); o.WriteInt(err); });
            return;
        }
        Player.Gold -= (uint)cost;
        ShopBought(type.Get()).Clear();
        SendMoney();
        ShopDatas datas = ShopData(type.Get());
        Send(ProtocolShop_METHOD.uMethodID_ShopRefresh_succeed, o => { EShopType.Write(o, type); ShopDatas.Write(o, datas); });
    }

    // one buy: at the discount while its discount buys last, then at full price up to BuyCount
    [Handles(ProtocolShop_METHOD.uMethodID_ShopBuy_request)]
    private void ShopBuyRequest(Packet p)
    {
        EShopType type;
        EShopType.Read(p, out type);
        int id = p.ReadInt();
        if (Player == null) return;
        Table t = Tables.Get("shop.shopDetail");
        string[] row = t.Find(id);
        Dictionary<int, int> bought = ShopBought(type.Get());
        int full, discounted;
        bought.TryGetValue(id, out full);
        bought.TryGetValue(-id, out discounted);
        int err = 0, costId = 0, cost = 0;
        bool atDiscount = false;
        if (row == null || t.Int(row, "ShopId") != type.Get()) err = EServerErrorType.GameObjectNotExist;
        else if (t.Int(row, "UnlockType") == 1 && Player.VipLevel < t.Int(row, "UnlockPara")) err = EServerErrorType.GameObjectNotExist;
        else if (t.Int(row, "UnlockType") == 2 && (MyGuild == null || MyGuild.Level < t.Int(row, "UnlockPara"))) err = EServerErrorType.GameObjectNotExist;
        else
        {
            int discount = t.Int(row, "DiscountTpye");
            atDiscount = discount != 0 && discounted < t.Int(row, "DiscountBuyCount");
            costId = atDiscount && discount == 2 ? t.Int(row, "DiscountCostId") : t.Int(row, "CostGoodsId");
            cost = !atDiscount ? t.Int(row, "CostCount")
                : discount == 1 ? (int)(t.Int(row, "CostCount") * t.Float(row, "DiscountR") + 0.5f) : t.Int(row, "DiscountCostCount");
            if (!atDiscount && full >= t.Int(row, "BuyCount")) err = EServerErrorType.ESET_Game_TouchTimesNotEnough;
            else if (Has(costId) < cost) err = costId == 99999 ? EServerErrorType.EST_NOT_ENOUGH_COIN : costId == Honor ? EServerErrorType.EST_NOT_ENOUGH_HONOR
                : costId == ArenaCoin ? EServerErrorType.EST_NOT_ENOUGH_ARENACOIN : costId == 100010 ? EServerErrorType.EST_NOT_ENOUGH_DEDICATE : EServerErrorType.ESET_Game_GoldNotEnough;
        }
        if (err != 0)
        {
            Send(ProtocolShop_METHOD.uMethodID_ShopBuy_failed, o => { EShopType.Write(o, type); o.WriteInt(id); o.WriteInt(err); });
            return;
        }
        TakeCost(costId, cost);
        if (costId == 100000) Purchases.GoldSpent += cost;
        bought[atDiscount ? -id : id] = (atDiscount ? discounted : full) + 1;
        Player.Grant(t.Int(row, "GoodsId"), t.Int(row, "GoodsCount"));
        SendMoney();
        SendBag();
        if (costId == 100010) Send(ProtocolGame_METHOD.uMethodID_Guild_DedicateUpdate, o => o.WriteLong(s_Dedicate[Account]));
        Send(ProtocolShop_METHOD.uMethodID_ShopBuy_succeed, o => { EShopType.Write(o, type); o.WriteInt(id); });
    }
}
