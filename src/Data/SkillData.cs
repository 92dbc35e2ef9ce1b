/*
 * Holds one skill level's definition, built either from a split text row by ParseData or from an
 * SSkillPrototype. The prototype constructor sets identity, a level-suffixed name and the
 * description, then hands the numeric fields to Set. Both paths turn literal backslash-n sequences
 * in the description into real line breaks. CostEnergy, UseRange, UpgradeCost and the break fields
 * are filled only by the row path.
 */
using System.Collections.Generic;
using System;
using System.Globalization;

public class SkillData : BaseData
{
    public SkillData() { }

    public SkillData(string[] itemInfoList)
        : base()
    {
        ParseData(itemInfoList);
    }

    public SkillData(SSkillPrototype data)
    {
        Id = (int)data.ID;
        // The level suffix is the last three digits of Id: Id 10003 gives "Name Lv3", and 20150
        // gives "Name Lv150".
        Name = string.Format("{0} Lv{1}", data.Name, Id % 1000);
        BundleName = data.BundleName;
        Level = (int)data.Level;
        // Replaces the two-character text \n with a newline character.
        Des = data.Des.Replace("\\n", "\n");

        Set(data);

        _id = Id;
    }
    public int Id { get; private set; }
    public string Name { get; private set; }
    public string BundleName { get; private set; }
    public int Level { get; private set; }
    public int Cooldown { get; private set; }

    public string Des { get; private set; }
    public int UseType { get; private set; }

    public int SkillType { get; private set; }
    public int SubType { get; private set; }
    public int SkillAttribute { get; private set; }
    public float Param1 { get; private set; }
    public int Param1Add { get; private set; }
    public float Param2 { get; private set; }
    public int Time { get; private set; }
    public int ElementType { get; private set; }

    public List<int> UpgradeCost { get; private set; }
    public int UpgradeMaterial { get; private set; }

    public int NextLevel { get; private set; }

    public int EffectActiveType { get; private set; }
    public int EffectType { get; private set; }
    public float EffectParam { get; private set; }
    public int EffectTime { get; private set; }

    public int HitRate { get; private set; }
    public int Range { get; private set; }
    public int UseRange { get; private set; }

    public int BreakType { get; private set; }
    public int BreakParam { get; private set; }

    public int CostEnergy { get; private set; }

    public int StartCD { get; private set; }

    /// <summary>
    /// Reads columns 0 to 19 and 21 to 24, so the row needs at least 25 entries. Cooldown comes
    /// from column 4 and the description from column 5.
    /// </summary>
    public override void ParseData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Name = itemInfoList[1];
        BundleName = itemInfoList[2];
        Level = int.Parse(itemInfoList[3]);
        Des = itemInfoList[5].Replace("\\n", "\n");
        Cooldown = int.Parse(itemInfoList[4]);
        UseType = int.Parse(itemInfoList[6]);

        SkillType = int.Parse(itemInfoList[7]);
        SubType = int.Parse(itemInfoList[8]);
        SkillAttribute = int.Parse(itemInfoList[9]);
        Param1 = float.Parse(itemInfoList[10], CultureInfo.InvariantCulture);
        Param1Add = int.Parse(itemInfoList[11]);
        Param2 = float.Parse(itemInfoList[12], CultureInfo.InvariantCulture);
        Time = int.Parse(itemInfoList[13]);

        UpgradeCost = new List<int>();
        // There is no empty check here, so the column must hold at least one integer: an empty
        // cell splits into one empty part and int.Parse throws. "100+200+400" gives [100, 200,
        // 400].
        string[] tmpVal = itemInfoList[14].Split('+');
        foreach(string sub in tmpVal)
            UpgradeCost.Add(int.Parse(sub));

        EffectActiveType = int.Parse(itemInfoList[15]);
        EffectType = int.Parse(itemInfoList[16]);
        EffectParam = float.Parse(itemInfoList[17], CultureInfo.InvariantCulture);
        EffectTime = int.Parse(itemInfoList[18]);
        ElementType = int.Parse(itemInfoList[19]);

        Range = int.Parse(itemInfoList[21]);
        StartCD = int.Parse(itemInfoList[22]);
        CostEnergy = int.Parse(itemInfoList[23]);

        UseRange = int.Parse(itemInfoList[24]);

        // The break settings are fixed at 0 and 100 rather than read from the row.
        BreakType = 0;
        BreakParam = 100;

        _id = Id;
    }

    /// <summary>
    /// Overwrites the timing, type, parameter and effect fields from the prototype; Range and
    /// StartCD come from the prototype's Range and OpenTime.
    /// </summary>
    public void Set(SSkillPrototype data)
    {
        Cooldown = (int)data.SkillCD;
        UseType = (int)data.UseType;

        SkillType = (int)data.SkillType;
        SubType = (int)data.SubType;
        SkillAttribute = (int)data.SkillAttribute;
        Param1 = data.Para1;
        Param1Add = (int)data.Additional;
        Param2 = data.Para2;
        Time = (int)data.Time;

        EffectActiveType = data.activeType;
        EffectType = (int)data.buffType;
        EffectParam = data.effectCount;
        EffectTime = (int)data.effectTime;
        ElementType = data.MorP;

        Range = (int)data.Range;
        StartCD = (int)data.OpenTime;
    }

    public override string ToString()
    {
        return "Id: " + Id.ToString() + " Name " + Name;
    }
}
