/*
 * Row keyed by Id in column 0, with a star count and a float PowerUp.
 */
using UnityEngine;

public class EquipmentStarData : DataSet
{
    public EquipmentStarData() { }

    [Parse(0, true)]
    public int Id { get; private set; }

    [Parse(1)]
    public int Star { get; private set; }
    [Parse(2)]
    public float PowerUp { get; private set; }
}
