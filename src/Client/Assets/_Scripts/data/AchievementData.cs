/*
 * Holds one achievement row parsed by column index through Parse attributes; columns are read out
 * of order and some are skipped. ReceiveType uses index -1 and stays settable from outside. After
 * parsing, PostParse raises non-positive criteria values to 1.
 */
using UnityEngine;

public class AchievementData : DataSet
{
    public AchievementData()
    { }
    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public string Name { get; private set; }
    [Parse(2)]
    public string Description { get; private set; }
    [Parse(4)]
    public int Category { get; private set; }
    [Parse(3)]
    public int Point { get; private set; }
    [Parse(5)]
    public int CriteriaType { get; private set; }
    [Parse(6)]
    public int CriteriaEntry { get; private set; }
    [Parse(9)]
    public int CriteriaValue { get; private set; }
    [Parse(10)]
    public int RewardNum { get; private set; }
    [Parse(13)]
    public int RewardID { get; private set; }
    [Parse(11)]
    public bool AppleCenter { get; private set; }
    [Parse(12)]
    public string AndroidID { get; private set; }
    [Parse(14)]
    public int IsShow { get; private set; }
    [Parse(15)]
    public int Class { get; private set; }
    [Parse(-1)]
    public int ReceiveType { get;  set; }
    /// <summary>
    /// Keeps CriteriaEntry and CriteriaValue at least 1, so 0 or -5 becomes 1.
    /// </summary>
    protected override void PostParse(string[] _itemInfoList)
    {
        if (CriteriaEntry <= 0)
            CriteriaEntry = 1;
        if (CriteriaValue <= 0)
            CriteriaValue = 1;
    }
    public override string ToString()
    {
        return "AchievementId: " + Id.ToString();
    }
}
