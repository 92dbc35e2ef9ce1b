/*
 * A DataSet row keyed by card id whose two dictionaries are built in PostParse from ten fixed
 * columns rather than from Parse attributes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentCardData : DataSet
{
    public EquipmentCardData() { }
    [Parse(0, true)]
    public int CardID { get; private set; }

    [Parse(-1)]
    public Dictionary<int, int> EquipmentList { get; private set; }

    [Parse(-1)]
    public Dictionary<int, string> EquipmentBundleNameList { get; private set; }

    protected override void PostParse(string[] _itemInfoList)
    {
        if (EquipmentList == null)
        {
            EquipmentList = new Dictionary<int, int>();
        }
        EquipmentList.Clear();
        // Columns 1 to 5 hold equipment ids and columns 6 to 10 hold bundle names, and both go
        // under keys 5 to 9: column 1 and column 6 share key 5, so the two dictionaries line up by
        // key.
        for (int i = 1; i < 6; ++i)
        {
            int equipId = int.Parse(_itemInfoList[i]);
            EquipmentList.Add(i + 4, equipId);
        }

        if (EquipmentBundleNameList == null)
        {
            EquipmentBundleNameList = new Dictionary<int, string>();
        }
        EquipmentBundleNameList.Clear();

        for (int i = 6; i < 11; ++i)
        {
            String equipName = _itemInfoList[i];
            EquipmentBundleNameList.Add(i - 1, equipName);
        }
    }
}
