// Stand-in for the game's servers: purchases with gold. The touchstone turns gold into coin (conversionnum.Touchstone,
// as many times a day as VIP.NewVip TouchStone allows) and hope is bought back (conversionnum.change Type 0, as many
// times as VIP.NewVip BuyHopeNum allows); the counts go to the client as its key values (EKeyType).
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    private int VipRight(string column)
    {
        Table vip = Tables.Get("VIP.NewVip");
        return vip.Int(vip.Find("VipLevel", Player.VipLevel), column);
    }

    private int Bought(int key)
    {
        int n;
        return Player.Bought.TryGetValue(key, out n) ? n : 0;
    }

    private void SendBought(int key)
    {
        keyValueInfo info = new keyValueInfo { getnum = Bought(key), lastGetTime = Now };
        Send(ProtocolGame_METHOD.uMethodID_UpdateLeftTimes, o => { EKeyType.Write(o, new EKeyType(key)); keyValueInfo.Write(o, info); });
    }

    // at login: today's purchase counts, none left out, so the client keeps no other account's counts
    public void SendLeftTimeMap()
    {
        keyValueInfoMap map = new keyValueInfoMap();
        foreach (int key in new[] { EKeyType.eKeyType_CoinBuyNum, EKeyType.eKeyType_HopeBuyNum })
            map[key] = new keyValueInfo { getnum = Bought(key), lastGetTime = Now };
        Send(ProtocolGame_METHOD.uMethodID_SendLeftTimeMap, o => keyValueInfoMap.Write(o, map));
    }

    // one more purchase counted by its key (EKeyType), as many as the VIP right allows, for the gold of its number's row
    // of conversionnum.change of that EGoldCostType, else of the dearest row (none without rows), as
    // PlayerInfoDataTool.ResetConversionCostMoney prices it; the error, or 0 once the gold is taken
    private int BuyOnce(int key, int costType, string vipRight)
    {
        int times = Bought(key);
        Table t = Tables.Get("conversionnum.change");
        List<string[]> prices = t.Rows.Where(r => t.Int(r, "Type") == costType).ToList();
        string[] price = prices.FirstOrDefault(r => t.Int(r, "Num") == times + 1);
        int cost = price != null ? t.Int(price, "NeedGold") : prices.Select(r => t.Int(r, "NeedGold")).DefaultIfEmpty(0).Max();
        if (times >= VipRight(vipRight)) return EServerErrorType.ESET_Game_TouchTimesNotEnough;
        if (Player.Gold < cost) return EServerErrorType.ESET_Game_GoldNotEnough;
        Player.Gold -= (uint)cost;
        Player.Bought[key] = times + 1;
        SendBought(key);
        SendMoney();
        return EServerErrorType.EST_NO_ERROR;
    }

    // the next touchstone exchange: refused past the VIP's count or without the gold; the last row prices the rest
    private int BuyCoinOnce(out SBuyCoinData data)
    {
        data = new SBuyCoinData();
        int times = Bought(EKeyType.eKeyType_CoinBuyNum);
        if (times >= VipRight("TouchStone")) return EServerErrorType.ESET_Game_TouchTimesNotEnough;
        Table t = Tables.Get("conversionnum.Touchstone");
        string[] row = t.Find("Times", times + 1) ?? t.Rows[t.Rows.Count - 1];
        int gold = t.Int(row, "NeedGold"), coin = t.Int(row, "ChangeCoin");
        if (Player.Gold < gold) return EServerErrorType.ESET_Game_GoldNotEnough;
        Player.Gold -= (uint)gold;
        Player.Coin += (uint)coin;
        Player.Bought[EKeyType.eKeyType_CoinBuyNum] = times + 1;
        data.gold = gold;
        data.coin = coin;
        return EServerErrorType.EST_NO_ERROR;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_BuyCoinReq)]
    private void BuyCoinReq(Packet p)
    {
        if (Player == null) return;
        SBuyCoinData data;
        int result = BuyCoinOnce(out data);
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            SendBought(EKeyType.eKeyType_CoinBuyNum);
            SendMoney();
        }
        Send(ProtocolGame_METHOD.uMethodID_BuyCoinResult, o => { EServerErrorType.Write(o, result); SBuyCoinData.Write(o, data); });
    }

    // up to ten exchanges at once, as far as the count and the gold go
    [Handles(ProtocolGame_METHOD.uMethodID_BuyCoinSupperReq)]
    private void BuyCoinSupperReq(Packet p)
    {
        if (Player == null) return;
        vectorBuyCoinData list = new vectorBuyCoinData();
        int result = EServerErrorType.EST_NO_ERROR;
        for (int i = 0; i < 10; ++i)
        {
            SBuyCoinData data;
            int one = BuyCoinOnce(out data);
            if (one != EServerErrorType.EST_NO_ERROR)
            {
                if (i == 0) result = one;
                break;
            }
            list.Add(data);
        }
        if (list.Count > 0)
        {
            SendBought(EKeyType.eKeyType_CoinBuyNum);
            SendMoney();
        }
        Send(ProtocolGame_METHOD.uMethodID_BuyCoinSupperResult, o => { EServerErrorType.Write(o, result); vectorBuyCoinData.Write(o, list); });
    }

    // hope bought back: the level's full energy on top, for the gold of this purchase
    [Handles(ProtocolGame_METHOD.uMethodID_BuyHopeReq)]
    private void BuyHopeReq(Packet p)
    {
        if (Player == null) return;
        int result = BuyOnce(EKeyType.eKeyType_HopeBuyNum, EGoldCostType.eGoldCostType_BuyHope, "BuyHopeNum");
        if (result == EServerErrorType.EST_NO_ERROR)
        {
            Player.Energy += Player.MaxEnergy;
            SendEnergy();
        }
        Send(ProtocolGame_METHOD.uMethodID_BuyHopeResult, o => EServerErrorType.Write(o, result));
    }
}
