/// <summary>
/// Base for data built from a string row; ParseData does nothing unless a subclass overrides it.
/// </summary>
public class BaseData
{
    public BaseData() { }

    public BaseData(string[] itemInfoList) { }

    public int _id { get; protected set;}

    public virtual void ParseData(string[] _itemInfoList)
    {

    }
}
