/*
 * Builds one battle wave either from a string row or from an SBattlesData record, setting the same
 * properties both ways. Monster slots 0 to 5 whose id is zero or less are left out of Monsters, so
 * a key exists only for a slot that holds a monster. Only the string path also copies Id into the
 * base _id.
 */
using System.Collections.Generic;

public class BattleWaveData : BaseData
{
    public BattleWaveData() { }

    /// <summary>
    /// Properties are filled by ParseData; the parameterless constructor leaves them at their
    /// defaults and Monsters null.
    /// </summary>
    public BattleWaveData(string[] itemInfoList)
        : base()
    {
        ParseData(itemInfoList);
    }

    public BattleWaveData(SBattlesData data)
    {
        Id = (int)data.ID;
        MatchId = (int)data.CombatID;

        Monsters = new Dictionary<int, int>();
        for (int i = 0; i < 6; ++i)
        {
            var m = (int)data.MonsterIDVec[i];
            if (m > 0)
                Monsters[i] = m;
        }

        NextWave = (int)data.nextWave;
        WaveType = (int)data.type;
        BossId = (int)data.bossID;

        BornPos = (int)data.position;
        BornTime = (int)data.refreshTime;
        BornNum = (int)data.refreshNum;
    }

    /// <summary>
    /// This is separate from the base _id, which ParseData sets and the SBattlesData constructor
    /// leaves at zero.
    /// </summary>
    public int Id { get; private set; }

    public Dictionary<int, int> Monsters { get; private set; }
 
    public int NextWave { get; private set; }

    public int WaveType { get; private set; }

    public int BossId { get; private set; }

    public int BornTime { get; private set; }

    public int BornPos { get; private set; }

    public int BornNum { get; private set; }

    public int MatchId { get; private set; }

    public override void ParseData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        MatchId = int.Parse(itemInfoList[1]);

        Monsters = new Dictionary<int, int>();
        // Slot i reads column 2+i, so columns 2 to 7 are the six slots; for example, "0" in column
        // 4 leaves key 2 absent.
        for (int i = 0; i < 6; ++i)
        {
            int m = int.Parse(itemInfoList[2 + i]);
            if (m > 0)
                Monsters[i] = m;
        }

        NextWave = int.Parse(itemInfoList[8]);
        WaveType = int.Parse(itemInfoList[9]);
        BossId = int.Parse(itemInfoList[10]);

        // Column 11 is never read; the birth values come from columns 12 to 14.
        BornPos = int.Parse(itemInfoList[12]);
        BornTime = int.Parse(itemInfoList[13]);
        BornNum = int.Parse(itemInfoList[14]);

        _id = Id;
    }

    public override string ToString()
    {
        return "Id: " + Id.ToString();
    }
}
