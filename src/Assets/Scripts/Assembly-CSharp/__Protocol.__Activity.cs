/*
 * Gives the activity data a binary form: each type has static Write and Read that put its fields
 * on a Packet in one fixed order, and nested types go through their own Write and Read. Lists and
 * maps are written as an int count followed by their entries, and for maps each key comes before
 * its value. Read must mirror Write exactly, because nothing marks where a field ends.
 */
using System.Collections.Generic;

/// <summary>
/// The display data of one activity; its fields travel in the order Write lists them.
/// </summary>
public class SActivityControlData
{
    public EActivityRecType type = new EActivityRecType();
    public int uiType;                      //界面样式 (Panel_Activity.m_ActivityList)
    public string uiIcon = string.Empty;
    public string title = string.Empty;
    public string content = string.Empty;   //"[itemid]内容" 或 内容
    public long endTime;
    public int link;                        //前往: 0 无, 1 VIP, 2 抽卡, 4 点金…

    public static void Write(Packet os, SActivityControlData v)
    {
        EActivityRecType.Write(os, v.type);
        os.WriteInt(v.uiType);
        os.WriteString(v.uiIcon);
        os.WriteString(v.title);
        os.WriteString(v.content);
        os.WriteLong(v.endTime);
        os.WriteInt(v.link);
    }

    /// <summary>
    /// Must read in the same order as Write, since a swapped pair of fields would shift every value
    /// after it.
    /// </summary>
    public static void Read(Packet ins, out SActivityControlData v)
    {
        v = new SActivityControlData();
        EActivityRecType.Read(ins, out v.type);
        v.uiType = ins.ReadInt();
        v.uiIcon = ins.ReadString();
        v.title = ins.ReadString();
        v.content = ins.ReadString();
        v.endTime = ins.ReadLong();
        v.link = ins.ReadInt();
    }
}

public class MapActivityControlData : Dictionary<EActivityRecType, SActivityControlData>
{
    public static void Write(Packet os, MapActivityControlData v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<EActivityRecType, SActivityControlData> item in v)
        {
            EActivityRecType.Write(os, item.Key);
            SActivityControlData.Write(os, item.Value);
        }
    }

    public static void Read(Packet ins, out MapActivityControlData v)
    {
        v = new MapActivityControlData();
        // The count comes first; a count of 0 or less gives an empty map. Example: a count of 2
        // reads two key/value pairs.
        for (int size = ins.ReadInt(); size > 0; size--)
        {
            EActivityRecType key;
            SActivityControlData value;
            EActivityRecType.Read(ins, out key);
            SActivityControlData.Read(ins, out value);
            v.Add(key, value);
        }
    }
}

/// <summary>
/// A list of simple items written as a count followed by each item.
/// </summary>
public class vectorItemInfoSimple : List<itemInfoSimple>
{
    public static void Write(Packet os, vectorItemInfoSimple v)
    {
        os.WriteInt(v.Count);
        foreach (itemInfoSimple item in v) { itemInfoSimple.Write(os, item); }
    }

    public static void Read(Packet ins, out vectorItemInfoSimple v)
    {
        v = new vectorItemInfoSimple();
        // Reads as many items as the count says, in the order they were written.
        for (int size = ins.ReadInt(); size > 0; size--) { itemInfoSimple item; itemInfoSimple.Read(ins, out item); v.Add(item); }
    }
}

/// <summary>
/// The reward data of one activity: its id and type, the amount needed, and the reward items.
/// </summary>
public class SActivityRewardData
{
    public int activityID;
    public EActivityRecType type = new EActivityRecType();
    public int num;                         //需要达到的数量
    public vectorItemInfoSimple reward = new vectorItemInfoSimple();

    public static void Write(Packet os, SActivityRewardData v)
    {
        os.WriteInt(v.activityID);
        EActivityRecType.Write(os, v.type);
        os.WriteInt(v.num);
        vectorItemInfoSimple.Write(os, v.reward);
    }

    public static void Read(Packet ins, out SActivityRewardData v)
    {
        v = new SActivityRewardData();
        v.activityID = ins.ReadInt();
        EActivityRecType.Read(ins, out v.type);
        v.num = ins.ReadInt();
        vectorItemInfoSimple.Read(ins, out v.reward);
    }
}

public class MapActivityRewardData : Dictionary<int, SActivityRewardData>
{
    public static void Write(Packet os, MapActivityRewardData v)
    {
        os.WriteInt(v.Count);
        // The key is written on its own before the value, so activityID inside the value goes onto
        // the wire a second time; nothing checks that the two agree.
        foreach (KeyValuePair<int, SActivityRewardData> item in v) { os.WriteInt(item.Key); SActivityRewardData.Write(os, item.Value); }
    }

    public static void Read(Packet ins, out MapActivityRewardData v)
    {
        v = new MapActivityRewardData();
        for (int size = ins.ReadInt(); size > 0; size--)
        {
            int key = ins.ReadInt();
            SActivityRewardData value;
            SActivityRewardData.Read(ins, out value);
            // Dictionary.Add throws on a key that is already present, so a repeated key in the
            // data ends the read.
            v.Add(key, value);
        }
    }
}

/// <summary>
/// The month card's four values, written as ints in the order coin, lostIsland, pvp, raidBoss.
/// </summary>
public class SVipFunctionMonthCard
{
    public int coin;
    public int lostIsland;
    public int pvp;
    public int raidBoss;

    public static void Write(Packet os, SVipFunctionMonthCard v)
    {
        os.WriteInt(v.coin);
        os.WriteInt(v.lostIsland);
        os.WriteInt(v.pvp);
        os.WriteInt(v.raidBoss);
    }

    public static void Read(Packet ins, out SVipFunctionMonthCard v)
    {
        v = new SVipFunctionMonthCard();
        v.coin = ins.ReadInt();
        v.lostIsland = ins.ReadInt();
        v.pvp = ins.ReadInt();
        v.raidBoss = ins.ReadInt();
    }
}

public class MapVipFunctionMonthCard : Dictionary<int, SVipFunctionMonthCard>
{
    public static void Write(Packet os, MapVipFunctionMonthCard v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SVipFunctionMonthCard> item in v) { os.WriteInt(item.Key); SVipFunctionMonthCard.Write(os, item.Value); }
    }

    public static void Read(Packet ins, out MapVipFunctionMonthCard v)
    {
        v = new MapVipFunctionMonthCard();
        for (int size = ins.ReadInt(); size > 0; size--)
        {
            int key = ins.ReadInt();
            SVipFunctionMonthCard value;
            SVipFunctionMonthCard.Read(ins, out value);
            v.Add(key, value);
        }
    }
}

// No caller reads its fields (On_UpdateSevenDaysData has an empty body).
public class SSevenDaysData
{
    /// <summary>
    /// Writes and reads nothing, so the type takes no room in a packet and the next field starts
    /// straight after.
    /// </summary>
    public static void Write(Packet os, SSevenDaysData v) {}
    public static void Read(Packet ins, out SSevenDaysData v) { v = new SSevenDaysData(); }
}
