/*
 * A DataSet row keyed by Id, holding exp, energy, FriendAdd from column 9, and a Reward dictionary
 * that PostParse builds from three type and count column pairs.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerLevelData : DataSet
{
    public PlayerLevelData() { }    

    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public int Exp { get; private set; }
    [Parse(2)]
    public int Energy { get; private set; }
    [Parse(9)]
    public int FriendAdd { get; private set; }
    [Parse(-1)]
    public Dictionary<int,int> Reward { get; private set; }

    protected override void PostParse(string[] _itemInfoList)
    {
        Reward = new Dictionary<int, int>();
        for (int i = 0; i < 3; i++)
        {
            // Pair i sits in columns 2i+3 and 2i+4, that is 3/4, 5/6 and 7/8. Pairs whose type is
            // 0 or less are left out, and a repeated type makes Add throw.
            int type = int.Parse(_itemInfoList[i * 2 + 3]);
            int count = int.Parse(_itemInfoList[i * 2 + 4]);
            if (type > 0)
            {
                Reward.Add(type, count);
            }
        }
    }

    public override string ToString()
    {
        return "Id: " + Id.ToString();
    }
}
