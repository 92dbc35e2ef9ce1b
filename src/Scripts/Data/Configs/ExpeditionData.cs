/*
 * A DataSet row for an expedition keyed by ID. After the columns are read, PostParse scales
 * LastTime and fills AddExp from DataManager.Instance.MissionReward, using Star as the key. That
 * table must be loaded before this one for AddExp to be set.
 */
using UnityEngine;
public class ExpeditionData : DataSet
{

    public ExpeditionData() { }
    [Parse(0, true)]
    public int ID
    {
        get;
        private set;
    }
    [Parse(7)]
    public string EName
    {
        get;
        private set;
    }
    [Parse(8)]
    public string Des
    {
        get;
        private set;
    }

    [Parse(-1)]
    public int AddExp
    {
        get;
        private set;
    }
    /// <summary>
    /// 星级别
    /// </summary>
    [Parse(1)]
    public int Star
    {
        get;
        private set;
    }
    /// <summary>
    /// 0羽 1金币 2灵石
    /// </summary>
    [Parse(3)]
    public int RewardID
    {
        get;
        private set;
    }
    /// <summary>
    /// 奖励数量
    /// </summary>
    [Parse(4)]
    public int RewardNum
    {
        get;
        private set;
    }
    /// <summary>
    /// 花费时间
    /// </summary>
    [Parse(5)]
    public int LastTime
    {
        get;
        private set;
    }
    protected override void PostParse(string[] _iteminfoList)
    {
        // Multiplies the column value by 60, so 5 in the table becomes 300.
        LastTime *= 60;
        if (DataManager.Instance.MissionReward.ContainsKey(Star))
        {
            // With no MissionReward entry for Star, AddExp keeps its default.
            UdpateExp(DataManager.Instance.MissionReward[Star]);
        }
    }

    public void UdpateExp(int exp)
    {
        AddExp = exp;
    }
}
