/*
 * A single shared string-keyed store, GlobalDatas, that screens write into and read back later.
 * AddData and UpdateData both overwrite an existing key. Both getters return null or the type's
 * default when the key is absent.
 */
using System.Collections.Generic;

/// <summary>
/// Values kept between screens and server replies for the session.
/// </summary>
public class TempData
{
    public static TempData GlobalDatas = new TempData();

    private Dictionary<string, object> m_Datas = new Dictionary<string, object>();

    public void AddData(string key, object value)
    {
        m_Datas[key] = value;
    }

    public void UpdateData(string key, object value)
    {
        m_Datas[key] = value;
    }

    public bool HaveData(string key)
    {
        return m_Datas.ContainsKey(key);
    }

    public object GetData(string key)
    {
        object value;
        m_Datas.TryGetValue(key, out value);
        return value;
    }

    public T GetData<T>(string key)
    {
        object value;
        if (m_Datas.TryGetValue(key, out value))
        {
            // A value stored under another type makes this cast throw InvalidCastException instead
            // of returning the default.
            return (T)value;
        }
        return default(T);
    }

    public void RemoveData(string key)
    {
        m_Datas.Remove(key);
    }
}
