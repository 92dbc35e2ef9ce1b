/*
 * One config row for each VIP level, listing the limits and counts that level grants, with each
 * property tagged by Parse with its field position in the row. PlayerInfomation.MineMaxNum looks
 * up a row by the player's VIPLevel and returns 0 when no row exists for that level.
 */
using UnityEngine;

public class VIPnewVIPData : DataSet
{
    public VIPnewVIPData() { }

    [Parse(0, true)]
    public int VipLevel { get; private set; }
    [Parse(1)]
    public int BuyLevelAttackNum { get; private set; }
    [Parse(2)]
    public int LsReset { get; private set; }
    [Parse(3)]
    public int LsReWard { get; private set; }
    [Parse(4)]
    public int GoldShortTime { get; private set; }
    /// <summary>
    /// 1 sweep, 2 super sweep
    /// </summary>
    [Parse(5)]
    public int Sweeping { get; private set; }
    [Parse(6)]
    public int BuyHopeNum { get; private set; }
    [Parse(7)]
    public int TouchStone { get; private set; }
    [Parse(8)]
    public int RaidbossNum { get; private set; }
    [Parse(9)]
    public int MineMaxNum { get; private set; }
    [Parse(10)]
    public int ArenaAttackNum { get; private set; }
    [Parse(11)]
    public int EmployeMaxNum { get; private set; }
    [Parse(12)]
    public int SweepingTicket { get; private set; }
}
