// Stand-in for the game's servers: the state pushes the home screen reads, and the answers to the requests
// the client sends right after login (SessionGameClient.On_UpdateAccountDetailsInfo).
using System;

public partial class Session
{
    private long DayStart { get { return Now - Now % 86400; } }

    public void SendBag()
    {
        Player pl = Player;
        SBagGroup bags = new SBagGroup
        {
            cardbag = new SBagInfo { bagID = CardBag, capacity = Player.CardBagCapacity, iteminfos = pl.Cards },
            bankbag = new SBagInfo { bagID = 3, capacity = Player.BankCapacity, iteminfos = pl.Items },
            realEquipbag = new SBagInfo { bagID = 4, capacity = Player.EquipBagCapacity, iteminfos = pl.Equipment },
        };
        Send(ProtocolGame_METHOD.uMethodID_SendBagInfo, o => SBagGroup.Write(o, bags));
        SendAchievements(false);
    }

    public void SendMoney()
    {
        SMoneyInfo money = new SMoneyInfo { coin = Player.Coin, gold = Player.Gold };
        Send(ProtocolGame_METHOD.uMethodID_UpdateMoneyInfo, o => SMoneyInfo.Write(o, money));
        Player pl = Player;
        Send(ProtocolGame_METHOD.uMethodID_updateHonor, o => o.WriteInt(pl.Honor));
        Send(ProtocolGame_METHOD.uMethodID_UpdatePvpMoney, o => o.WriteUint(pl.PvpMoney));
        SendAchievements(false);
    }

    // a reward row's items: columns {count}1..4 with the item ids in {id}1..4
    private static mapIntInt Rewards(Table t, string[] row, string count, string id)
    {
        mapIntInt items = new mapIntInt();
        for (int i = 1; i <= 4; ++i)
        {
            if (t.Int(row, count + i) > 0) items[t.Int(row, id + i)] = t.Int(row, count + i);
        }
        return items;
    }

    [Handles(ProtocolGame_METHOD.uMethodID_RequestMapStarInfo)]
    private void RequestMapStarInfo(Packet p)
    {
        if (Player == null) return;
        Send(ProtocolGame_METHOD.uMethodID_SendMapStarInfo, o => mapIntInt.Write(o, Player.MapStars));
        SendStarRewards();
    }

    [Handles(ProtocolGame_METHOD.uMethodID_RequestDayOnlineRewardInfo)]
    private void RequestDayOnlineRewardInfo(Packet p)
    {
        if (Player == null) return;
        SDayOnlineRewardInfo info = Wire.New<SDayOnlineRewardInfo>();
        info.lastdaytime = DayStart;
        info.totaltime = (int)(Now - Math.Max(m_LoginTime, DayStart));
        Table t = Tables.Get("OnlineReward.reward");
        foreach (string[] row in t.Rows)
        {
            int id = t.Int(row, "Id");
            SOnlineOneRewardInfoSimple state = new SOnlineOneRewardInfoSimple
            {
                ID = id, finishflag = info.totaltime >= t.Int(row, "Minute") * 60, getflag = Player.OnlineRewardsTaken.Contains(id)
            };
            info.rewardinfo[id] = new SOnlineOneRewardInfo { OnlineOneRewardInfoSimple = state, itemMap = Rewards(t, row, "Count", "ItemID") };
        }
        Send(ProtocolGame_METHOD.uMethodID_UpdateDayOnlineRewardInfo, o => SDayOnlineRewardInfo.Write(o, info));
    }

    // friends are not kept yet: no friends, no applications
    [Handles(ProtocolGame_METHOD.uMethodID_GetRelationData)]
    private void GetRelationData(Packet p)
    {
        if (Player == null) return;
        SRelationInfo relations = Wire.New<SRelationInfo>();
        Send(ProtocolGame_METHOD.uMethodID_GetRelationDataResult, o => SRelationInfo.Write(o, relations));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GetPveMapCountInfo)]
    public void GetPveMapCountInfo(Packet p)
    {
        if (Player == null) return;
        SPveMapCount counts = Wire.New<SPveMapCount>();
        counts.resetTime = (int)(DayStart + 86400);
        foreach (var kv in Player.PveCounts) counts.dayPveMap[kv.Key] = new SDayPveData { attackCount = kv.Value, attackMap = new mapIntInt() };
        Send(ProtocolGame_METHOD.uMethodID_GetPveMapCountInfoResult, o => SPveMapCount.Write(o, counts));
    }

    // each level reward: reached (1) or not (0), taken (2)
    [Handles(ProtocolGame_METHOD.uMethodID_requestLevelupRewardList)]
    private void RequestLevelupRewardList(Packet p)
    {
        if (Player == null) return;
        Table t = Tables.Get("levelupReward.reward");
        vectorSLevelupReward list = new vectorSLevelupReward();
        foreach (string[] row in t.Rows)
        {
            int level = t.Int(row, "Level");
            int flag = Player.LevelRewardsTaken.Contains(level) ? ERewardStatus.eRewardStatus_Get
                : Player.Level >= level ? ERewardStatus.eRewardStatus_Finish : ERewardStatus.eRewardStatus_Not_Finish;
            list.Add(new SLevelupReward { LevelupRewardInfo = new SLevelupRewardSimple { levelID = level, flag = flag }, itemMap = Rewards(t, row, "Count", "TypeID") });
        }
        Send(ProtocolGame_METHOD.uMethodID_SendLevelupRewardList, o => vectorSLevelupReward.Write(o, list));
    }

    // the sign-in days of DayReward.Serial: the days signed are got, the next one can be got once a day
    [Handles(ProtocolGame_METHOD.uMethodID_requestDailyRewardList)]
    private void RequestDailyRewardList(Packet p)
    {
        if (Player == null) return;
        Table t = Tables.Get("DayReward.Serial");
        SDayReward reward = Wire.New<SDayReward>();
        mapIntInt vipDouble = new mapIntInt();
        bool signedToday = Player.LastSignDay == DayStart;
        reward.DayRewardSimple.dayID = Player.SignedDays + (signedToday ? 0 : 1);
        reward.DayRewardSimple.daytime = Now;
        foreach (string[] row in t.Rows)
        {
            int day = t.Int(row, "Day");
            reward.DayRewardSimple.dayRewardStatusVec.Add(day <= Player.SignedDays ? 2 : day == Player.SignedDays + 1 && !signedToday ? 1 : 0);
            mapIntInt items = new mapIntInt();
            foreach (var kv in DayRewards(t, row)) items[kv.Key] = kv.Value;
            reward.itemInfoSimpleMap[day] = items;
            vipDouble[day] = t.Int(row, "VipDouble");
        }
        Send(ProtocolGame_METHOD.uMethodID_SendDailyRewardList, o => { SDayReward.Write(o, reward); mapIntInt.Write(o, vipDouble); });
    }

    [Handles(ProtocolGame_METHOD.uMethodID_GetPlayerMail)]
    private void GetPlayerMail(Packet p)
    {
        if (Player == null) return;
        Send(ProtocolGame_METHOD.uMethodID_GetPlayerMailResult, o => vectorMailInfos.Write(o, Player.Mail));
    }

    // no PvE event is running: isEvent 0 and no times
    [Handles(ProtocolGame_METHOD.uMethodID_requestPVEActivity)]
    private void RequestPVEActivity(Packet p)
    {
        if (Player == null) return;
        SPVEActivityRelate relate = Wire.New<SPVEActivityRelate>();
        Send(ProtocolGame_METHOD.uMethodID_requestPVEActivityResult, o =>
        {
            for (int i = 0; i < 6; ++i) o.WriteInt(0);
            SPVEActivityRelate.Write(o, relate);
        });
    }
}
