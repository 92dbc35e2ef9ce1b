/*
 * Star row mapping an id to its star count, shard requirement and float PowerUp value, read from
 * columns 0 to 3.
 */
using UnityEngine;

public class CardStarData : DataSet
{
    public CardStarData()
	{}
	[Parse(0, true)]
	public int Id 	    { get; private set; }
	[Parse(1)]
	public int Star 	        { get; private set; }
    [Parse(2)]
    public int NeedShard { get; private set; }
    [Parse(3)]
    public float PowerUp { get; private set; }

}
