using UnityEngine;

/// <summary>
/// Maps an id key in column 0 to a Gold amount.
/// </summary>
public class Fing5OpenCardData : DataSet
{
    public Fing5OpenCardData() { }

    [Parse(0, true)]
    public int ID { get; private set; }
    [Parse(1)]
    public int Gold { get; private set; }
}
