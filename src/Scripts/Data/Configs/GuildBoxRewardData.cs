/*
 * A DataSet row keyed by Id, holding a BoxDrop string, a NextId and two ActiveNeed values;
 * ToString prints only the Id.
 */
using UnityEngine;


public class GuildBoxRewardData : DataSet
{

    public GuildBoxRewardData() { }

    [Parse(0, true)]
    public int Id { get; private set; }

    [Parse(1)]
    public string BoxDrop { get; private set; }

    [Parse(2)]
    public int NextId { get; private set; }


    [Parse(3)]
    public int ActiveNeed { get; private set; }


    [Parse(4)]
    public int ActiveNeedCount { get; private set; }

    public override string ToString()
    {
        return "Id: " + Id.ToString();
    }
}
