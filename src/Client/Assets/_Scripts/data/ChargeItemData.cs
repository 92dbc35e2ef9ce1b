/*
 * Holds a purchasable item row and derives three flags from Value. PostParse re-reads Id, Value
 * and Price straight from columns 0 to 2. It then sets IsMonthCard for Value 1024 or 1025,
 * IsNormalSingleMonthCard only for 1024 and IsNormalForeverMonthCard only for 1025.
 */
using UnityEngine;

/// <summary>
/// 充值显示物品资料
/// </summary>
public class ChargeItemData : DataSet
{
    /// <summary>
    /// 充值显示物品资料構造
    /// </summary>
    public ChargeItemData()
    { }
    /// <summary>
    /// 物品配置  编号
    /// </summary>
    [Parse(0, true)]
    public int Id { get; private set; }
    /// <summary>
    /// Android价格
    /// </summary>
    [Parse(1)]
    public int Value { get; private set; }
    /// <summary>
    /// 充值價錢
    /// </summary>
    [Parse(2)]
    public string Price { get; private set; }

    [Parse(-1)]
    public bool IsNormalSingleMonthCard { get; private set; }

    [Parse(-1)]
    public bool IsNormalForeverMonthCard { get; private set; }

    [Parse(-1)]
    public bool IsMonthCard { get; private set; }

    protected override void PostParse(string[] _itemInfoList)
    {
        // int.Parse throws if column 0 or 1 is not integer text.
        Id = int.Parse(_itemInfoList[0]);
        Value = int.Parse(_itemInfoList[1]);
        Price = _itemInfoList[2];

        // For example, Value 1025 makes IsMonthCard and IsNormalForeverMonthCard true and
        // IsNormalSingleMonthCard false.
        if (Value == 1024 || Value == 1025)
        { IsMonthCard = true; }
        else
        { IsMonthCard = false; }

        if (Value == 1024)
        { IsNormalSingleMonthCard = true; }
        else
        { IsNormalSingleMonthCard = false; }

        if (Value == 1025)
        { IsNormalForeverMonthCard = true; }
        else
        { IsNormalForeverMonthCard = false; }
    }
    public override string ToString()
    {
        return "Id: " + Id.ToString();
    }
}
