/*
 * Holds one equipment item's static definition, built either from a split text row by ParseData or
 * from an SEquipmentPrototype. The prototype constructor copies the ID and names and leaves the
 * stat block to Set. On the prototype path EquipType and Rarity stay 0 and Attribute stays the
 * empty map created at declaration, because only the row path fills them.
 */
using System.Collections.Generic;
using System.Globalization;
using System;

public class EquipmentData : BaseData
{
    public EquipmentData() { }

    public EquipmentData(string[] itemInfoList)
        : base()
    {
        ParseData(itemInfoList);
    }

    public EquipmentData(SEquipmentPrototype data)
    {
        Id = data.ID;

        BundleName = data.Bundlename;
        Name = data.EquipName;

        Set(data);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }
    public string BundleName { get; private set; }
    public int EquipType { get; private set; }
    public int Rarity { get; private set; }

    public float HP { get; private set; }
    public float ATK { get; private set; }
    public float DEF { get; private set; }
    public float MATK { get; private set; }
    public float MDEF { get; private set; }
    public float CRT { get; private set; }
    public float DODGE { get; private set; }

    public float HPBase { get; private set; }
    public float ATKBase { get; private set; }
    public float DEFBase { get; private set; }
    public float MATKBase { get; private set; }
    public float MDEFBase { get; private set; }

    /// <summary>
    /// Starts as an empty map, so it is not null even when the object is built from a prototype or
    /// with the empty constructor.
    /// </summary>
    public Dictionary<int, float> Attribute = new Dictionary<int, float>();

    /// <summary>
    /// Reads fixed columns 0 to 17, so the row needs at least 18 entries; stats parse with the
    /// invariant culture.
    /// </summary>
    public override void ParseData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Name = itemInfoList[1];
        BundleName = itemInfoList[2];
        // EquipType and Rarity go through EParse, so an empty cell yields 0 instead of throwing.
        EquipType = EParse(itemInfoList[3]);
        Rarity = EParse(itemInfoList[4]);

        HP = float.Parse(itemInfoList[5], CultureInfo.InvariantCulture);
        ATK = float.Parse(itemInfoList[6], CultureInfo.InvariantCulture);
        DEF = float.Parse(itemInfoList[7], CultureInfo.InvariantCulture);
        MATK = float.Parse(itemInfoList[8], CultureInfo.InvariantCulture);
        MDEF = float.Parse(itemInfoList[9], CultureInfo.InvariantCulture);
        CRT = float.Parse(itemInfoList[10], CultureInfo.InvariantCulture);
        DODGE = float.Parse(itemInfoList[11], CultureInfo.InvariantCulture);

        HPBase = float.Parse(itemInfoList[12], CultureInfo.InvariantCulture);
        ATKBase = float.Parse(itemInfoList[13], CultureInfo.InvariantCulture);
        DEFBase = float.Parse(itemInfoList[14], CultureInfo.InvariantCulture);
        MATKBase = float.Parse(itemInfoList[15], CultureInfo.InvariantCulture);
        MDEFBase = float.Parse(itemInfoList[16], CultureInfo.InvariantCulture);

        Attribute = new Dictionary<int, float>();
        // Uses the same '+'-separated alternating key/value format as CardData: "2+10" gives {2:
        // 10}. An empty column leaves the map empty, and an odd number of parts throws.
        if (itemInfoList[17].Length > 0)
        {
            string[] tmpVal = itemInfoList[17].Split('+');
            for (int i = 0; i < tmpVal.Length; i += 2)
            {
                int key = int.Parse(tmpVal[i]);
                float val = float.Parse(tmpVal[i + 1], CultureInfo.InvariantCulture);
                Attribute[key] = val;
            }
        }

        _id = Id;
    }

    /// <summary>
    /// Overwrites only the twelve stat values; identity, type, rarity and Attribute are left as
    /// they are.
    /// </summary>
    public void Set(SEquipmentPrototype data)
    {
        HP = data.HP;
        ATK = data.ATK;
        DEF = data.DEF;
        MATK = data.MATK;
        MDEF = data.MDEF;
        CRT = data.CRI;
        DODGE = data.FLEE;

        HPBase = data.HP1;
        ATKBase = data.ATK1;
        DEFBase = data.DEF1;
        MATKBase = data.MATK1;
        MDEFBase = data.MDEF1;
    }

    /// <summary>
    /// Non-empty text must still be a valid integer, or int.Parse throws.
    /// </summary>
    int EParse(string eStr)
    {
        if (eStr.Length > 0)
            return int.Parse(eStr);
        else
            return 0;
    }

    public override string ToString()
    {
        return "Id: " + Id.ToString() + " Name " + Name;
    }
}
