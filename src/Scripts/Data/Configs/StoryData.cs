using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// story.Text: the lines of one plot share its key (map id * 10, +1 after the battle)
/// </summary>
public class StoryData : DataSet
{
    public StoryData() { }

    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public string Name { get; private set; }
    [Parse(2)]
    public string Text { get; private set; }
    [Parse(-1)]
    public List<StoryData> Lines { get; private set; }

    protected override void PostParse(string[] _itemInfoList)
    {
        Lines = new List<StoryData>();
        Lines.Add(this);
    }

    public override void ParseDuplicate(DataSet ds)
    {
        Lines.Add(ds as StoryData);
    }
}
