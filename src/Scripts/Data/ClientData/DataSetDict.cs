/*
 * Loads tab-separated config tables into dictionaries keyed by an int id. DataDict.ParseData gets
 * the rows from ResourceManager.LoadText, empties the dictionary and calls the Init hook. It then
 * passes each row from index 3 onward to DoParse as tab-split cells, calls DeInit, and returns the
 * version that LoadText wrote. The three subclasses differ in what a row becomes and in how a
 * repeated key is handled: DataSetDict merges it into the stored entry, CommonDataDict logs a
 * warning and keeps the first, and DataSetDictInt silently keeps the first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class DataDict<T> : Dictionary<int, T>
{
    protected abstract void DoParse(String[] _itemList);
    protected abstract int GetParseLength();

    protected DataDict() { }

    protected virtual void Init() { }
    protected virtual void DeInit() { }

   public int ParseData(String _fileName)
    {
        int version = 0;
        String[] rowsList = ResourceManager.LoadText(_fileName, ref version) ;
        this.Clear();
        Init();
        int length = GetParseLength();
        // Rows 0 to 2 are never handed to DoParse; data starts on the fourth row.
        const int StartLine = 3;

        for (int row = StartLine; row < rowsList.Length; ++row)
        {
            String[] itemList = rowsList[row].Split(new char[] { '\t' });
            DoParse(itemList);
        }
        DeInit();
        return version;
    }
}

public class DataSetDict<T> : DataDict<T> where T : DataSet, new()
{
    public DataSetDict() { }

    protected override void Init()
    {
        // DataSet.Init and DataSet.DeInit are static and bracket the row loop, so whatever they
        // set up lives on DataSet rather than in this dictionary.
        DataSet.Init(typeof(T));
    }

    protected override int GetParseLength()
    {
        return DataSet.parseLength;
    }

    protected override void DoParse(String[] _itemList)
    {
        T temp = new T();
        temp.ParseData(_itemList);

        // A later row with the same keyInt is not stored; the existing entry's ParseDuplicate
        // receives it instead.
        if (!ContainsKey(temp.keyInt))
        {
            Add(temp.keyInt, temp);
        }
        else
        {
            (this[temp.keyInt] as T).ParseDuplicate(temp);
            temp = null;
        } 
    }

    protected override void DeInit()
    {
        DataSet.DeInit();
    }
}

public class CommonDataDict<T> : DataDict<T> where T : BaseData, new()
{
    public CommonDataDict() { }

    protected override void DoParse(String[] _itemList)
    {
        T temp = new T();
        temp.ParseData(_itemList);
        if (!ContainsKey(temp._id))
        {
            Add(temp._id, temp);
        }
        else
        {
            Debug.LogWarning("Duplicate data found in ");
        }
    }

    protected override int GetParseLength()
    {
        if (typeof(T) == typeof(CardData))
        {
            return 28;
        }
        else if (typeof(T) == typeof(BattleWaveData))
        {
            return 7;
        }
        else if (typeof(T) == typeof(EquipmentData))
        {
            return 18;
        }
        else if (typeof(T) == typeof(ModelData))
        {
            return 15;
        }
        else if (typeof(T) == typeof(MonsterData))
        {
            return 13;
        }
        else if (typeof(T) == typeof(SkillData))
        {
            return 21;
        }
        else
        {
            return 1;
        }
    }
}

public class DataSetDictInt : DataDict<int> 
{
    private int __keyOffset = 0;
    private int __valueOffset = 1;

    public DataSetDictInt() { }
    public int ParseData(String _fileName, int keyOffset, int valueOffset)
    {
        // The offsets stay set after this call, so a later plain ParseData(fileName) reuses them.
        __keyOffset = keyOffset;
        __valueOffset = valueOffset;
        return ParseData(_fileName);
    }

    protected override void DoParse(String[] _itemList)
    {
        int __key = int.Parse(_itemList[__keyOffset]);
        int __value = int.Parse(_itemList[__valueOffset]);
        if (!ContainsKey(__key))
        {
            Add(__key, __value);
        }
    }

    protected override int GetParseLength()
    {
        return 2;
    }
}
