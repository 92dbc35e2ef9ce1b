// Stand-in for the game's servers: the daily missions of missions.Sheet1 for the character's level (MinLevel..MaxLevel).
// The server's columns TrackType (GameEnum.MissionTrackType_*) and Count say what a mission counts and how many;
// the counts start again each day; a finished mission's reward (coin, gold, exp, prop) can be taken once that day.
// (No arena battle is settled here yet, so TrackType 9, a fight in the arena, is not counted.)
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Session
{
    public const int TrackCampaign = 1;   // GameEnum.MissionTrackType_PVE_Normal: campaign battles won
    public const int TrackDraw = 3, TrackDungeon = 6, TrackCardLevelUp = 17;   // _lottery, _PVE_EXP, _Random_CardLevelup
    private const int MissionGoing = 3, MissionFinished = 4, MissionTaken = 5;

    private void NewMissionDay()
    {
        if (Player.MissionDay == DayStart) return;
        Player.MissionDay = DayStart;
        Player.MissionCounts.Clear();
        Player.MissionsTaken.Clear();
    }

    private SDailyMissionTrackInfo Mission(string[] row)
    {
        Table t = Tables.Get("missions.Sheet1");
        SDailyMissionTrackInfo m = Wire.New<SDailyMissionTrackInfo>();
        m.id = m.missionId = t.Int(row, "Id");
        m.trackType = t.Int(row, "TrackType");
        m.Count = Math.Max(1, t.Int(row, "Count"));
        int done;
        Player.MissionCounts.TryGetValue(m.trackType, out done);
        m.nowCount = Math.Min(done, m.Count);
        m.state = Player.MissionsTaken.Contains(m.missionId) ? MissionTaken : m.nowCount >= m.Count ? MissionFinished : MissionGoing;
        if (t.Int(row, "CoinID") == 99999) m.coin = t.Int(row, "CoinNum");
        if (t.Int(row, "GoldID") == 100000) m.gold = t.Int(row, "GoldNum");
        m.exp = t.Int(row, "ExpNum");
        if (t.Int(row, "PropId") > 0) m.itemMap[t.Int(row, "PropId")] = t.Int(row, "PropNum");
        return m;
    }

    private IEnumerable<string[]> TodaysMissions()
    {
        Table t = Tables.Get("missions.Sheet1");
        return t.Rows.Where(r => t.Int(r, "MinLevel") <= Player.Level && Player.Level <= t.Int(r, "MaxLevel"));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_MissionListReq)]
    private void MissionListReq(Packet p)
    {
        if (Player == null) return;
        NewMissionDay();
        Player.Missions.Clear();
        foreach (string[] row in TodaysMissions()) Player.Missions.Add(new SAcceptMissionRelate { missionTrack = Mission(row) });
        Send(ProtocolGame_METHOD.uMethodID_MissionListAck, o => vectorSAcceptMissionRelate.Write(o, Player.Missions));
    }

    // one more of a kind done today: the missions that count it are sent again
    public void TrackMission(int trackType)
    {
        if (Player == null) return;
        NewMissionDay();
        int done;
        Player.MissionCounts.TryGetValue(trackType, out done);
        Player.MissionCounts[trackType] = done + 1;
        Table t = Tables.Get("missions.Sheet1");
        foreach (string[] row in TodaysMissions().Where(r => t.Int(r, "TrackType") == trackType))
        {
            SDailyMissionTrackInfo m = Mission(row);
            Send(ProtocolGame_METHOD.uMethodID_UpdateDailyMissionInfo, o => SDailyMissionTrackInfo.Write(o, m));
        }
    }

    [Handles(ProtocolGame_METHOD.uMethodID_CommitMissionReq)]
    private void CommitMissionReq(Packet p)
    {
        int id = p.ReadInt();
        if (Player == null) return;
        NewMissionDay();
        string[] row = TodaysMissions().FirstOrDefault(r => Tables.Get("missions.Sheet1").Int(r, "Id") == id);
        SDailyMissionTrackInfo m = row == null ? null : Mission(row);
        int error = m != null && m.state == MissionFinished ? EServerErrorType.EST_NO_ERROR : EServerErrorType.GameObjectNotExist;
        if (error == EServerErrorType.EST_NO_ERROR)
        {
            Player.MissionsTaken.Add(id);
            Player.Grant(99999, m.coin);
            Player.Grant(100000, m.gold);
            foreach (KeyValuePair<int, int> kv in m.itemMap) Player.Grant(kv.Key, kv.Value);
            m = Mission(row);
        }
        Send(ProtocolGame_METHOD.uMethodID_CommitMissionAck, o => { o.WriteInt(id); EServerErrorType.Write(o, error); });
        if (error != EServerErrorType.EST_NO_ERROR) return;
        Send(ProtocolGame_METHOD.uMethodID_UpdateDailyMissionInfo, o => SDailyMissionTrackInfo.Write(o, m));
        SendMoney();
        SendBag();
        GainExp(m.exp);
    }
}
