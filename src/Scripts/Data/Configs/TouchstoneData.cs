using UnityEngine;

public class TouchstoneData : DataSet
{
    public TouchstoneData() { }

    /// <summary>
    /// the how-many-th exchange of the day
    /// </summary>
    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public int NeedGold { get; private set; }
    [Parse(2)]
    public int ChangeCoin { get; private set; }
}
