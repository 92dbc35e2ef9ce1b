/*
 * Draw settings row: an id, a draw type, a number and a gold cost, read from columns 0 to 3.
 */
using System;
 

/// <summary>
/// 盟会转盘随机数的数据转表
/// </summary>
public class ConversionNumChangeData:DataSet
{

    public ConversionNumChangeData() { }

    [Parse(0, true)]
    public int ID { get; private set; }   //编号
    [Parse(1)]
    public int Type { get; private set; }  //转盘抽取類型
    [Parse(2)]
    public int Num { get; private set; }   //抽卡數值
    [Parse(3)]
    public int NeedGold { get; private set; }  //抽卡需要幣數
}
