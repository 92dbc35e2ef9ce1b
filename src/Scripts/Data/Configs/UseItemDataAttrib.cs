using UnityEngine;

/// <summary>
/// DevilFruit.basic: one attribute of an item per row, added to ItemData[Id].Attributes
/// </summary>
public class UseItemDataAttrib : DataSet
{
    public UseItemDataAttrib() { }

    [Parse(0, true)]
    public int Id { get; private set; }
    [Parse(1)]
    public int AttribType { get; private set; }
    [Parse(2)]
    public int Value { get; private set; }

    protected override void PostParse(string[] _itemInfoList)
    {
        if (DataManager.Instance.ItemData.ContainsKey(Id))
        {
            DataManager.Instance.ItemData[Id].Attributes[AttribType] = Value;
        }
    }
}
