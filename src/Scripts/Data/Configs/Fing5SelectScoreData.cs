using UnityEngine;

/// <summary>
/// Row keyed by ID in column 0, holding a Score and a Gold value.
/// </summary>
public class Fing5SelectScoreData : DataSet
{
    public Fing5SelectScoreData() { }

    [Parse(0, true)]
    public int ID { get; private set; }
    [Parse(1)]
    public int Score { get; private set; }
    [Parse(2)]
    public int Gold { get; private set; }
}
