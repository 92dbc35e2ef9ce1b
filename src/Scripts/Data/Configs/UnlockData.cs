using UnityEngine;

public class UnlockData : DataSet
{
    public UnlockData() { }

    /// <summary>
    /// player level or cleared map id
    /// </summary>
    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public int TutorialId { get; private set; }
}
