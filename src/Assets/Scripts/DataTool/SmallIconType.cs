// The currency icons and amounts of PlayerInfoDataTool.GetSmallIcon / GetMoney (the label markup [coin], [gold] …).
public class SmallIconType
{
    // 1 [coin], 2 [gold], 3 [mpvp], 4 [mraid], 5 [mlost], 6 [hope], 7 soul, 8 [GL], 9 [GD]
    public static class Type
    {
        public const int GOLD = 2;
        public const int LivelinessIcon = 8;
        public const int DedicateIcon = 9;
    }

    public static readonly SmallIconType Money = new SmallIconType(1);
    public static readonly SmallIconType HOPE = new SmallIconType(6);

    int _value;
    public SmallIconType(int v)
    {
        _value = v;
    }
    public int Get() { return _value; }
    public void Set(int v) { _value = v; }
}

// Where an item can be found (FindWaySource values; PlayerInfoDataTool.FindWayDataID).
public class FindWayType
{
    int _value;
    public FindWayType()
    {
        _value = 0;
    }
    public FindWayType(int v)
    {
        _value = v;
    }
    public int Get() { return _value; }
}

// What a gold purchase buys (ConversionNumChangeData.Type): 0 hope, 1 PvE map attempts, 2 arena attempts,
// 3 boss attempts, 4 lost island reset.
public class ConversionType
{
    int _value;
    public ConversionType(int v)
    {
        _value = v;
    }
    public int Get() { return _value; }
}
