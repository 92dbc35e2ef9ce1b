/*
 * Maps an id key in column 0 to a money amount in column 1.
 */
using UnityEngine;

public class EquipmentLevelupCostData : DataSet
{
    public EquipmentLevelupCostData() { }
    [Parse(0, true)]
    public int ID { get; private set; }
    [Parse(1)]
    public int Money { get; private set; }
}
