/// <summary>
/// Defines integer codes for card arrays and a small mutable holder that carries one code through a
/// Packet. Each constant is the previous one plus one. The holder stores a bare int: Write sends it
/// with WriteInt and Read restores it with ReadInt, so a value only makes sense when both ends use
/// the same numbering. No method checks that the int is one of the constants.
/// </summary>
public class ECardArrayType
{
    /// <summary>
    /// None is 0, which is also what the parameterless constructor stores.
    /// </summary>
    public const int eCardArrayType_None = 0;

    /// <summary>
    /// CardArray1 through CardArray4 work out to 1 to 4, and CardArrayDef to 5.
    /// </summary>
    public const int eCardArrayType_CardArray1 = eCardArrayType_None + 1;

    public const int eCardArrayType_CardArray2 = eCardArrayType_CardArray1 + 1;

    public const int eCardArrayType_CardArray3 = eCardArrayType_CardArray2 + 1;

    public const int eCardArrayType_CardArray4 = eCardArrayType_CardArray3 + 1;

    public const int eCardArrayType_CardArrayDef = eCardArrayType_CardArray4 + 1;

    /// <summary>
    /// MineDefBegin is 6, so each MineNDef equals 6 + N: Mine1Def is 7 and Mine38Def is 44.
    /// </summary>
    public const int eCardArrayType_CardArrayMineDefBegin = eCardArrayType_CardArrayDef + 1;

    /// <summary>
    /// Every constant is derived from the one above it, so inserting a line anywhere in this chain
    /// renumbers everything below and changes the ints written to packets.
    /// </summary>
    public const int eCardArrayType_CardArrayMine1Def = eCardArrayType_CardArrayMineDefBegin + 1;
    public const int eCardArrayType_CardArrayMine2Def = eCardArrayType_CardArrayMine1Def + 1;
    public const int eCardArrayType_CardArrayMine3Def = eCardArrayType_CardArrayMine2Def + 1;
    public const int eCardArrayType_CardArrayMine4Def = eCardArrayType_CardArrayMine3Def + 1;
    public const int eCardArrayType_CardArrayMine5Def = eCardArrayType_CardArrayMine4Def + 1;
    public const int eCardArrayType_CardArrayMine6Def = eCardArrayType_CardArrayMine5Def + 1;
    public const int eCardArrayType_CardArrayMine7Def = eCardArrayType_CardArrayMine6Def + 1;
    public const int eCardArrayType_CardArrayMine8Def = eCardArrayType_CardArrayMine7Def + 1;
    public const int eCardArrayType_CardArrayMine9Def = eCardArrayType_CardArrayMine8Def + 1;
    public const int eCardArrayType_CardArrayMine10Def = eCardArrayType_CardArrayMine9Def + 1;


    public const int eCardArrayType_CardArrayMine11Def = eCardArrayType_CardArrayMine10Def + 1;
    public const int eCardArrayType_CardArrayMine12Def = eCardArrayType_CardArrayMine11Def + 1;
    public const int eCardArrayType_CardArrayMine13Def = eCardArrayType_CardArrayMine12Def + 1;
    public const int eCardArrayType_CardArrayMine14Def = eCardArrayType_CardArrayMine13Def + 1;
    public const int eCardArrayType_CardArrayMine15Def = eCardArrayType_CardArrayMine14Def + 1;
    public const int eCardArrayType_CardArrayMine16Def = eCardArrayType_CardArrayMine15Def + 1;
    public const int eCardArrayType_CardArrayMine17Def = eCardArrayType_CardArrayMine16Def + 1;
    public const int eCardArrayType_CardArrayMine18Def = eCardArrayType_CardArrayMine17Def + 1;
    public const int eCardArrayType_CardArrayMine19Def = eCardArrayType_CardArrayMine18Def + 1;
    public const int eCardArrayType_CardArrayMine20Def = eCardArrayType_CardArrayMine19Def + 1;

    public const int eCardArrayType_CardArrayMine21Def = eCardArrayType_CardArrayMine20Def + 1;
    public const int eCardArrayType_CardArrayMine22Def = eCardArrayType_CardArrayMine21Def + 1;
    public const int eCardArrayType_CardArrayMine23Def = eCardArrayType_CardArrayMine22Def + 1;
    public const int eCardArrayType_CardArrayMine24Def = eCardArrayType_CardArrayMine23Def + 1;
    public const int eCardArrayType_CardArrayMine25Def = eCardArrayType_CardArrayMine24Def + 1;
    public const int eCardArrayType_CardArrayMine26Def = eCardArrayType_CardArrayMine25Def + 1;
    public const int eCardArrayType_CardArrayMine27Def = eCardArrayType_CardArrayMine26Def + 1;
    public const int eCardArrayType_CardArrayMine28Def = eCardArrayType_CardArrayMine27Def + 1;
    public const int eCardArrayType_CardArrayMine29Def = eCardArrayType_CardArrayMine28Def + 1;
    public const int eCardArrayType_CardArrayMine30Def = eCardArrayType_CardArrayMine29Def + 1;

    public const int eCardArrayType_CardArrayMine31Def = eCardArrayType_CardArrayMine30Def + 1;
    public const int eCardArrayType_CardArrayMine32Def = eCardArrayType_CardArrayMine31Def + 1;
    public const int eCardArrayType_CardArrayMine33Def = eCardArrayType_CardArrayMine32Def + 1;
    public const int eCardArrayType_CardArrayMine34Def = eCardArrayType_CardArrayMine33Def + 1;
    public const int eCardArrayType_CardArrayMine35Def = eCardArrayType_CardArrayMine34Def + 1;
    public const int eCardArrayType_CardArrayMine36Def = eCardArrayType_CardArrayMine35Def + 1;
    public const int eCardArrayType_CardArrayMine37Def = eCardArrayType_CardArrayMine36Def + 1;
    public const int eCardArrayType_CardArrayMine38Def = eCardArrayType_CardArrayMine37Def + 1;

    /// <summary>
    /// END is 45, one past Mine38Def.
    /// </summary>
    public const int eCardArrayType_END = eCardArrayType_CardArrayMine38Def + 1;

    /// <summary>
    /// Holds whatever int was last given, including values outside 0 to END.
    /// </summary>
    int _value;

    public ECardArrayType()
    {
        _value = 0;
    }

    public ECardArrayType(int v)
    {
        _value = v;
    }

    /// <summary>
    /// Writes only the one int, with no type tag or length, so the reader must already know that an
    /// ECardArrayType comes next. The parameter named ins is the packet being written to.
    /// </summary>
    public static void Write(Packet ins, ECardArrayType v)
    {
        ins.WriteInt(v._value);
    }
    /// <summary>
    /// Always assigns a fresh instance to v before reading, so an object the caller held earlier is
    /// left untouched.
    /// </summary>
    public static void Read(Packet os, out ECardArrayType v)
    {
        v = new ECardArrayType();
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
    /// Returns the decimal digits of the raw code, not a constant name: 44 gives "44".
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
