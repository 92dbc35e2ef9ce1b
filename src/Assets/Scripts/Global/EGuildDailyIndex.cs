/// <summary>
/// Wraps an int code for a guild daily slot, with named values from GuildBoss (1) to
/// MysteriousIsland (5) and a Max of 6, and moves it through a Packet as one int. Default
/// construction gives GuildBoss; the int constructor and Set store any value unchanged.
/// </summary>
public class EGuildDailyIndex
{
    public const int eGuildDailyIndex_GuildBoss = 1;
    public const int eGuildDailyIndex_WorldBossRank1 = 2;
    public const int eGuildDailyIndex_WorldBossRank2 = 3;
    public const int eGuildDailyIndex_WorldBossRank3 = 4;
    public const int eGuildDailyIndex_MysteriousIsland = 5;
    public const int eGuildDailyIndex_Max = 6;
    private int _value;
    public EGuildDailyIndex()
    {
        _value = eGuildDailyIndex_GuildBoss;
    }
    public EGuildDailyIndex(int v)
    {
        _value = v;
    }
    public static void Write(Packet ins, EGuildDailyIndex v)
    {
        ins.WriteInt(v._value);
    }
    public static void Read(Packet os, out EGuildDailyIndex v)
    {
        v = new EGuildDailyIndex();
        // Read replaces the default set by the constructor with the single int that Write emits,
        // so each value uses exactly four bytes of the stream.
        v._value = os.ReadInt();
    }
    public int Get()
    {
        return _value;
    }
    public void Set(int v)
    {
        _value = v;
    }
    public string GetString()
    {
        return _value.ToString();
    }
}
