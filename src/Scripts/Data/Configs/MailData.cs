/*
 * A DataSet row keyed by Type whose Num column says how many trailing integer columns, starting at
 * column 4, go into p.
 */
using System;
using UnityEngine;


public class MailData : DataSet
{
    public MailData() { }
    [Parse (0,true)]
    public int Type{ get; private set; }
    [Parse(1)]
     public string Title{ get; private set; }
     [Parse(2)]
     public string Content{ get; private set; }
     [Parse(3)]
    public int Num{ get; private set; }
     [Parse(-1)]
     public int[] p { get; private set; }
    protected override void PostParse(string[] _itemInfoList)
    {
        // With Num 2, p gets columns 4 and 5; with Num 0, p is not assigned.
        if (this.Num != 0)
        {
            p = new int[Num];
            for (int i = 0; i < p.Length; ++i)
            {
                p[i] = int.Parse(_itemInfoList[i + 4]);
            }
        }
    }
}
