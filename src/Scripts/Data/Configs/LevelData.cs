/*
 * Describes one stage map. Plain columns come from Parse attributes, and PostParse builds the open
 * conditions, first-clear reward list, drop preview, monster tally and boss id. The monster tally
 * reads DataManager.Instance.BattleData, BattleWaveData and MonsterData, so those tables must be
 * loaded before this one. If BattleData lacks the Id the tally is skipped, and monsters missing
 * from MonsterData are logged and left out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class LevelData : DataSet
{
    public static int Opentype_Level = 2;
    public static int Opentype_GuildLevel = 3;
    public static int Opentype_MapID = 1;
    public static int Opentype_VIPLevel = 4;
    public LevelData() { }

    [Parse(0, true)]
    public int Id { get; private set; }

    [Parse(1)]
    public string Name { get; private set; }

    [Parse(2)]
    public string Description { get; private set; }

    [Parse(3)]
    public int BaseMapID { get; private set; }

    /// <summary>
    /// 0挑战 1活动 2群攻
    /// </summary>
    [Parse(4)]
    public int MapTypeSub { get; private set; }

    /// <summary>
    /// DropRewardCoin reads column 6 and Suggestpower reads column 5, so the declaration order does
    /// not follow column order.
    /// </summary>
    [Parse(6)]
    public int DropRewardCoin { get; private set; }
    /// <summary>
    /// 战力推荐
    /// </summary>
    [Parse(5)]
    public int Suggestpower { get; private set; }

    [Parse(10)]
    public int NextMapId { get; private set; }
    /// <summary>
    /// 关卡名称
    /// </summary>
    [Parse(11)]
    public string LevelMapName { get; set; }
    /// <summary>
    /// 首通希望值给出
    /// </summary>
    [Parse(12)]
    public int Hope { get; private set; }


    /// <summary>
    /// 战斗次数
    /// </summary>
    [Parse(13)]
    public int AttackNum { get; private set; }

    /// <summary>
    /// 开启等级
    /// </summary>
    [Parse(-1)]
    public Dictionary<int,int> Opentype { get; private set; }

    /// <summary>
    /// 图标
    /// </summary>
    [Parse(22)]
    public string MapIcon
    {
        get;
        set;
    }
    /// <summary>
    /// 特殊地图，当大于0的时候，判断开启的周几显示 如果0就一直显示
    /// </summary>
    [Parse(24)]
    public int SpecialMapFlag
    {
        get;
        set;
    }

    /// <summary>
    /// 首通奖励
    /// </summary>
    [Parse(-1)]
    public List<int[]> FirstRewardShow
    {
        get;
        set;
    }

    /// <summary>
    /// 掉落预览
    /// </summary>
    [Parse(-1)]
    public List<int[]> Dropshow
    {
        get;
        set;
    }


    /// <summary>
    /// 关卡内怪物
    /// </summary>
    [Parse(-1)]
    public Dictionary<int, List<int>> MonsterList { get; private set; }

    /// <summary>
    /// Filled in PostParse, not from a column. It is 0 when the map has no battle data or no wave
    /// names a boss.
    /// </summary>
    [Parse(-1)]
    public int BossID
    {
        get;
        set;
    }

    public override string ToString()
    {
        return "Id: " + Id.ToString() + " Name " + Name;
    }
    private void ParseTime(string sText)
    {
    }

    protected override void PostParse(string[] _itemInfoList)
    {
        if (Opentype == null)
        {
            Opentype = new Dictionary<int, int>();
        }
        Opentype.Clear();
        // Column 19 holds '+'-separated keys and column 20 the matching values, paired by
        // position: "2+4" with "30+5" gives {2:30, 4:5}. A blank column 19 leaves Opentype empty.
        if (_itemInfoList[19].Trim().Length >= 1)
        {
            var keys = _itemInfoList[19].Split(new char[] { '+' });
            var values = _itemInfoList[20].Split(new char[] { '+' });
            if (keys.Length >= 1 && values.Length >= 1)
            {
                for (int i = 0; i < keys.Length; ++i)
                {
                    // The loop runs over the key count, so column 20 needs at least as many
                    // entries as column 19; a repeated key makes Add throw.
                    int key = int.Parse(keys[i]);
                    int value = int.Parse(values[i]);
                    Opentype.Add(key, value);
                }
            }
        }


        if (FirstRewardShow == null)
        {
            FirstRewardShow = new List<int[]>();
        }
        FirstRewardShow.Clear();
        // Column 15 holds '|'-separated id+count pairs, so "1001+5|1002+1" gives [1001,5] and
        // [1002,1]; pieces with no '+' are skipped.
        var items = _itemInfoList[15].Split(new char[] { '|' });
        for (int i = 0; i < items.Length; ++i)
        {
            var info = items[i].Split(new char[] { '+' });
            if (info.Length >= 2)
            {
                int[] temp = new int[2];
                temp[0] = int.Parse(info[0]);
                temp[1] = int.Parse(info[1]);
                FirstRewardShow.Add(temp);
            }
        }

        if (Dropshow == null)
        {
            Dropshow = new List<int[]>();
        }
        Dropshow.Clear();
        // Column 17 is a '+'-separated id list with no counts, so each entry stores 0 as its
        // count: "301+302" gives [301,0] and [302,0]. Empty pieces are skipped.
        var strItems = _itemInfoList[17].Split(new char[] { '+' });
        for (int i = 0; i < strItems.Length; ++i)
        {
            if (strItems[i].Length >= 1)
            {
                int[] temp = new int[2];
                temp[0] = int.Parse(strItems[i]);
                temp[1] = 0;
                Dropshow.Add(temp);
            }
        }
        
        // Rebuilt on every parse, and BossID is reset here so a map without battle data reports 0.
        MonsterList = new Dictionary<int, List<int>>();
        BossID = 0;
        // Maps with BaseMapID 0 get no monster tally.
        if (this.BaseMapID != 0 && DataManager.Instance.BattleData.ContainsKey(Id))
        {
            List<int> wavesID = DataManager.Instance.BattleData[Id].Waves;
            int bossID = 0;
            // Waves are visited in order, and each wave with a nonzero BossId overwrites bossID,
            // so the last such wave decides BossID.
            foreach (int waveID in wavesID)
            {
                BattleWaveData waveData = DataManager.Instance.BattleWaveData[waveID];
                if (waveData.BossId != 0)
                {
                    // The Monsters key looked up is one below BossId, so BossId 2 reads
                    // Monsters[1].
                    bossID = waveData.Monsters[waveData.BossId-1];
                }
                // Monsters are tallied by the CardID of their MonsterData entry, not by monster
                // id. The list holds [count, level], and level comes from the first monster seen:
                // monsters 11 (card 500, level 10) and 12 (card 500, level 12) give {500:[2,10]}.
                foreach (KeyValuePair<int, int> monster in waveData.Monsters)
                {
                    if (DataManager.Instance.MonsterData.ContainsKey(monster.Value))
                    {
                        if (MonsterList.ContainsKey(DataManager.Instance.MonsterData[monster.Value].CardID))
                        {
                            int old = MonsterList[DataManager.Instance.MonsterData[monster.Value].CardID][0];
                            MonsterList[DataManager.Instance.MonsterData[monster.Value].CardID][0] = old + 1;
                        }
                        else
                        {
                            List<int> val = new List<int>();
                            val.Add(1);
                            val.Add(DataManager.Instance.MonsterData[monster.Value].Level);
                            MonsterList.Add(DataManager.Instance.MonsterData[monster.Value].CardID, val);
                        }
                    }
                    else
                    {
                        Debug.LogError("MonsterData Dont have the value"+monster.Value);
                    }
                }
            }
            BossID = bossID;
        }
    }

    public void UpdateData(SMapInfoData tMapInfoData)
    {
    }
}
