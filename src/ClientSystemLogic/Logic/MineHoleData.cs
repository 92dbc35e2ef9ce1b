/// <summary>
/// Holds four small code sets for mine holes. Each is a class of int constants plus a mutable
/// wrapper that Write sends through a Packet as one int and Read rebuilds from one. The four
/// wrappers share the same shape, and none checks that its value is one of its constants. Every set
/// starts at 0 with a listed member rather than a None entry, so a default-constructed wrapper
/// already stands for the first listed kind.
/// </summary>
public class EMineHoleType
{
    /// <summary>
    /// eMineHole_private is 0 and eMineHole_public is 1.
    /// </summary>
    public const int eMineHole_private = 0;

    public const int eMineHole_public = eMineHole_private + 1;

    int _value;

    public EMineHoleType()
    {
        _value = 0;
    }

    public EMineHoleType(int v)
    {
        _value = v;
    }

    /// <summary>
    /// Writes the bare int, so the reader has to know that this type comes next.
    /// </summary>
    public static void Write(Packet ins, EMineHoleType v)
    {
        ins.WriteInt(v._value);
    }
    public static void Read(Packet os, out EMineHoleType v)
    {
        v = new EMineHoleType();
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

/// <summary>
/// Produce codes run from 0 (hp_DevilFruit) to 6 (iron_ore_Fruit) in declaration order.
/// </summary>
public class EMineHoleProduceType
{
    public const int eMineHole_Produce_hp_DevilFruit = 0;

    public const int eMineHole_Produce_attack_DevilFruit = eMineHole_Produce_hp_DevilFruit + 1;

    public const int eMineHole_Produce_defend_DevilFruit = eMineHole_Produce_attack_DevilFruit + 1;

    public const int eMineHole_Produce_MAttack_DevilFruit = eMineHole_Produce_defend_DevilFruit + 1;

    public const int eMineHole_Produce_Mdef_DevilFruit = eMineHole_Produce_MAttack_DevilFruit + 1;

    public const int eMineHole_Produce_crude_Fruit = eMineHole_Produce_Mdef_DevilFruit + 1;

    public const int eMineHole_Produce_iron_ore_Fruit = eMineHole_Produce_crude_Fruit + 1;

    /// <summary>
    /// Default construction gives 0, the hp_DevilFruit code.
    /// </summary>
    int _value;

    public EMineHoleProduceType()
    {
        _value = 0;
    }

    public EMineHoleProduceType(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, EMineHoleProduceType v)
    {
        ins.WriteInt(v._value);
    }
    public static void Read(Packet os, out EMineHoleProduceType v)
    {
        v = new EMineHoleProduceType();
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

/// <summary>
/// eMineHoleLow is 0, eMidiumHole is 1 and eMaxHole is 2.
/// </summary>
public class EMineHoleLevel
{
    public const int eMineHoleLow = 0;

    public const int eMidiumHole = eMineHoleLow + 1;

    public const int eMaxHole = eMidiumHole + 1;

    int _value;

    public EMineHoleLevel()
    {
        _value = 0;
    }

    public EMineHoleLevel(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, EMineHoleLevel v)
    {
        ins.WriteInt(v._value);
    }
    public static void Read(Packet os, out EMineHoleLevel v)
    {
        v = new EMineHoleLevel();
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

/// <summary>
/// The status codes are begin 0, robot 1 and Player 2.
/// </summary>
public class EMineHoleStatus
{
    public const int eMineHoleStatus_begin = 0;

    public const int eMineHoleStatus_robot = eMineHoleStatus_begin + 1;

    public const int eMineHoleStatus_Player = eMineHoleStatus_robot + 1;

    int _value;

    public EMineHoleStatus()
    {
        _value = 0;
    }

    public EMineHoleStatus(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, EMineHoleStatus v)
    {
        ins.WriteInt(v._value);
    }
    /// <summary>
    /// Assigns a fresh instance to v before filling it, so callers always receive a new object.
    /// </summary>
    public static void Read(Packet os, out EMineHoleStatus v)
    {
        v = new EMineHoleStatus();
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
    /// Returns the code as digits: 2 gives "2".
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
