/*
 * Clan level row keyed by Level, with the needed experience and member count; ToString labels the
 * level as Id.
 */
using UnityEngine;

/// <summary>
/// 幫會升級配置資料
/// </summary>
public class ClanData : DataSet
{
    /// <summary>
    /// 幫會升級配置資料構造
    /// </summary>
    public ClanData()
    { }

    [Parse(0, true)]
    public int Level { get; private set; }
    [Parse(1)]
    public int NeedExp { get; private set; }
    [Parse(2)]
    public int Member { get; private set; }
    public override string ToString()
    {
        return "Id: " + Level.ToString();
    }
}
