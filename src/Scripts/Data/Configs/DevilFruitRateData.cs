/*
 * Maps a level key in column 0 to a float ratio.
 */
using UnityEngine;

public class DevilFruitRateData : DataSet
{
    public DevilFruitRateData() { }

    [Parse(0, true)]
    public int Level { get; private set; }
    [Parse(1)]
    public float Ratio { get; private set; }

}
