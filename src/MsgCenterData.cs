/// <summary>
/// Holds one system-message kind as an int, with named kinds numbered 0 through 12 in declaration
/// order, and writes or reads it on a Packet as a single int; any int can be stored.
/// </summary>
public class ESystemMsgType
{
    public const int eSysMsg_None = 0;

    /// <summary>
    /// Each constant is the one above plus one, so inserting a kind shifts every later value sent
    /// on the wire.
    /// </summary>
    public const int eSysMsg_SummonRareCard = eSysMsg_None + 1;

    public const int eSysMsg_CardLevelUP = eSysMsg_SummonRareCard + 1;

    public const int eSysMsg_TenVictor_Arena = eSysMsg_CardLevelUP + 1;
    public const int eSysMsg_Championship_Arena = eSysMsg_TenVictor_Arena + 1;
    public const int eSysMsg_Championship_Activity = eSysMsg_Championship_Arena + 1;

    public const int eSysMsg_MissionBegin_Mission = eSysMsg_Championship_Activity + 1;

    public const int eSysMsg_MissionEndTime_Mission = eSysMsg_MissionBegin_Mission + 1;
    public const int eSysMsg_MissionEndPercentage_Mission = eSysMsg_MissionEndTime_Mission + 1;

    public const int eSysMsg_getCard_RaidBoss = eSysMsg_MissionEndPercentage_Mission + 1;

    public const int eSysMsg_worldboss_begin = eSysMsg_getCard_RaidBoss + 1;
    public const int eSysMsg_worldboss_will_dead = eSysMsg_worldboss_begin + 1;
    public const int eSysMsg_worldboss_end = eSysMsg_worldboss_will_dead + 1;


    int _value;

    public ESystemMsgType()
    {
        _value = 0;
    }

    public ESystemMsgType(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, ESystemMsgType v)
    {
        ins.WriteInt(v._value);
    }
    /// <summary>
    /// Replaces v with a new instance filled from one int, matching Write.
    /// </summary>
    public static void Read(Packet os, out ESystemMsgType v)
    {
        v = new ESystemMsgType();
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
    /// <summary>
    /// Gives the number, such as "12" for eSysMsg_worldboss_end, not its name.
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
