// Stand-in for the game's servers: the star chests of a campaign chapter (mapstar.reward: chapter, chest index,
// stars needed, reward). A chapter's stars count its stages won in any difficulty (as MapTool.MapStarNum does);
// a chest is paid once when they reach its StarNum.
using System.Linq;

public partial class Player
{
    public readonly StarRewardMap StarRewardsTaken = new StarRewardMap();   // by chapter, the chest indexes claimed
}

public partial class Session
{
    // the chests of every chapter and those this character has claimed
    public void SendStarRewards()
    {
        Table t = Tables.Get("mapstar.reward");
        StarRewardDataMap data = new StarRewardDataMap();
        foreach (string[] row in t.Rows.OrderBy(r => t.Int(r, "Index")))
        {
            int map = t.Int(row, "MapId");
            if (!data.ContainsKey(map)) data[map] = new VectorStarRewardData();
            data[map].Add(new SMapStarRewardData { starNum = t.Int(row, "StarNum"), rewardID = t.Int(row, "RewardId"), rewardNum = t.Int(row, "RewardNum") });
        }
        Player pl = Player;
        Send(ProtocolGame_METHOD.uMethodID_UpdateMapStarRewardData, o => StarRewardDataMap.Write(o, data));
        Send(ProtocolGame_METHOD.uMethodID_SendMapStarRewardInfo, o => StarRewardMap.Write(o, pl.StarRewardsTaken));
    }

    private int ChapterStars(int chapter)
    {
        Table maps = Tables.Get("maplist.basic");
        return maps.Rows.Where(r => maps.Int(r, "BaseMapID") == chapter).Select(r => maps.Int(r, "Id"))
            .SelectMany(id => new[] { id, id + 10000, id + 20000 })
            .Count(id => { int s; return Player.MapStars.TryGetValue(id, out s) && s > 0; });
    }

    // GetMapStarReward(chapter, chest index 1..3)
    [Handles(ProtocolGame_METHOD.uMethodID_GetMapStarReward)]
    private void GetMapStarReward(Packet p)
    {
        int map = p.ReadInt(), index = p.ReadInt();
        if (Player == null) return;
        Table t = Tables.Get("mapstar.reward");
        string[] row = t.Rows.FirstOrDefault(r => t.Int(r, "MapId") == map && t.Int(r, "Index") == index);
        int error = 0;
        if (!Player.StarRewardsTaken.ContainsKey(map)) Player.StarRewardsTaken[map] = new vectorInt();
        vectorInt taken = Player.StarRewardsTaken[map];
        if (row == null || taken.Contains(index)) error = EServerErrorType.GameObjectNotExist;
        else if (ChapterStars(map) < t.Int(row, "StarNum")) error = ErrNotCleared;
        if (error == 0)
        {
            taken.Add(index);
            Player.Grant(t.Int(row, "RewardId"), t.Int(row, "RewardNum"));
            SendMoney();
            SendBag();
            SendStarRewards();
        }
        Send(ProtocolGame_METHOD.uMethodID_GetMapStarRewardResult, o => { EServerErrorType.Write(o, error); o.WriteInt(map); o.WriteInt(index); });
    }
}
