/*
 * Reads rows of text columns into typed properties by reflection. ParseAttribute marks a property
 * with its column index or an inclusive column range. DataSet.Init scans the attributed public
 * properties of one type and builds a parser delegate for each into the static propList.
 * DataSet.ParseData then runs those delegates over one row and calls the PostParse hook. Because
 * propList and parseLength are static and shared by every subclass, Init must be called for a type
 * before its rows are parsed, and DeInit empties the list afterwards.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Linq;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 数据集 所有通过csv解析的数据 都可以继承此类
/// </summary>

[AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
public class ParseAttribute : System.Attribute
{
    /// <summary>
    /// First column read. Init skips any property whose offset is negative.
    /// </summary>
    public int offset = -1;
    /// <summary>
    /// Last column of a range, inclusive. It equals offset for single-column properties.
    /// </summary>
    public int offsetEnd = -1;
    /// <summary>
    /// Column stride, used only by the int[] reader. String lists and both dictionary readers
    /// always advance by one.
    /// </summary>
    public int step = 1;

    /// <summary>
    /// Marks the column whose value becomes keyInt or keyString for the row. Only the int, long and
    /// string readers use it.
    /// </summary>
    public bool isKey = false;
    public ParseAttribute(int _offset)
    {
        offset = _offset;
        offsetEnd = _offset;
    }
    public ParseAttribute(int _offset, bool _isKey)
    {
        offset = _offset;
        offsetEnd = _offset;
        isKey = _isKey;
    }
    public ParseAttribute(int _start, int _end)
    {
        offset = _start;
        offsetEnd = _end;
        step = 1;
    }
    public ParseAttribute(int _start, int _end, int _step)
    {
        offset = _start;
        offsetEnd = _end;
        step = _step;
    }
}
public class DataSet
{
    /// <summary>
    /// Filled from the isKey column during ParseData. They are reset to 0 and empty first, so a row
    /// without a key property keeps these defaults.
    /// </summary>
    public int keyInt;
    public string keyString;

    /// <summary>
    /// Caches the reflection data for one property together with the delegate that converts its
    /// columns and assigns the result.
    /// </summary>
    protected class PropListInfo
    {
        public delegate void ActionObj(DataSet _ds, string[] _lst, PropListInfo _info);
        public PropertyInfo prop;
        public ParseAttribute attr;
        public ActionObj action ;
    }
    /// <summary>
    /// Shared by all DataSet subclasses, it holds the parsers for whichever type Init processed
    /// last.
    /// </summary>
    protected static List<PropListInfo> propList = null;
    protected virtual void PostParse(string[] _itemInfoList)
    {
    }
    public virtual void ParseDuplicate(DataSet ds)
    {
    }
    /// <summary>
    /// A null row sets only the reset keys. Otherwise each delegate reads its columns in property
    /// order. Single-column readers index the row directly, so the row must have more than offset
    /// entries.
    /// </summary>
    public void ParseData(string[] _itemInfoList)
    {
        keyInt = 0;
        keyString = string.Empty;
        if (_itemInfoList == null)
        {
            return;
        }
        foreach (var prop in propList)
        {
            prop.action(this, _itemInfoList, prop);
        }
        PostParse(_itemInfoList);
    }

    /// <summary>
    /// Rebuilds propList for type t from those public properties that carry a ParseAttribute with a
    /// non-negative offset, choosing a reader by the exact property type. parseLength ends as the
    /// highest offsetEnd plus one; for example, attributes at 0, at 3 and over 5..9 give 10.
    /// </summary>
    public static void Init(Type t)
    {
        parseLength = 0;
        if (propList == null)
        {
            propList = new List<PropListInfo>();
        }
        propList.Clear();
        PropertyInfo[] propInfo = t.GetProperties();
        foreach (var item in propInfo)
        {
            ParseAttribute[] attrList = item.GetCustomAttributes(typeof(ParseAttribute), false) as ParseAttribute[];
            if (attrList == null || attrList.Length <= 0 || attrList[0].offset < 0)
            {
                continue;
            }
            parseLength = Math.Max(parseLength, attrList[0].offsetEnd + 1);


            PropListInfo info = new PropListInfo();
            info.prop = item;
            info.attr = attrList[0];

            if (item.PropertyType == typeof(Int32))     // int
            {
                info.action = (_ds, _lst, _info) =>
                    {
                        string number = _lst[_info.attr.offset];
                        // An empty cell reads as 0. int.Parse uses the current culture and throws
                        // on non-numeric text.
                        if (number == string.Empty)
                        {
                            number = "0";
                        }
                        int _int = int.Parse(number);
                        _info.prop.SetValue(_ds, _int, null);
                        if (_info.attr.isKey)
                        {
                            _ds.keyInt = _int;
                        }
                    };
            }
            else if (item.PropertyType == typeof(Int64))
            {
                info.action = (_ds, _lst, _info) =>
                {
                    string number = _lst[_info.attr.offset];
                    if (number == string.Empty)
                    {
                        number = "0";
                    }
                    Int64 _int = Int64.Parse(number);
                    _info.prop.SetValue(_ds, _int, null);
                    if (_info.attr.isKey)
                    {
                        // Only the low 32 bits of a long key go into keyInt, because the cast is
                        // unchecked by default.
                        _ds.keyInt = (int)_int;
                    }
                };
            }
            else if (item.PropertyType == typeof(int[]))    // int列表
            {
                info.action = (_ds, _lst, _info) =>
                {
                    List<int> _intList = new List<int>();

                    // Reads offset, offset+step and so on up to offsetEnd, stopping at the end of
                    // the row. For example, offset 2, end 8 and step 3 read columns 2, 5 and 8.
                    for (int i = _info.attr.offset; i <= _info.attr.offsetEnd  && i < _lst.Length; i += _info.attr.step)
                    {
                        string number = _lst[i];
                        if (number == string.Empty)
                        {
                            number = "0";
                        }
                        _intList.Add(int.Parse(number));
                    }
                    _info.prop.SetValue(_ds, _intList.ToArray(), null);
                };
            }
            else if (item.PropertyType == typeof(string)) // string
            {
                info.action = (_ds, _lst, _info) =>
                    {
                        string _string = _lst[_info.attr.offset];
                        if (_string == null)
                        {
                            _string = string.Empty;
                        }
                        // Literal backslash-n pairs in the cell become newlines, while keyString
                        // gets the text from before that replacement.
                        _info.prop.SetValue(_ds, _string.Replace(@"\n", "\n"), null);
                        if (_info.attr.isKey)
                        {
                            _ds.keyString = _string;
                        }
                    };
            }
            else if (item.PropertyType == typeof(List<string>) || item.PropertyType == typeof(string[]))  // string 列表
            {
                info.action = (_ds, _lst, _info) =>
                {
                    List<string> _strList = new List<string>();

                    for (int i = _info.attr.offset; i <= _info.attr.offsetEnd && i < _lst.Length; i++)
                    {
                        string _string = _lst[i];
                        if (_string == null)
                        {
                            _string = string.Empty;
                        }
                        _strList.Add(_string.Replace(@"\n", "\n"));
                    }
                    if (_info.prop.PropertyType == typeof(List<string>))
                    {
                        _info.prop.SetValue(_ds, _strList, null);
                    }
                    else
                    {
                        _info.prop.SetValue(_ds, _strList.ToArray(), null);
                    }
                };
            }
            else if (item.PropertyType == typeof(float))    // float
            {
                info.action = (_ds, _lst, _info) =>
                    {
                        string number = _lst[_info.attr.offset];
                        if (number == string.Empty)
                        {
                            number = "0";
                        }
                        _info.prop.SetValue(_ds, float.Parse(number, CultureInfo.InvariantCulture), null);
                    };
            }
            else if (item.PropertyType == typeof(bool))    // bool
            {
                info.action = (_ds, _lst, _info) =>
                {
                    string number = _lst[_info.attr.offset];
                    if (number == string.Empty)
                    {
                        number = "0";
                    }
                    // Any nonzero integer reads as true, and an empty cell as false.
                    bool _b = int.Parse(number) == 0 ? false : true;
                    _info.prop.SetValue(_ds, _b, null);
                };
            }
            else if (item.PropertyType == typeof(Dictionary<int, int>))    // Dictionary<int, int>
            {
                info.action = (_ds, _lst, _info) =>
                {
                    Dictionary<int, int> _dict = new Dictionary<int, int>();
                    for (int i = _info.attr.offset; i <= _info.attr.offsetEnd && i < _lst.Length ; i++)
                    {
                        string number = _lst[i];
                        if (number == string.Empty)
                        {
                            number = "0";
                        }
                        int _int = int.Parse(number);

                        // Keys are positions relative to offset, and only positive values are
                        // stored. For example, columns 5 to 7 holding "3", "" and "0" give {0: 3}.
                        if (_int > 0)
                        {
                            _dict[i - _info.attr.offset] = _int;
                        }

                    }
                    _info.prop.SetValue(_ds, _dict, null);
                };
            }
            else if (item.PropertyType == typeof(Dictionary<int, float>))    // Dictionary<int, float>
            {
                info.action = (_ds, _lst, _info) =>
                {
                    Dictionary<int, float> _dict = new Dictionary<int, float>();
                    for (int i = _info.attr.offset; i <= _info.attr.offsetEnd && i < _lst.Length ; i++)
                    {
                        string number = _lst[i];
                        if (number == string.Empty)
                        {
                            number = "0";
                        }
                        // Unlike the int dictionary, this stores every position in the range,
                        // zeros included.
                        _dict[i - _info.attr.offset] = float.Parse(number, CultureInfo.InvariantCulture);
                    }
                    _info.prop.SetValue(_ds, _dict, null);
                };
            }
            else
            {
                // Unsupported types are logged and get no delegate, so ParseData leaves those
                // properties at their default value.
                UnityEngine.Debug.LogError("DataSet not supported for property type: " + item.PropertyType + " Property name: " + item.Name);
            }

            if (info.action != null)
            {
                propList.Add(info);
            }
        }

    }
    /// <summary>
    /// Number of columns the current type's attributes reach; it is 0 after DeInit.
    /// </summary>
    public static int parseLength { get; protected set; }
    public static void DeInit()
    {
        parseLength = 0;
        propList.Clear();
    }
}
