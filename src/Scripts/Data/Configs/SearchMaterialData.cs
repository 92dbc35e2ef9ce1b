/*
 * A DataSet row keyed by Id that pairs a CardId with a MapList dictionary and eleven integer
 * columns, 7 to 17. MapList is the only property whose Parse attribute carries two numbers (3 and
 * 6), and no property here reads column 2.
 */
using System.Collections.Generic;
using UnityEngine;
public class SearchMaterialData : DataSet
{
    public SearchMaterialData() { }
    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public int CardId { get; private set; }

    /// <summary>
    /// 地图名字+难度+次数|地图名字+难度+次数
    /// </summary>
    [Parse(3, 6)]
    public Dictionary<int, int> MapList { get; private set; }

    /// <summary>
    /// Columns 7 to 17 each map to one int property, in declaration order.
    /// </summary>
    [Parse(7)]
    public int RAIDBOSS { get; private set; }
    [Parse(8)]
    public int RAIDshop { get; private set; }
    [Parse(9)]
    public int PVPshop { get; private set; }
    [Parse(10)]
    public int Lsshop { get; private set; }
    [Parse(11)]
    public int Gshop { get; private set; }
    [Parse(12)]
    public int Daily { get; private set; }
    [Parse(13)]
    public int Summon { get; private set; }

    [Parse(14)]
    public int GPVE { get; private set; }


    [Parse(15)]
    public int VipShop { get; private set; }
    [Parse(16)]
    public int GuildBOSS { get; private set; }

    [Parse(17)]
    public int V15 { get; private set; }
}
