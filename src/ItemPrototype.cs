/*
 * Defines the item, card, agent, shop, gacha, map and collection records that travel through a
 * Packet, each with a static Write and Read pair. Write emits fields in a fixed order and Read
 * builds a new object and pulls the same fields back in that same order, so the two methods of a
 * type must always change together. Nested records and collections delegate to their own
 * Write/Read, so an outer record's layout is its fields in order with each child's layout in
 * place. Collections are written as an int count followed by the elements, or by key/value pairs
 * for the dictionary types.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Static item definition record. Its layout is the scalar fields, the three strings at fixed
/// positions among them, then an SItemType block and a vectorInt block.
/// </summary>
public class SItemPrototype
{
    public int ID;
    public int rarity;
    public int CoinSell;
    public bool CanTransaction;
    public int Accumulation;
    public int LevelRequirement;
    public int PvPLevelRequirement;
    public SItemType Type;
    public int EquipPoint;
    public int MaxCount;
    public float FloatParam;
    public int IntParam;
    /// <summary>
    /// Left null by the constructor. Write passes it straight to vectorInt.Write, so a prototype
    /// built in code needs a list here before it is written. Read always fills it.
    /// </summary>
    public vectorInt MergeIDVec;

    /// <summary>
    /// These three strings start empty rather than null, so a prototype built in code already has a
    /// string for each WriteString call.
    /// </summary>
    public string Name = string.Empty;
    public string PicID = string.Empty;
    public string Des = string.Empty;

    /// <summary>
    /// ID, rarity and IntParam are set to 0, which ints already hold by default. Type and
    /// MergeIDVec stay null.
    /// </summary>
    public SItemPrototype()
    {
        ID = 0;
        rarity = 0;
        IntParam = 0;
    }

    /// <summary>
    /// The field order here is the wire format. Name and PicID follow ID, and Des sits between
    /// rarity and CoinSell, not beside the other strings. Read must consume exactly this sequence.
    /// Moving one field here without moving it in Read shifts every later value.
    /// </summary>
    public static void Write(Packet os, SItemPrototype v)
    {
        os.WriteInt(v.ID);
        os.WriteString(v.Name);
        os.WriteString(v.PicID);
        os.WriteInt(v.rarity);
        os.WriteString(v.Des);
        os.WriteInt(v.CoinSell);
        os.WriteBool(v.CanTransaction);
        os.WriteInt(v.Accumulation);
        os.WriteInt(v.LevelRequirement);
        os.WriteInt(v.PvPLevelRequirement);
        // Type and MergeIDVec are written by their own types' Write methods. Their encoded length
        // depends on those types, so everything after them in the stream lines up only if both
        // sides use the same definitions.
        SItemType.Write(os, v.Type);
        os.WriteInt(v.EquipPoint);
        os.WriteInt(v.MaxCount);
        os.WriteFloat(v.FloatParam);
        os.WriteInt(v.IntParam);
        vectorInt.Write(os, v.MergeIDVec);
    }

    /// <summary>
    /// Read always allocates a fresh prototype and assigns it to the out parameter before it reads
    /// anything. If a read fails partway, v already holds a partly filled object. The read order
    /// mirrors Write exactly.
    /// </summary>
    public static void Read(Packet ins, out SItemPrototype v)
    {
        // The constructor's defaults matter only until each field is overwritten below. Every
        // field is read, so none of them survives a complete Read.
        v = new SItemPrototype();

        v.ID = ins.ReadInt();
        v.Name = ins.ReadString();
        v.PicID = ins.ReadString();
        v.rarity = ins.ReadInt();
        v.Des = ins.ReadString();
        v.CoinSell = ins.ReadInt();
        v.CanTransaction = ins.ReadBool();
        v.Accumulation = ins.ReadInt();
        v.LevelRequirement = ins.ReadInt();
        v.PvPLevelRequirement = ins.ReadInt();
        SItemType.Read(ins, out v.Type);
        v.EquipPoint = ins.ReadInt();
        v.MaxCount = ins.ReadInt();
        v.FloatParam = ins.ReadFloat();
        v.IntParam = ins.ReadInt();
        vectorInt.Read(ins, out v.MergeIDVec);
    }
}

/// <summary>
/// Item identity made of two ushort parts and an int serial. Write emits them as worldID, gameID,
/// serialID, and Read takes them back in that order.
/// </summary>
public class ItemGuid
{
    public ushort worldID;
    public ushort gameID;
    public int serialID;

    public ItemGuid()
    {
        worldID = 0;
        gameID = 0;
        serialID = 0;
    }

    /// <summary>
    /// v is dereferenced, so a null guid (the default in SItemInfo and SItemInfo_Old) must be
    /// replaced before an item is written.
    /// </summary>
    public static void Write(Packet os, ItemGuid v)
    {
        os.WriteUshort(v.worldID);
        os.WriteUshort(v.gameID);
        os.WriteInt(v.serialID);
    }

    /// <summary>
    /// Fields come back in the order Write sent them: two ushorts, then the int.
    /// </summary>
    public static void Read(Packet ins, out ItemGuid v)
    {
        v = new ItemGuid();

        v.worldID = ins.ReadUshort();
        v.gameID = ins.ReadUshort();
        v.serialID = ins.ReadInt();
    }
}

/// <summary>
/// Int wrapper carrying an item attribute kind. The constants name values, but nothing ties _value
/// to them. Write and Read send only the raw int.
/// </summary>
public class SItemAttribTypeEnum
{
    public const int SITEMATTR_NULL = 0;
    public const int SITEMATTR_HP = 1;
    public const int SITEMATTR_ATK = 2;
    public const int SITEMATTR_DEF = 3;
    public const int SITEMATTR_MATK = 4;
    public const int SITEMATTR_MDEF = 5;
    public const int SITEMATTR_EXP = 6;
    public const int SITEMATTR_MAXEXP = 7;
    public const int SITEMATTR_PVPCOOLDOWNTIME = 8;
    public const int SITEMATTR_BaseHP = 9;
    public const int SITEMATTR_BaseATK = 10;
    public const int SITEMATTR_BaseDEF = 11;
    public const int SITEMATTR_HPRate = 12;
    public const int SITEMATTR_ATKRate = 13;
    public const int SITEMATTR_DEFRate = 14;
    public const int SITEMATTR_LostIslandNum = 15;
    public const int SITEMATTR_Star = 16;
    /// <summary>
    /// Equals the number of constants above it, 0 through 16, so it falls one past the last named
    /// attribute.
    /// </summary>
    public const int SITEMATTR_MAX = 17;

    private int _value;

    public SItemAttribTypeEnum()
    {
        _value = 0;
    }

    public SItemAttribTypeEnum(int v)
    {
        _value = v;
    }

    /// <summary>
    /// Only the int in _value goes on the wire, with no type tag. In this method the Packet
    /// parameter is named ins, and in Read it is named os.
    /// </summary>
    public static void Write(Packet ins, SItemAttribTypeEnum v)
    {
        ins.WriteInt(v._value);
    }

    /// <summary>
    /// Any int is accepted, including values outside 0..SITEMATTR_MAX. Callers comparing against
    /// the constants have to handle unknown numbers themselves.
    /// </summary>
    public static void Read(Packet os, out SItemAttribTypeEnum v)
    {
        v = new SItemAttribTypeEnum();
        v._value = os.ReadInt();
    }

    public int Get()
    {
        return _value;
    }

    /// <summary>
    /// Set stores the value without checking it, so Set(99) is kept and written as 99.
    /// </summary>
    public void Set(int v)
    {
        _value = v;
    }

    /// <summary>
    /// Returns the decimal number, not the constant's name. A value holding SITEMATTR_HP gives "1".
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
};

/// <summary>
/// One attribute entry: a byte id followed by a uint value. attrID is a byte, so only ids 0..255
/// can be carried, and attrVal cannot be negative.
/// </summary>
public class SItemAttributeInfo
{
    public byte attrID;
    public uint attrVal;

    public SItemAttributeInfo()
    {
        attrID = 0;
        attrVal = 0;
    }

    public static void Write(Packet os, SItemAttributeInfo v)
    {
        os.WriteByte(v.attrID);
        os.WriteUint(v.attrVal);
    }

    public static void Read(Packet ins, out SItemAttributeInfo v)
    {
        v = new SItemAttributeInfo();

        v.attrID = ins.ReadByte();
        v.attrVal = ins.ReadUint();
    }
}

/// <summary>
/// List of attribute entries, encoded as an int count followed by each entry's byte and uint.
/// </summary>
public class vectorSItemAttributeInfos : System.Collections.Generic.List<SItemAttributeInfo>
{
    public vectorSItemAttributeInfos() { }

    /// <summary>
    /// For two entries {3, 50} and {1, 200}, the stream gets 2, then 3 and 50, then 1 and 200.
    /// Entries go out in list order, and Read rebuilds them in that order.
    /// </summary>
    public static void Write(Packet os, vectorSItemAttributeInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SItemAttributeInfo tempValue in v)
            SItemAttributeInfo.Write(os, (SItemAttributeInfo)tempValue);
    }

    /// <summary>
    /// A count of 0, or a negative count, skips the loop and yields an empty list. Otherwise
    /// exactly count entries are consumed, so a wrong count misreads everything that follows.
    /// </summary>
    public static void Read(Packet ins, out vectorSItemAttributeInfos v)
    {
        v = new vectorSItemAttributeInfos();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            SItemAttributeInfo templateValue;
            SItemAttributeInfo.Read(ins, out templateValue);
            v.Add(templateValue);
        }
    }
}

/// <summary>
/// Skill entry holding only a skill id, written as a single int.
/// </summary>
public class SItemSkillInfo
{
    public int skillID;

    public SItemSkillInfo()
    {
        skillID = 0;
    }

    public static void Write(Packet os, SItemSkillInfo v)
    {
        os.WriteInt(v.skillID);
    }

    public static void Read(Packet ins, out SItemSkillInfo v)
    {
        v = new SItemSkillInfo();

        v.skillID = ins.ReadInt();
    }
}

/// <summary>
/// Map from an int key to a skill entry. The key is written separately from the entry's skillID,
/// and nothing here requires them to match.
/// </summary>
public class ItemSkillInfoMap : Dictionary<int, SItemSkillInfo>
{
    public ItemSkillInfoMap() { }

    /// <summary>
    /// Pairs are written in the Dictionary's enumeration order, which is not a guaranteed order.
    /// Readers rebuild by key, so nothing depends on the sequence.
    /// </summary>
    public static void Write(Packet os, ItemSkillInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SItemSkillInfo> kv in v)
        {
            os.WriteInt(kv.Key);
            SItemSkillInfo.Write(os, kv.Value);
        }
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException if the stream repeats a key, so a stream with
    /// duplicate keys fails here instead of keeping one value.
    /// </summary>
    public static void Read(Packet ins, out ItemSkillInfoMap v)
    {
        v = new ItemSkillInfoMap();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            int key = ins.ReadInt();
            SItemSkillInfo val;
            SItemSkillInfo.Read(ins, out val);
            v.Add(key, val);
        }
    }
}

/// <summary>
/// Equipment entry attached to a card: id, star and level, written as three ints in that order.
/// </summary>
public class SCardEquipInfo
{
    public int equipID;
    public int equipStar;
    public int equipLevel;

    /// <summary>
    /// equipLevel starts at 1 while id and star start at 0. Read replaces all three.
    /// </summary>
    public SCardEquipInfo()
    {
        equipID = 0;
        equipStar = 0;
        equipLevel = 1;
    }

    public static void Write(Packet os, SCardEquipInfo v)
    {
        os.WriteInt(v.equipID);
        os.WriteInt(v.equipStar);
        os.WriteInt(v.equipLevel);
    }

    public static void Read(Packet ins, out SCardEquipInfo v)
    {
        v = new SCardEquipInfo();

        v.equipID = ins.ReadInt();
        v.equipStar = ins.ReadInt();
        v.equipLevel = ins.ReadInt();
    }
}

/// <summary>
/// Map from an int key to an equipment entry, encoded as count, then key and entry triples. A
/// repeated key on Read throws from Add.
/// </summary>
public class CardEquipMap : Dictionary<int, SCardEquipInfo>
{
    public CardEquipMap() { }

    public static void Write(Packet os, CardEquipMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SCardEquipInfo> kv in v)
        {
            os.WriteInt(kv.Key);
            SCardEquipInfo.Write(os, kv.Value);
        }
    }

    public static void Read(Packet ins, out CardEquipMap v)
    {
        v = new CardEquipMap();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            int key = ins.ReadInt();
            SCardEquipInfo val;
            SCardEquipInfo.Read(ins, out val);
            v.Add(key, val);
        }
    }
}

/// <summary>
/// Counter record with two ints and a long. lastGetTime is the only long and is written last with
/// WriteLong, so it must be read with ReadLong.
/// </summary>
public class keyValueInfo
{
    public int getnum;
    public int totalnum;
    public long lastGetTime;

    public keyValueInfo()
    {
        getnum = 0;
        totalnum = 0;
        lastGetTime = 0;
    }

    public static void Write(Packet os, keyValueInfo v)
    {
        os.WriteInt(v.getnum);
        os.WriteInt(v.totalnum);
        os.WriteLong(v.lastGetTime);
    }

    public static void Read(Packet ins, out keyValueInfo v)
    {
        v = new keyValueInfo();

        v.getnum = ins.ReadInt();
        v.totalnum = ins.ReadInt();
        v.lastGetTime = ins.ReadLong();
    }
}

/// <summary>
/// Map from int key to keyValueInfo, using the same count-then-pairs layout as the other maps in
/// this document.
/// </summary>
public class keyValueInfoMap : Dictionary<int, keyValueInfo>
{
    public keyValueInfoMap() { }

    public static void Write(Packet os, keyValueInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, keyValueInfo> kv in v)
        {
            os.WriteInt(kv.Key);
            keyValueInfo.Write(os, kv.Value);
        }
    }

    public static void Read(Packet ins, out keyValueInfoMap v)
    {
        v = new keyValueInfoMap();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            int key = ins.ReadInt();
            keyValueInfo val;
            keyValueInfo.Read(ins, out val);
            v.Add(key, val);
        }
    }
}

/// <summary>
/// Per-instance item or card record: scalars, a guid block, then the attribute list, skill map and
/// equipment map, in that order.
/// </summary>
public class SItemInfo
{
    public int ID;
    public ItemGuid guid;
    public int level;
    public int slot;
    public int count;
    public uint flag;
    public long validTime;
    public vectorSItemAttributeInfos property;
    public ItemSkillInfoMap skillInfoMap;
    public CardEquipMap equipmentMap;

    /// <summary>
    /// level and count start at 1, the others at 0. guid, property, skillInfoMap and equipmentMap
    /// stay null, and each nested Write dereferences its argument, so all four must be assigned
    /// before Write.
    /// </summary>
    public SItemInfo()
    {
        ID = 0;
        level = 1;
        slot = 0;
        count = 1;
        flag = 0;
    }

    /// <summary>
    /// The layout is ID, guid, level, slot, count, flag, validTime, attributes, skills, equipment.
    /// The three collections are length-prefixed, so the record's total size varies with their
    /// contents.
    /// </summary>
    public static void Write(Packet os, SItemInfo v)
    {
        os.WriteInt(v.ID);
        ItemGuid.Write(os, v.guid);
        os.WriteInt(v.level);
        os.WriteInt(v.slot);
        os.WriteInt(v.count);
        os.WriteUint(v.flag);
        os.WriteLong(v.validTime);
        vectorSItemAttributeInfos.Write(os, v.property);
        ItemSkillInfoMap.Write(os, v.skillInfoMap);
        CardEquipMap.Write(os, v.equipmentMap);
    }

    /// <summary>
    /// Mirrors Write step for step. The out arguments let each nested Read place its new object
    /// straight into the field.
    /// </summary>
    public static void Read(Packet ins, out SItemInfo v)
    {
        v = new SItemInfo();

        v.ID = ins.ReadInt();
        ItemGuid.Read(ins, out v.guid);
        v.level = ins.ReadInt();
        v.slot = ins.ReadInt();
        v.count = ins.ReadInt();
        v.flag = ins.ReadUint();
        v.validTime = ins.ReadLong();
        vectorSItemAttributeInfos.Read(ins, out v.property);
        ItemSkillInfoMap.Read(ins, out v.skillInfoMap);
        CardEquipMap.Read(ins, out v.equipmentMap);
    }
}

/// <summary>
/// Layout alongside SItemInfo: the same leading fields and attribute list, then a mapIntInt before
/// the skill map, and no equipment map. The two layouts are not interchangeable, because reading
/// one with the other misaligns every field after property.
/// </summary>
public class SItemInfo_Old
{
    public int ID;
    public ItemGuid guid;
    public int level;
    public int slot;
    public int count;
    public uint flag;
    public long validTime;
    public vectorSItemAttributeInfos property;
    public mapIntInt curSkillMap;
    public ItemSkillInfoMap skillInfoMap;

    public SItemInfo_Old()
    {
        ID = 0;
        level = 1;
        slot = 0;
        count = 1;
        flag = 0;
    }

    /// <summary>
    /// Differs from SItemInfo.Write in the tail: curSkillMap is written before skillInfoMap, and
    /// nothing follows it.
    /// </summary>
    public static void Write(Packet os, SItemInfo_Old v)
    {
        os.WriteInt(v.ID);
        ItemGuid.Write(os, v.guid);
        os.WriteInt(v.level);
        os.WriteInt(v.slot);
        os.WriteInt(v.count);
        os.WriteUint(v.flag);
        os.WriteLong(v.validTime);
        vectorSItemAttributeInfos.Write(os, v.property);
        mapIntInt.Write(os, v.curSkillMap);
        ItemSkillInfoMap.Write(os, v.skillInfoMap);
    }

    public static void Read(Packet ins, out SItemInfo_Old v)
    {
        v = new SItemInfo_Old();

        v.ID = ins.ReadInt();
        ItemGuid.Read(ins, out v.guid);
        v.level = ins.ReadInt();
        v.slot = ins.ReadInt();
        v.count = ins.ReadInt();
        v.flag = ins.ReadUint();
        v.validTime = ins.ReadLong();
        vectorSItemAttributeInfos.Read(ins, out v.property);
        mapIntInt.Read(ins, out v.curSkillMap);
        ItemSkillInfoMap.Read(ins, out v.skillInfoMap);
    }
}

/// <summary>
/// Typed list of SItemInfo, encoded as an int count followed by each item's full SItemInfo layout.
/// </summary>
public class vectorItemInfos : System.Collections.Generic.List<SItemInfo>
{
    public vectorItemInfos() { }

    public static void Write(Packet os, vectorItemInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SItemInfo tempValue in v)
            SItemInfo.Write(os, (SItemInfo)tempValue);
    }

    public static void Read(Packet ins, out vectorItemInfos v)
    {
        v = new vectorItemInfos();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            SItemInfo templateValue;
            SItemInfo.Read(ins, out templateValue);
            v.Add(templateValue);
        }
    }
}

/// <summary>
/// Untyped ArrayList of SItemInfo_Old. Add accepts any object, so the element type is enforced only
/// when Write iterates.
/// </summary>
public class vectorItemInfos_old : System.Collections.ArrayList
{
    public vectorItemInfos_old() { }

    public static void Write(Packet os, vectorItemInfos_old v)
    {
        os.WriteInt(v.Count);
        // The typed foreach variable casts each element, so an element that is not an
        // SItemInfo_Old throws InvalidCastException partway through writing.
        foreach (SItemInfo_Old tempValue in v)
            SItemInfo_Old.Write(os, (SItemInfo_Old)tempValue);
    }

    public static void Read(Packet ins, out vectorItemInfos_old v)
    {
        v = new vectorItemInfos_old();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            SItemInfo_Old templateValue;
            SItemInfo_Old.Read(ins, out templateValue);
            v.Add(templateValue);
        }
    }
}

/// <summary>
/// Map from an int key to a list of items. For {5: [a, b]} the stream is 1, 5, 2, then a's and b's
/// SItemInfo layouts.
/// </summary>
public class ItemInfoMap : Dictionary<int, vectorItemInfos>
{
    public ItemInfoMap() { }

    public static void Write(Packet os, ItemInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, vectorItemInfos> kv in v)
        {
            os.WriteInt(kv.Key);
            vectorItemInfos.Write(os, kv.Value);
        }
    }

    public static void Read(Packet ins, out ItemInfoMap v)
    {
        v = new ItemInfoMap();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            int key = ins.ReadInt();
            vectorItemInfos val;
            vectorItemInfos.Read(ins, out val);
            // Reading nests two counts: the map count, and each list's own count. A repeated outer
            // key throws from Add.
            v.Add(key, val);
        }
    }
}

/// <summary>
/// Card-instance record covering part of SItemInfo's fields: cardID, level, flag, then the same
/// three collections in the same order, without guid, slot, count or validTime.
/// </summary>
public class SAgentInfo
{
    public int cardID;
    public int level;
    public uint flag;
    public vectorSItemAttributeInfos property;
    public ItemSkillInfoMap skillInfoMap;
    public CardEquipMap equipmentMap;

    /// <summary>
    /// level starts at 0 here, unlike SItemInfo's 1. The three collection fields start null and
    /// must be set before Write.
    /// </summary>
    public SAgentInfo()
    {
        cardID = 0;
        level = 0;
        flag = 0;
    }

    public static void Write(Packet os, SAgentInfo v)
    {
        os.WriteInt(v.cardID);
        os.WriteInt(v.level);
        os.WriteUint(v.flag);
        vectorSItemAttributeInfos.Write(os, v.property);
        ItemSkillInfoMap.Write(os, v.skillInfoMap);
        CardEquipMap.Write(os, v.equipmentMap);
    }

    public static void Read(Packet ins, out SAgentInfo v)
    {
        v = new SAgentInfo();

        v.cardID = ins.ReadInt();
        v.level = ins.ReadInt();
        v.flag = ins.ReadUint();
        vectorSItemAttributeInfos.Read(ins, out v.property);
        ItemSkillInfoMap.Read(ins, out v.skillInfoMap);
        CardEquipMap.Read(ins, out v.equipmentMap);
    }
}

/// <summary>
/// ArrayList of SAgentInfo. As with the other ArrayList vectors, Write's typed foreach throws on
/// any element of another type.
/// </summary>
public class vectorAgentInfos : System.Collections.ArrayList
{
    public vectorAgentInfos() { }

    public static void Write(Packet os, vectorAgentInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SAgentInfo tempValue in v)
            SAgentInfo.Write(os, (SAgentInfo)tempValue);
    }

    public static void Read(Packet ins, out vectorAgentInfos v)
    {
        v = new vectorAgentInfos();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            SAgentInfo templateValue;
            SAgentInfo.Read(ins, out templateValue);
            v.Add(templateValue);
        }
    }
}

/// <summary>
/// Shop entry. The Write and Read lists define the layout. The firstdrop map sits between
/// MarkCountMax and lastRanomCardTime, so it is the only variable-length part.
/// </summary>
public class SShopItemInfo
{
    public int ID;
    public int perfrab;
    public int type;
    public uint level;
    public int moneyType;
    public int price;
    public bool isVisible;
    public int shopType;
    public int subShopType;
    public int leftBuyCount;
    public int leftBuyTime;
    public int isDiscount;
    public long validTime;
    public int costTicket; //用一个点券才能抽；
    public int DropHeap;
    public int DropCount;
    public int freeLimit;
    public int timeFree;
    public int sameid;
    public int noFailCount;//保底次数
    public int MarkCountMax;
	public mapIntInt firstdrop;
    public int lastRanomCardTime;
    public int totalTime;


    /// <summary>
    /// Defaults apply only to entries built in code: price 10, moneyType and shopType 1, level 1,
    /// isVisible true, and both leftBuyCount and leftBuyTime -1. firstdrop stays null and must be
    /// assigned before Write. Read overwrites every field.
    /// </summary>
    public SShopItemInfo()
    {
        ID = 0;
        perfrab = 0;
        level = 1;
        moneyType = 1;
        price = 10;
        isVisible = true;
        shopType = 1;
        subShopType = 0;
        leftBuyCount = -1;
        leftBuyTime = -1;
        isDiscount = 0;
        freeLimit = 0;
        timeFree = 0;
        lastRanomCardTime = 0;
        totalTime = 0;
    }

    /// <summary>
    /// validTime is the only long in this record. A reader that treats it as an int shifts every
    /// later field by the size difference.
    /// </summary>
    public static void Write(Packet os, SShopItemInfo v)
    {
        os.WriteInt(v.ID);
        os.WriteInt(v.perfrab);
        os.WriteInt(v.type);
        os.WriteUint(v.level);
        os.WriteInt(v.moneyType);
        os.WriteInt(v.price);
        os.WriteBool(v.isVisible);
        os.WriteInt(v.shopType);
        os.WriteInt(v.subShopType);
        os.WriteInt(v.leftBuyCount);
        os.WriteInt(v.leftBuyTime);
        os.WriteInt(v.isDiscount);
        os.WriteLong(v.validTime);
        os.WriteInt(v.costTicket);
        os.WriteInt(v.DropHeap);
        os.WriteInt(v.DropCount);
        os.WriteInt(v.freeLimit);
        os.WriteInt(v.timeFree);
        os.WriteInt(v.sameid);
        os.WriteInt(v.noFailCount);
        os.WriteInt(v.MarkCountMax);
        mapIntInt.Write(os, v.firstdrop);
        os.WriteInt(v.lastRanomCardTime);
        os.WriteInt(v.totalTime);
    }

    /// <summary>
    /// Every field, firstdrop included, is read back in the exact order Write used.
    /// </summary>
    public static void Read(Packet ins, out SShopItemInfo v)
    {
        v = new SShopItemInfo();

        v.ID = ins.ReadInt();
        v.perfrab = ins.ReadInt();
        v.type = ins.ReadInt();
        v.level = ins.ReadUint();
        v.moneyType = ins.ReadInt();
        v.price = ins.ReadInt();
        v.isVisible = ins.ReadBool();
        v.shopType = ins.ReadInt();
        v.subShopType = ins.ReadInt();
        v.leftBuyCount = ins.ReadInt();
        v.leftBuyTime = ins.ReadInt();
        v.isDiscount = ins.ReadInt();
        v.validTime = ins.ReadLong();
        v.costTicket = ins.ReadInt();
        v.DropHeap = ins.ReadInt();
        v.DropCount = ins.ReadInt();
        v.freeLimit = ins.ReadInt();
        v.timeFree = ins.ReadInt();
        v.sameid = ins.ReadInt();
        v.noFailCount = ins.ReadInt();
        v.MarkCountMax = ins.ReadInt();
        mapIntInt.Read(ins, out v.firstdrop);
        v.lastRanomCardTime = ins.ReadInt();
        v.totalTime = ins.ReadInt();
    }
}

/// <summary>
/// Gacha pool entry written as four ints: itemID, MaxCount, leftCount, sendCount.
/// </summary>
public class SGachaInfo
{
    public int itemID;  //道具的ID
    public int MaxCount;  //最大的权重和
    public int leftCount;  //剩余的
    public int sendCount;  //已经抽取的

    /// <summary>
    /// Only MaxCount gets a non-zero default of 100. itemID, leftCount and sendCount stay at 0
    /// until set or read.
    /// </summary>
    public SGachaInfo()
    {
        MaxCount = 100;
    }

    public static void Write(Packet os, SGachaInfo v)
    {
        os.WriteInt(v.itemID);
        os.WriteInt(v.MaxCount);
        os.WriteInt(v.leftCount);
        os.WriteInt(v.sendCount);
    }

    public static void Read(Packet ins, out SGachaInfo v)
    {
        v = new SGachaInfo();

        v.itemID = ins.ReadInt();
        v.MaxCount = ins.ReadInt();
        v.leftCount = ins.ReadInt();
        v.sendCount = ins.ReadInt();
    }
}

/// <summary>
/// Map from int key to gacha entry. The key is written independently of the entry's itemID.
/// </summary>
public class GachaInfoMap : Dictionary<int, SGachaInfo>
{
    public GachaInfoMap() { }

    public static void Write(Packet os, GachaInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SGachaInfo> kv in v)
        {
            os.WriteInt(kv.Key);
            SGachaInfo.Write(os, kv.Value);
        }
    }

    public static void Read(Packet ins, out GachaInfoMap v)
    {
        v = new GachaInfoMap();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            int key = ins.ReadInt();
            SGachaInfo val;
            SGachaInfo.Read(ins, out val);
            v.Add(key, val);
        }
    }
}

/// <summary>
/// ArrayList of shop entries, with a count prefix followed by each entry's layout.
/// Non-SShopItemInfo elements throw when Write casts them.
/// </summary>
public class vectorShopItemInfos : System.Collections.ArrayList
{
    public vectorShopItemInfos() { }

    public static void Write(Packet os, vectorShopItemInfos v)
    {
        os.WriteInt(v.Count);
        foreach (SShopItemInfo tempValue in v)
            SShopItemInfo.Write(os, (SShopItemInfo)tempValue);
    }

    public static void Read(Packet ins, out vectorShopItemInfos v)
    {
        v = new vectorShopItemInfos();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            SShopItemInfo templateValue;
            SShopItemInfo.Read(ins, out templateValue);
            v.Add(templateValue);
        }
    }
}

/// <summary>
/// Map from int key to shop entry. The key is stored next to the entry's own ID, and Read does not
/// check that they agree.
/// </summary>
public class IDShopItemInfoMap : Dictionary<int, SShopItemInfo>
{
    public IDShopItemInfoMap() { }

    public static void Write(Packet os, IDShopItemInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SShopItemInfo> kv in v)
        {
            os.WriteInt(kv.Key);
            SShopItemInfo.Write(os, kv.Value);
        }
    }

    public static void Read(Packet ins, out IDShopItemInfoMap v)
    {
        v = new IDShopItemInfoMap();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            int key = ins.ReadInt();
            SShopItemInfo val;
            SShopItemInfo.Read(ins, out val);
            v.Add(key, val);
        }
    }
}

/// <summary>
/// Int wrapper for map kinds. The named constants are values 0 to 4 and 6, and any other int is
/// still accepted by Read and Set.
/// </summary>
public class EMapType
{
    public const int eMapType_tutorial = 0;
    public const int eMapType_simplePvE = 1;
    public const int eMapType_hardPvE = 2;
    public const int eMapType_Event = 3;
    public const int eMapType_LostIsland = 4;
    public const int eMapType_nightmare = 6;
    /// <summary>
    /// Static, shared instances. They are mutable through Set, so calling Set on one changes the
    /// value every holder of that reference sees. They wrap 1, 2 and 6.
    /// </summary>
    public static readonly EMapType EMT_NORMAL = new EMapType(eMapType_simplePvE), EMT_HARD = new EMapType(eMapType_hardPvE), EMT_NIGHTMARE = new EMapType(eMapType_nightmare);

    private int _value;

    public EMapType()
    {
        _value = 0;
    }

    public EMapType(int v)
    {
        _value = v;
    }

    /// <summary>
    /// Writes only the raw int, exactly as SItemAttribTypeEnum does.
    /// </summary>
    public static void Write(Packet ins, EMapType v)
    {
        ins.WriteInt(v._value);
    }

    /// <summary>
    /// Always returns a new instance, so reading never aliases the shared EMT_ instances, even when
    /// the value matches one of them.
    /// </summary>
    public static void Read(Packet os, out EMapType v)
    {
        v = new EMapType();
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
};

/// <summary>
/// Int wrapper for map time kinds 0 to 5, with the same raw-int Write/Read and unchecked Set as the
/// other wrappers.
/// </summary>
public class EMapTimeType
{
    public const int eMapTimeType_normal = 0;
    public const int eMapTimeType_hour = 1;
    public const int eMapTimeType_day = 2;
    public const int eMapTimeType_week = 3;
    public const int eMapTimeType_month = 4;
    public const int eMapTimeType_date = 5;

    private int _value;

    public EMapTimeType()
    {
        _value = 0;
    }

    public EMapTimeType(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, EMapTimeType v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out EMapTimeType v)
    {
        v = new EMapTimeType();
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
};

/// <summary>
/// Stage definition: scalar rewards and costs, an EMapType block, two VecItemInfoSimple lists, then
/// int lists and ints, in the order Write lists them.
/// </summary>
public class SMapInfoData
{
    public int ID;
    public int baseMapID;  //基础场地ID
    public EMapType mapType;
    public int suggestPower;  //推荐战力
    public int coinMin;  //掉落金币的最小量
    public int coinMax;  //掉落金币的最大量
    public int loseCoin;  //挑战失败获得的金币量
    public int expReward;  //经验值
    public int nextMapID;  //后续场地
    public int energyPoint;  //所需的体力
    public int attackNum;  //攻击的次数
    public int cardExp;  //卡牌的经验值
    public VecItemInfoSimple firstRewardShow;
    public VecItemInfoSimple firstReward;
    public vectorInt dropShow;
    public vectorInt dropVec;
    public int EventPoint;
    public int EventNum;
    public int isPvEBossLevel;
    public vectorInt specialVec;

    /// <summary>
    /// All scalar ints are zeroed, which they already are by default. mapType and the four list
    /// fields stay null and must be assigned before Write, because the nested writers dereference
    /// them.
    /// </summary>
    public SMapInfoData()
    {
        ID = 0;
        baseMapID = 0;
        suggestPower = 0;
        coinMin = 0;
        coinMax = 0;
        loseCoin = 0;
        expReward = 0;
        nextMapID = 0;
        energyPoint = 0;
        attackNum = 0;
        cardExp = 0;
    }

    /// <summary>
    /// Lists and scalars interleave: two VecItemInfoSimple, two vectorInt, three ints, then
    /// specialVec last. Because the lists are length-prefixed, every field after them sits at a
    /// data-dependent offset.
    /// </summary>
    public static void Write(Packet os, SMapInfoData v)
    {
        os.WriteInt(v.ID);
        os.WriteInt(v.baseMapID);
        EMapType.Write(os, v.mapType);
        os.WriteInt(v.suggestPower);
        os.WriteInt(v.coinMin);
        os.WriteInt(v.coinMax);
        os.WriteInt(v.loseCoin);
        os.WriteInt(v.expReward);
        os.WriteInt(v.nextMapID);
        os.WriteInt(v.energyPoint);
        os.WriteInt(v.attackNum);
        os.WriteInt(v.cardExp);
        VecItemInfoSimple.Write(os, v.firstRewardShow);
        VecItemInfoSimple.Write(os, v.firstReward);
        vectorInt.Write(os, v.dropShow);
        vectorInt.Write(os, v.dropVec);
        os.WriteInt(v.EventPoint);
        os.WriteInt(v.EventNum);
        os.WriteInt(v.isPvEBossLevel);
        vectorInt.Write(os, v.specialVec);
    }

    /// <summary>
    /// Reads each field back in Write's order. EventPoint, EventNum and isPvEBossLevel fall between
    /// dropVec and specialVec.
    /// </summary>
    public static void Read(Packet ins, out SMapInfoData v)
    {
        v = new SMapInfoData();

        v.ID = ins.ReadInt();
        v.baseMapID = ins.ReadInt();
        EMapType.Read(ins, out v.mapType);
        v.suggestPower = ins.ReadInt();
        v.coinMin = ins.ReadInt();
        v.coinMax = ins.ReadInt();
        v.loseCoin = ins.ReadInt();
        v.expReward = ins.ReadInt();
        v.nextMapID = ins.ReadInt();
        v.energyPoint = ins.ReadInt();
        v.attackNum = ins.ReadInt();
        v.cardExp = ins.ReadInt();
        VecItemInfoSimple.Read(ins, out v.firstRewardShow);
        VecItemInfoSimple.Read(ins, out v.firstReward);
        vectorInt.Read(ins, out v.dropShow);
        vectorInt.Read(ins, out v.dropVec);
        v.EventPoint = ins.ReadInt();
        v.EventNum = ins.ReadInt();
        v.isPvEBossLevel = ins.ReadInt();
        vectorInt.Read(ins, out v.specialVec);
    }
}

/// <summary>
/// Map from int key to stage definition, using count-then-pairs encoding. Add throws on a repeated
/// key.
/// </summary>
public class IDSMapInfoDataMap : Dictionary<int, SMapInfoData>
{
    public IDSMapInfoDataMap() { }

    public static void Write(Packet os, IDSMapInfoDataMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SMapInfoData> kv in v)
        {
            os.WriteInt(kv.Key);
            SMapInfoData.Write(os, kv.Value);
        }
    }

    public static void Read(Packet ins, out IDSMapInfoDataMap v)
    {
        v = new IDSMapInfoDataMap();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            int key = ins.ReadInt();
            SMapInfoData val;
            SMapInfoData.Read(ins, out val);
            v.Add(key, val);
        }
    }
}

/// <summary>
/// Wraps a single vectorInt, so its encoding is identical to that of a bare vectorInt. The
/// constructor leaves itemlist null, so it must be set before Write.
/// </summary>
public class SOnceShopItemInfo
{
    public vectorInt itemlist;
    public SOnceShopItemInfo()
    {
    }

    public static void Write(Packet os, SOnceShopItemInfo v)
    {
        vectorInt.Write(os, v.itemlist);
    }

    public static void Read(Packet ins, out SOnceShopItemInfo v)
    {
        v = new SOnceShopItemInfo();
        vectorInt.Read(ins, out v.itemlist);
    }
}

/// <summary>
/// Set-collection entry: an int id, then a bool. reward is not set in the constructor and starts
/// false.
/// </summary>
public class SCardSetCollectInfo
{
    public int ID;
    public bool reward;

    public SCardSetCollectInfo()
    {
        ID = 0;
    }

    public static void Write(Packet os, SCardSetCollectInfo v)
    {
        os.WriteInt(v.ID);
        os.WriteBool(v.reward);
    }

    public static void Read(Packet ins, out SCardSetCollectInfo v)
    {
        v = new SCardSetCollectInfo();

        v.ID = ins.ReadInt();
        v.reward = ins.ReadBool();
    }
}

/// <summary>
/// Map from int key to set-collection entry, with a repeated key on Read throwing from Add.
/// </summary>
public class CardSetCollectInfoMap : Dictionary<int, SCardSetCollectInfo>
{
    public CardSetCollectInfoMap() { }

    public static void Write(Packet os, CardSetCollectInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SCardSetCollectInfo> kv in v)
        {
            os.WriteInt(kv.Key);
            SCardSetCollectInfo.Write(os, kv.Value);
        }
    }

    public static void Read(Packet ins, out CardSetCollectInfoMap v)
    {
        v = new CardSetCollectInfoMap();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            int key = ins.ReadInt();
            SCardSetCollectInfo val;
            SCardSetCollectInfo.Read(ins, out val);
            v.Add(key, val);
        }
    }
}

/// <summary>
/// Entry holding only an int id. Its encoding is a single int.
/// </summary>
public class SCardCollectInfo
{
    public int ID;

    public SCardCollectInfo()
    {
        ID = 0;
    }

    public static void Write(Packet os, SCardCollectInfo v)
    {
        os.WriteInt(v.ID);
    }

    public static void Read(Packet ins, out SCardCollectInfo v)
    {
        v = new SCardCollectInfo();

        v.ID = ins.ReadInt();
    }
}

/// <summary>
/// Map from int key to single-id entry. The key is written before the entry's own ID, so each pair
/// occupies two ints.
/// </summary>
public class CardCollectInfoMap : Dictionary<int, SCardCollectInfo>
{
    public CardCollectInfoMap() { }

    public static void Write(Packet os, CardCollectInfoMap v)
    {
        os.WriteInt(v.Count);
        foreach (KeyValuePair<int, SCardCollectInfo> kv in v)
        {
            os.WriteInt(kv.Key);
            SCardCollectInfo.Write(os, kv.Value);
        }
    }

    public static void Read(Packet ins, out CardCollectInfoMap v)
    {
        v = new CardCollectInfoMap();

        int count = ins.ReadInt();
        for (int i = 0; i < count; ++i)
        {
            int key = ins.ReadInt();
            SCardCollectInfo val;
            SCardCollectInfo.Read(ins, out val);
            v.Add(key, val);
        }
    }
}

/// <summary>
/// Wrapper whose encoding is exactly one SItemInfo layout. cardinfo is null until assigned, and
/// Write needs it set.
/// </summary>
public class SFriendCardInfo
{
    public SItemInfo cardinfo;

    public SFriendCardInfo()
    {
    }

    public static void Write(Packet os, SFriendCardInfo v)
    {
        SItemInfo.Write(os, v.cardinfo);
    }

    public static void Read(Packet ins, out SFriendCardInfo v)
    {
        v = new SFriendCardInfo();

        SItemInfo.Read(ins, out v.cardinfo);
    }
}

/// <summary>
/// Same wrapper shape, but it carries the SItemInfo_Old layout, so its bytes cannot be read as
/// SFriendCardInfo.
/// </summary>
public class SFriendCardInfo_Old //废弃
{
    public SItemInfo_Old cardinfo;

    public SFriendCardInfo_Old()
    {
    }

    public static void Write(Packet os, SFriendCardInfo_Old v)
    {
        SItemInfo_Old.Write(os, v.cardinfo);
    }

    public static void Read(Packet ins, out SFriendCardInfo_Old v)
    {
        v = new SFriendCardInfo_Old();

        SItemInfo_Old.Read(ins, out v.cardinfo);
    }
}
