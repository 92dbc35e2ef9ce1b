/*
 * A DataSet row keyed by ID whose Content list is built in PostParse from a JSON array in column
 * 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftData : DataSet
{
    public GiftData() { }

    [Parse(0, true)]
    public int ID { get; private set; }

    [Parse(-1)]
    public List<int[]> Content { get; private set; }

    protected override void PostParse(string[] _itemInfoList)
    {
        this.Content = new List<int[]>();
        JSONArray itemArray = JSONConvert.DeserializeArray(_itemInfoList[1]);
        foreach (JSONObject item in itemArray)
        {
            // Array elements lacking either an "id" or a "count" key are skipped; the rest become
            // [id, count] pairs.
            if (item.ContainsKey("id") && item.ContainsKey("count"))
            {
                int[] itemEle = new int[2];
                itemEle[0] = int.Parse(item["id"].ToString());
                itemEle[1] = int.Parse(item["count"].ToString());
                this.Content.Add(itemEle);
            }
        }
    }
}
