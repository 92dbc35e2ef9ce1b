// Stand-in for the game's servers: achievements (achievement.basic) and the invite code. An achievement's criteria
// counter (keyed by its CriteriaEntry) is worked out from the character's state by its CriteriaType; it is complete
// when the counter reaches CriteriaValue, and its reward (RewardNum of RewardID) can then be taken once.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    // the counters and completed achievements this connection has told the client (null before the login sent them)
    private Dictionary<int, int> m_Criteria;
    private HashSet<int> m_Completed;

    // the counter of a criteria type: 1 campaign stages cleared, 2 heroes owned (cards, not their shards), 3 coin, 34/35 friends invited
    private static int Counter(Player pl, int criteriaType)
    {
        switch (criteriaType)
        {
            case 1: return pl.Cleared.Count(id => Tables.Get("maplist.basic").Int(Tables.Get("maplist.basic").Find(id), "MapTypeSub") == EMapType.eMapType_simplePvE);
            case 2: return pl.Cards.Where(c => Tables.Get("Props.General").Int(Tables.Get("Props.General").Find(c.ID), "ItemType") == 1).Select(c => c.ID).Distinct().Count();
            case 3: return (int)Math.Min(pl.Coin, int.MaxValue);
            case 34:
            case 35: return pl.Invites;
        }
        return 0;
    }

    // all of them at login; afterwards the counters that changed and the achievements newly complete
    public void SendAchievements(bool all)
    {
        Player pl = Player;
        if (pl == null || (!all && m_Criteria == null)) return;
        Table t = Tables.Get("achievement.basic");
        Dictionary<int, int> criteria = new Dictionary<int, int>();
        HashSet<int> completed = new HashSet<int>();
        foreach (string[] row in t.Rows)
        {
            int counter = Counter(pl, t.Int(row, "CriteriaType"));
            criteria[Math.Max(1, t.Int(row, "CriteriaEntry"))] = counter;
            if (counter >= Math.Max(1, t.Int(row, "CriteriaValue"))) completed.Add(t.Int(row, "Id"));
        }
        if (all)
        {
            mapCriteriaProgress progress = new mapCriteriaProgress();
            foreach (KeyValuePair<int, int> kv in criteria) progress[kv.Key] = new CriteriaProgress { ID = kv.Key, counter = kv.Value, lastdate = Now };
            mapCompletedAchievement done = new mapCompletedAchievement();
            foreach (int id in completed) done[id] = new SCompletedAchievementInfo { completedtime = Now, rewardflag = pl.AchievementsTaken.Contains(id) };
            Send(ProtocolGame_METHOD.uMethodID_SendmapCriteriaProgress, o => mapCriteriaProgress.Write(o, progress));
            Send(ProtocolGame_METHOD.uMethodID_SendmapCompletedAchievement, o => mapCompletedAchievement.Write(o, done));
        }
        else
        {
            foreach (KeyValuePair<int, int> kv in criteria)
            {
                int old;
                if (m_Criteria.TryGetValue(kv.Key, out old) && old == kv.Value) continue;
                CriteriaProgress progress = new CriteriaProgress { ID = kv.Key, counter = kv.Value, lastdate = Now };
                Send(ProtocolGame_METHOD.uMethodID_UpdateCriteriaProgress, o => CriteriaProgress.Write(o, progress));
            }
            foreach (int id in completed.Where(id => !m_Completed.Contains(id)))
            {
                int reward = t.Int(t.Find(id), "RewardID");
                Send(ProtocolGame_METHOD.uMethodID_SendCompleteAchievement, o => { EServerErrorType.Write(o, EServerErrorType.EST_NO_ERROR); o.WriteInt(id); o.WriteBool(false); o.WriteInt(reward); });
            }
        }
        m_Criteria = criteria;
        m_Completed = completed;
    }

    // taking a completed achievement's reward, once
    [Handles(ProtocolGame_METHOD.uMethodID_GetCompleteAchievement)]
    private void GetCompleteAchievement(Packet p)
    {
        int id = p.ReadInt();
        if (Player == null) return;
        Table t = Tables.Get("achievement.basic");
        string[] row = t.Find(id);
        int error = EServerErrorType.EST_NO_ERROR, reward = 0;
        if (row == null || Player.AchievementsTaken.Contains(id)
            || Counter(Player, t.Int(row, "CriteriaType")) < Math.Max(1, t.Int(row, "CriteriaValue")))
        {
            error = EServerErrorType.GameObjectNotExist;
        }
        else
        {
            reward = t.Int(row, "RewardID");
            Player.AchievementsTaken.Add(id);
            Player.Grant(reward, t.Int(row, "RewardNum"));
        }
        Send(ProtocolGame_METHOD.uMethodID_SendCompleteAchievement, o => { EServerErrorType.Write(o, error); o.WriteInt(id); o.WriteBool(error == EServerErrorType.EST_NO_ERROR); o.WriteInt(reward); });
        if (error != EServerErrorType.EST_NO_ERROR) return;
        SendMoney();
        SendBag();
    }

    // a new character names the one who invited it by that one's invite code (its character id): once, not itself
    [Handles(ProtocolGame_METHOD.uMethodID_InviteFriendCode)]
    private void InviteFriendCode(Packet p)
    {
        string code = p.ReadString().Trim();
        if (Player == null) return;
        Account inviter = World.ByUid(code);
        int error = EServerErrorType.EST_NO_ERROR;
        if (inviter == null || inviter.Player == null || inviter == Account || Player.Referrer.Length > 0) error = EServerErrorType.GameObjectNotExist;
        Send(ProtocolGame_METHOD.uMethodID_InviteFriendCodeResult, o => { EServerErrorType.Write(o, error); o.WriteString(error == EServerErrorType.EST_NO_ERROR ? code : string.Empty); });
        if (error != EServerErrorType.EST_NO_ERROR) return;
        Player.Referrer = code;
        inviter.Player.Invites++;
        if (inviter.Session != null && inviter.Session.Account == inviter) inviter.Session.SendAchievements(false);
    }
}
