/*
 * Holds one card's static definition, filled either from a split text row through ParseData or
 * from an SCardPrototype through the prototype constructor and Set. The two paths fill different
 * subsets. The row path supplies the evolve, link and summon columns and the Attribute map. The
 * prototype path copies identity fields in the constructor and hands element, skills, range, stats
 * and Fury to Set, which is public and can be called again later to overwrite them.
 */
using System.Collections.Generic;
using System.Globalization;
using System;

public class CardData : BaseData
{
    public CardData() { }

    public CardData(string[] itemInfoList)
        : base()
    {
        ParseData(itemInfoList);
    }

    /// <summary>
    /// Does not go through ParseData, so Attribute, LinkID, EvolveID, EvolveNum, LinkType and the
    /// summon fields keep their defaults (null for Attribute and LinkID).
    /// </summary>
    public CardData(SCardPrototype data)
    {
        Id = data.ID;

        Name = data.CardName;
        BundleName = data.BundleName;

        ModelID = data.ModelID;

        Rarity = data.Rarity;
        Type = data.Type.Get();

        Set(data);
    }

    public int Id { get; private set; }
    public string Name { get; private set; }
    public string BundleName { get; private set; }
    public int ModelID { get; private set; }
    public int Element { get; private set; }
    public int Rarity { get; private set; }
    public int Type { get; private set; }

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

    public Dictionary<int, float> Attribute { get; private set; }

    public int LeaderSkill{ get; private set; }
    public int[] Skill { get; private set; }

    public int evolve { get; private set; }

    public int EvolveID { get; private set; }

    public int EvolveNum { get; private set; }

    public int MonsterType { get; private set; }

    public int Area { get; private set; }

    public bool IsEvent { get; private set; }
    public int Fury { get; private set; }

    public int AttackInterval { get; private set; }
    public int AttackRange { get; private set; }

    public int LinkType { get; private set; }
    public string LinkID { get; private set; }
    public int SummonCost { get; private set; } 
    public int SummonCD { get; private set; } 

    /// <summary>
    /// Fields are read by fixed column position, so the row must hold at least 42 entries (the
    /// highest index read is 41); columns 32, 34 to 36 and 39 are not read. Floats parse with the
    /// invariant culture, so a decimal point reads the same under any system locale.
    /// </summary>
    public override void ParseData(string[] itemInfoList)
    {
        Id          = int.Parse(itemInfoList[0]);
        Name        = itemInfoList[1];
        BundleName  = itemInfoList[2];
        ModelID     = int.Parse(itemInfoList[3]);
        Element     = int.Parse(itemInfoList[4]);
        Rarity      = int.Parse(itemInfoList[5]);
        Type        = int.Parse(itemInfoList[6]);

        AttackRange = int.Parse(itemInfoList[7]);
        AttackInterval = int.Parse(itemInfoList[8]);

        HP          = float.Parse(itemInfoList[9], CultureInfo.InvariantCulture);
        ATK         = float.Parse(itemInfoList[10], CultureInfo.InvariantCulture);
        DEF         = float.Parse(itemInfoList[11], CultureInfo.InvariantCulture);
        MATK        = float.Parse(itemInfoList[12], CultureInfo.InvariantCulture);
        MDEF        = float.Parse(itemInfoList[13], CultureInfo.InvariantCulture);
        CRT         = float.Parse(itemInfoList[14], CultureInfo.InvariantCulture);
        DODGE       = float.Parse(itemInfoList[15], CultureInfo.InvariantCulture);

        HPBase      = float.Parse(itemInfoList[16], CultureInfo.InvariantCulture);
        ATKBase     = float.Parse(itemInfoList[17], CultureInfo.InvariantCulture);
        DEFBase     = float.Parse(itemInfoList[18], CultureInfo.InvariantCulture);
        MATKBase    = float.Parse(itemInfoList[19], CultureInfo.InvariantCulture);
        MDEFBase    = float.Parse(itemInfoList[20], CultureInfo.InvariantCulture);

        Attribute = new Dictionary<int, float>();
        // An empty column leaves Attribute as an empty map rather than null. Otherwise the column
        // is a '+'-separated list of alternating key and value: "3+0.5+7+12" gives {3: 0.5, 7:
        // 12}. A repeated key keeps its last value, and an odd number of parts throws when
        // tmpVal[i + 1] is read.
        if (itemInfoList[21].Length > 0)
        {
            string[] tmpVal = itemInfoList[21].Split('+');
            for (int i = 0; i < tmpVal.Length; i += 2)
            {
                int key = int.Parse(tmpVal[i]);
                float val = float.Parse(tmpVal[i + 1], CultureInfo.InvariantCulture);
                Attribute[key] = val;
            }
        }

        LeaderSkill = int.Parse(itemInfoList[22]);

        // Columns 23 to 29 fill the seven skill slots in order.
        Skill = new int[7];
        for (int i = 0; i < 7; ++i)
            Skill[i] = int.Parse(itemInfoList[i + 23]);

        EvolveID = int.Parse(itemInfoList[30]);
        EvolveNum = int.Parse(itemInfoList[31]);

        Fury = int.Parse(itemInfoList[33]);

        LinkType = int.Parse(itemInfoList[37]);
        LinkID = itemInfoList[38];
        SummonCD = int.Parse(itemInfoList[40]);
        SummonCost = int.Parse(itemInfoList[41]);

        // Copies Id into the base field _id once parsing is done.
        _id = Id;
    }

    public void Set(SCardPrototype data)
    {
        Element = data.Element;

        LeaderSkill = data.teamSkillID;

        // Starts from a fresh seven-slot array, so slots past SkillIDVec.Count stay 0, and more
        // than seven IDs throws IndexOutOfRangeException.
        Skill = new int[7];
        for(int i=0; i< data.SkillIDVec.Count; i++)
            Skill[i] = (int)data.SkillIDVec[i];

        AttackRange = (int)data.AttackRange;
        AttackInterval = (int)data.AttackCD;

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

        Fury = data.Fury;
    }

    public override string ToString()
    {
        return "Id: " + Id.ToString() + " Name " + Name;
    }
}
