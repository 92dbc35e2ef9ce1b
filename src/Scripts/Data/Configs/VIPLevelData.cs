/*
 * Config row for each VIP level: the level and its spend threshold.
 */
using UnityEngine;

public class VIPLevelData : DataSet
{
    public VIPLevelData() { }

    [Parse(0, true)]
    public int VipLevel { get; private set; }
    [Parse(1)]
    public int SpendMoney { get; private set; }
}
