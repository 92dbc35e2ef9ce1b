/*
 * Maps a MergeID key to a MergeMaxNum value from column 2.
 */
using UnityEngine;
public class MergeData : DataSet
{
    public MergeData() { }

    [Parse(0, true)]
    public int MergeID { get; private set; }
    [Parse(2)]
    public int MergeMaxNum { get; private set; }
}
