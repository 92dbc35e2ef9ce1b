/*
 * Holds one monster's level, size, combat stats, four skills and fury, filled from a split text
 * row by ParseData or from an SMonsterPrototype by its constructor. Both paths replace a zero size
 * with 1.0 and start Param as an empty list. LUK, StartTurn, MaxTurn, DropId and SubParam are
 * assigned by neither path.
 */
using System.Collections.Generic;
using System.Globalization;

public class MonsterData : BaseData
{
    public MonsterData() { }

    public MonsterData(string[] itemInfoList)
        : base()
    {
        ParseData(itemInfoList);
    }

    public MonsterData(SMonsterPrototype data)
    {
        Id = (int)data.ID;
        CardID = (int)data.cardID;
        CardName = data.name;
        Level = (int)data.Level;

        // A proportion of 0 is treated as unset and becomes 1.0, so Size is never zero.
        Size = data.proportion;
        if (Size == 0)
            Size = 1.0f;

        HP = (long)data.hp;
        ATK = (int)data.atk;
        DEF = (int)data.def;
        MATK = (int)data.MATK;
        MDEF = (int)data.MDEF;

        Skill = new int[4];
        // skillIDVec needs at least four entries; any entries past the fourth are ignored.
        for (int i = 0; i < 4; ++i)
            Skill[i] = (int)data.skillIDVec[i];

        Fury = (int)data.Fruy;

        Param = new List<int>();
    }

    public int Id { get; private set; }
    public int CardID { get; private set; }
    public string CardName { get; private set; }
    public int Level { get; private set; }

    public float Size { get; private set; }

    public long HP { get; private set; }
    public int ATK { get; private set; }
    public int DEF { get; private set; }
    public int MATK { get; private set; }
    public int MDEF { get; private set; }
    public int LUK { get; private set; }
    public int Fury { get; private set; }

    public int[] Skill { get; private set; }

    public int StartTurn { get; private set; }
    public int MaxTurn { get; private set; }

    public int DropId { get; private set; }

    public List<int> Param { get; private set; }
    public int SubParam { get; private set; }

    /// <summary>
    /// Reads columns 0 to 9 and 14 to 18, so the row needs at least 19 entries. HP is parsed as a
    /// long, so values beyond the int range still parse.
    /// </summary>
    public override void ParseData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        CardID = int.Parse(itemInfoList[1]);
        CardName = itemInfoList[2];
        Level = int.Parse(itemInfoList[3]);

        Size = float.Parse(itemInfoList[4], CultureInfo.InvariantCulture);
        if (Size == 0)
            Size = 1.0f;

        HP = long.Parse(itemInfoList[5]);
        ATK = int.Parse(itemInfoList[6]);
        DEF = int.Parse(itemInfoList[7]);
        MATK = int.Parse(itemInfoList[8]);
        MDEF = int.Parse(itemInfoList[9]);

        Fury = int.Parse(itemInfoList[14]);

        Skill = new int[4];
        // Columns 15 to 18 fill the four skill slots in order.
        for (int i = 0; i < 4; ++i)
            Skill[i] = int.Parse(itemInfoList[i + 15]);

        Param = new List<int>();

        _id = Id;
    }

    public override string ToString()
    {
        return "Id: " + Id.ToString() + " Name " + CardName;
    }
}
