/*
 * Buff row with an id, the icon name from column 3 and the description from column 2.
 */
using UnityEngine;

public class BuffData : DataSet
{
    public BuffData()
    { }
    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(3)]
    public string IconName { get; private set; }
    [Parse(2)]
    public string Desc { get; private set; }

}
