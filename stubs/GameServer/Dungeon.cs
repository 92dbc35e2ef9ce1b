// Stand-in for the game's servers: the timed dungeons (mapswitch.Sheet1). A dungeon of Timetype 1 is open on the
// weekdays listed in Specifictime (1 Monday .. 7 Sunday, UTC) until the day ends; the client hears which are open
// (with their end) and which open next (with their start) as On_UpdateMapOpenInfo, and the last stage cleared of each
// dungeon as On_UpdateMapLevelInfo.
using System.Linq;

public partial class Session
{
    private static int Weekday(long time)
    {
        return ((int)System.DateTimeOffset.FromUnixTimeSeconds(time).DayOfWeek + 6) % 7 + 1;
    }

    private static int[] OpenDays(string[] row)
    {
        return row[2].Split('+').Select(int.Parse).ToArray();
    }

    // whether a map's dungeon (its base map in mapswitch) is open now; maps not in mapswitch always are
    private static bool DungeonOpen(int map)
    {
        Table maps = Tables.Get("maplist.basic"), timed = Tables.Get("mapswitch.Sheet1");
        string[] row = maps.Find(map);
        string[] dungeon = row == null ? null : timed.Find(maps.Int(row, "BaseMapID"));
        return dungeon == null || OpenDays(dungeon).Contains(Weekday(Now));
    }

    // each dungeon's last stage cleared (by its base map): the stage after it opens
    public void SendDungeonLevels()
    {
        Table maps = Tables.Get("maplist.basic");
        mapIntInt levels = new mapIntInt();
        foreach (int map in Player.Cleared.Where(id => maps.Int(maps.Find(id), "MapTypeSub") == EMapType.eMapType_Event).OrderBy(id => id))
        {
            levels[maps.Int(maps.Find(map), "BaseMapID")] = map;
        }
        Send(ProtocolGame_METHOD.uMethodID_UpdateMapLevelInfo, o => mapIntInt.Write(o, levels));
    }

    [Handles(ProtocolGame_METHOD.uMethodID_RequestMapInfoData)]
    private void RequestMapInfoData(Packet p)
    {
        if (Player == null) return;
        Table timed = Tables.Get("mapswitch.Sheet1");
        mapIntInt open = new mapIntInt(), next = new mapIntInt();
        long today = DayStart;
        foreach (string[] row in timed.Rows.Where(r => timed.Int(r, "Timetype") == 1))
        {
            int[] days = OpenDays(row);
            if (days.Contains(Weekday(today))) open[timed.Int(row, "BaseMapId")] = (int)(today + 86400);
            else
            {
                int ahead = Enumerable.Range(1, 7).First(d => days.Contains(Weekday(today + d * 86400L)));
                next[timed.Int(row, "BaseMapId")] = (int)(today + ahead * 86400L);
            }
        }
        Send(ProtocolGame_METHOD.uMethodID_UpdateMapOpenInfo, o => { mapIntInt.Write(o, open); mapIntInt.Write(o, next); });
    }
}
