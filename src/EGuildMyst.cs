/*
 * Defines the GuildMyst message records and reads and writes each one from a Packet by position.
 * Every record class pairs a static Write, which emits its fields in a fixed order, with a static
 * Read, which builds a fresh instance and consumes the same fields in the same order. Nothing tags
 * the fields, so the two sides agree only while both orders match. Int-backed wrapper types hold a
 * single code, list types extend ArrayList with a count prefix, and GuildMyst_FightInfo nests
 * several of these into one aggregate record.
 */
using System.Collections;
using System;

/// <summary>
/// Wraps one int code. The two constants are the only codes declared here, but Set, the int
/// constructor and Read all accept any int without checking it against them. The default
/// constructor yields 0, which matches neither constant.
/// </summary>
public class GuildMyst_CoolType
{
	public const int eCoolType_CardDie = 1;
	public const int eCoolType_Fight = 2;
	private int _value;
	public  GuildMyst_CoolType(){
		_value = 0;
	}
	public  GuildMyst_CoolType(int v){
        _value = v;
    }
    /// <summary>
    /// Emits the code as a single int. v must be non-null, because its private field is read
    /// directly.
    /// </summary>
    public static void Write(Packet ins, GuildMyst_CoolType v) 
    {
        ins.WriteInt(v._value);
    }
    public static void Read(Packet os, out GuildMyst_CoolType v) 
    {
        // A new wrapper is allocated on every read and keeps whatever int comes next in the
        // stream, including codes other than 1 and 2.
        v = new GuildMyst_CoolType();
        v._value = os.ReadInt();
    }
	public int Get() { return _value; }
	public void Set(int v) { _value = v; }
	public string GetString() { return _value.ToString();}
}

/// <summary>
/// On the wire this is three ints in the order Week, StartTime, OverTime, and Read must stay in
/// step with that order.
/// </summary>
public class GuildMyst_ActivityTime {
	public GuildMyst_ActivityTime(){
		Week = 0;
		StartTime = 0;
		OverTime = 0;
	}

	public static void Write(Packet os, GuildMyst_ActivityTime v) {
					os.WriteInt(v.Week);
					os.WriteInt(v.StartTime);
					os.WriteInt(v.OverTime);
	}

    public static void Read(Packet ins, out GuildMyst_ActivityTime v) {
	v = new GuildMyst_ActivityTime();
					v.Week = ins.ReadInt();
					v.StartTime = ins.ReadInt();
					v.OverTime = ins.ReadInt();
	}
	public int Week;	//活动日期
	public int StartTime;	//开始时间
	public int OverTime;	//结束时间
}

/// <summary>
/// The layout is three strings, then Level as an int, then the nested defense-card block through
/// its own Write. The strings default to empty, so a new instance writes empty strings rather than
/// nulls. DefenseCards has no initializer and stays null until it is assigned or read.
/// </summary>
public class GuildMyst_Opponent {
	public GuildMyst_Opponent(){
	}

	public static void Write(Packet os, GuildMyst_Opponent v) {
					os.WriteString(v.Name);
					os.WriteString(v.GuildName);
					os.WriteString(v.ServerName);
					os.WriteInt(v.Level);
					SDefCardArrayInfo.Write(os, v.DefenseCards);
	}

    public static void Read(Packet ins, out GuildMyst_Opponent v) {
	v = new GuildMyst_Opponent();
					v.Name = ins.ReadString();
					v.GuildName = ins.ReadString();
					v.ServerName = ins.ReadString();
					v.Level = ins.ReadInt();
					// Passing out v.DefenseCards hands over the field itself, so the nested reader
					// stores its new object straight into this record.
					SDefCardArrayInfo.Read(ins, out v.DefenseCards);
	}
	public string Name = string.Empty;	//玩家名
	public string GuildName = string.Empty;
	public string ServerName = string.Empty;	//所在服名
	public int Level;
	public SDefCardArrayInfo DefenseCards;	//防守卡
}

/// <summary>
/// Write begins with CoolType, which the constructor leaves null. GuildMyst_CoolType.Write reads
/// the wrapper's field, so CoolType has to be set before this record is written. Read always fills
/// it with a new wrapper.
/// </summary>
public class GuildMyst_CoolTimeAndCost {
	public GuildMyst_CoolTimeAndCost(){
		CoolTime = 0;
		ClearTimeNeedGold = 0;
	}

	public static void Write(Packet os, GuildMyst_CoolTimeAndCost v) {
					GuildMyst_CoolType.Write(os ,v.CoolType);
					os.WriteInt(v.CoolTime);
					os.WriteInt(v.ClearTimeNeedGold);
	}

    public static void Read(Packet ins, out GuildMyst_CoolTimeAndCost v) {
	v = new GuildMyst_CoolTimeAndCost();
					GuildMyst_CoolType.Read(ins, out v.CoolType);
					v.CoolTime = ins.ReadInt();
					v.ClearTimeNeedGold = ins.ReadInt();
	}
	public GuildMyst_CoolType CoolType;
	public int CoolTime;
	public int ClearTimeNeedGold;
}

/// <summary>
/// Two ints travel here, Multiple first and NeedGold second.
/// </summary>
public class GuildMyst_GamingCost {
	public GuildMyst_GamingCost(){
		Multiple = 0;
		NeedGold = 0;
	}

	public static void Write(Packet os, GuildMyst_GamingCost v) {
					os.WriteInt(v.Multiple);
					os.WriteInt(v.NeedGold);
	}

    public static void Read(Packet ins, out GuildMyst_GamingCost v) {
	v = new GuildMyst_GamingCost();
					v.Multiple = ins.ReadInt();
					v.NeedGold = ins.ReadInt();
	}
	public int Multiple;
	public int NeedGold;	//黄金
}

/// <summary>
/// The layout interleaves ints and strings: Rank, Score, Name, GuildName, Level, ServerName.
/// Because Level sits between two strings, moving a field in either method shifts every field after
/// it.
/// </summary>
public class GuildMyst_SelfRank {
	public GuildMyst_SelfRank(){
	}

	public static void Write(Packet os, GuildMyst_SelfRank v) {
					os.WriteInt(v.Rank);
					os.WriteInt(v.Score);
					os.WriteString(v.Name);
					os.WriteString(v.GuildName);
					os.WriteInt(v.Level);
					os.WriteString(v.ServerName);
	}

    public static void Read(Packet ins, out GuildMyst_SelfRank v) {
	v = new GuildMyst_SelfRank();
					v.Rank = ins.ReadInt();
					v.Score = ins.ReadInt();
					v.Name = ins.ReadString();
					v.GuildName = ins.ReadString();
					v.Level = ins.ReadInt();
					v.ServerName = ins.ReadString();
	}
	public int Rank;	//名次
	public int Score;	//分数
	public string Name = string.Empty;	//昵称
	public string GuildName = string.Empty;
	public int Level;	//玩家等级
	public string ServerName = string.Empty;	//服务器名
}

/// <summary>
/// Same shape as GuildMyst_SelfRank, with one extra int: GuildRank, GuildScore, GuildName,
/// GuildLevel, GuildIcon, ServerName.
/// </summary>
public class GuildMyst_GuildRank {
	public GuildMyst_GuildRank(){
	}

	public static void Write(Packet os, GuildMyst_GuildRank v) {
					os.WriteInt(v.GuildRank);
					os.WriteInt(v.GuildScore);
					os.WriteString(v.GuildName);
					os.WriteInt(v.GuildLevel);
					os.WriteInt(v.GuildIcon);
					os.WriteString(v.ServerName);
	}

    public static void Read(Packet ins, out GuildMyst_GuildRank v) {
	v = new GuildMyst_GuildRank();
					v.GuildRank = ins.ReadInt();
					v.GuildScore = ins.ReadInt();
					v.GuildName = ins.ReadString();
					v.GuildLevel = ins.ReadInt();
					v.GuildIcon = ins.ReadInt();
					v.ServerName = ins.ReadString();
	}
	public int GuildRank;	//名次
	public int GuildScore;	//分数
	public string GuildName = string.Empty;	//昵称
	public int GuildLevel;	//公会等级
	public int GuildIcon;	//公会图标
	public string ServerName = string.Empty;	//服务器名
}

/// <summary>
/// MemberId travels as a long and MemberScore as an int. WriteLong pairs with ReadLong and WriteInt
/// with ReadInt, so changing MemberId's type means changing both methods.
/// </summary>
public class GuildMyst_GuildMemberRank {
	public GuildMyst_GuildMemberRank(){
	}

	public static void Write(Packet os, GuildMyst_GuildMemberRank v) {
					os.WriteLong(v.MemberId);
					os.WriteInt(v.MemberScore);
	}

    public static void Read(Packet ins, out GuildMyst_GuildMemberRank v) {
	v = new GuildMyst_GuildMemberRank();
					v.MemberId = ins.ReadLong();
					v.MemberScore = ins.ReadInt();
	}
	public long MemberId;	//成员ID
	public int MemberScore;	//成员贡献分数
}

/// <summary>
/// Every vector class in this file uses one scheme: Write puts the element count as an int, then
/// each element through its record's Write, and Read takes the count and reads that many elements.
/// For a list of two activity times, the stream holds 2 followed by six ints: Week, StartTime and
/// OverTime of the first entry, then of the second.
/// </summary>
public class vectorGuildMyst_ActivityTime : ArrayList {
    public vectorGuildMyst_ActivityTime() {}
    public static void Write(Packet os, vectorGuildMyst_ActivityTime v) {
        // Count is read first, so v must not be null. An empty list writes only the count 0.
        os.WriteInt(v.Count);
        // ArrayList is untyped, so foreach casts each element. An element of any other type throws
        // InvalidCastException here, partway through writing.
        foreach (GuildMyst_ActivityTime a in v) { GuildMyst_ActivityTime.Write(os, a); }
    }

    public static void Read(Packet ins, out vectorGuildMyst_ActivityTime v) {
        v = new vectorGuildMyst_ActivityTime();
        // A count of zero or less skips the loop and yields an empty list. The count is not
        // otherwise bounded before reading starts.
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildMyst_ActivityTime a; GuildMyst_ActivityTime.Read(ins, out a); v.Add(a); }
    }
}

/// <summary>
/// Same count-prefixed scheme, holding GuildMyst_CoolTimeAndCost elements. Each element's CoolType
/// must be set before Write.
/// </summary>
public class vectorGuildInfos_CoolTimeAndCost : ArrayList {
    public vectorGuildInfos_CoolTimeAndCost() {}
    public static void Write(Packet os, vectorGuildInfos_CoolTimeAndCost v) {
        os.WriteInt(v.Count);
        foreach (GuildMyst_CoolTimeAndCost a in v) { GuildMyst_CoolTimeAndCost.Write(os, a); }
    }

    public static void Read(Packet ins, out vectorGuildInfos_CoolTimeAndCost v) {
        v = new vectorGuildInfos_CoolTimeAndCost();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildMyst_CoolTimeAndCost a; GuildMyst_CoolTimeAndCost.Read(ins, out a); v.Add(a); }
    }
}

/// <summary>
/// Same count-prefixed scheme, holding GuildMyst_GamingCost elements, so each entry adds two ints
/// after the count.
/// </summary>
public class vectorGuildInfos_GamingCost : ArrayList {
    public vectorGuildInfos_GamingCost() {}
    public static void Write(Packet os, vectorGuildInfos_GamingCost v) {
        os.WriteInt(v.Count);
        foreach (GuildMyst_GamingCost a in v) { GuildMyst_GamingCost.Write(os, a); }
    }

    public static void Read(Packet ins, out vectorGuildInfos_GamingCost v) {
        v = new vectorGuildInfos_GamingCost();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildMyst_GamingCost a; GuildMyst_GamingCost.Read(ins, out a); v.Add(a); }
    }
}

/// <summary>
/// Same count-prefixed scheme. Each opponent carries a nested defense-card block after its strings
/// and level.
/// </summary>
public class vectorGuildMyst_Opponent : ArrayList {
    public vectorGuildMyst_Opponent() {}
    public static void Write(Packet os, vectorGuildMyst_Opponent v) {
        os.WriteInt(v.Count);
        foreach (GuildMyst_Opponent a in v) { GuildMyst_Opponent.Write(os, a); }
    }

    public static void Read(Packet ins, out vectorGuildMyst_Opponent v) {
        v = new vectorGuildMyst_Opponent();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildMyst_Opponent a; GuildMyst_Opponent.Read(ins, out a); v.Add(a); }
    }
}

/// <summary>
/// Same count-prefixed scheme, holding GuildMyst_SelfRank elements.
/// </summary>
public class vectorGuildMyst_SelfRank : ArrayList {
    public vectorGuildMyst_SelfRank() {}
    public static void Write(Packet os, vectorGuildMyst_SelfRank v) {
        os.WriteInt(v.Count);
        foreach (GuildMyst_SelfRank a in v) { GuildMyst_SelfRank.Write(os, a); }
    }

    public static void Read(Packet ins, out vectorGuildMyst_SelfRank v) {
        v = new vectorGuildMyst_SelfRank();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildMyst_SelfRank a; GuildMyst_SelfRank.Read(ins, out a); v.Add(a); }
    }
}

/// <summary>
/// Same count-prefixed scheme, holding GuildMyst_GuildRank elements.
/// </summary>
public class vectorGuildMyst_GuildRank : ArrayList {
    public vectorGuildMyst_GuildRank() {}
    public static void Write(Packet os, vectorGuildMyst_GuildRank v) {
        os.WriteInt(v.Count);
        foreach (GuildMyst_GuildRank a in v) { GuildMyst_GuildRank.Write(os, a); }
    }

    public static void Read(Packet ins, out vectorGuildMyst_GuildRank v) {
        v = new vectorGuildMyst_GuildRank();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildMyst_GuildRank a; GuildMyst_GuildRank.Read(ins, out a); v.Add(a); }
    }
}

/// <summary>
/// Same count-prefixed scheme. Each entry is a long followed by an int.
/// </summary>
public class vectorGuildMyst_GuildMemberRank : ArrayList {
    public vectorGuildMyst_GuildMemberRank() {}
    public static void Write(Packet os, vectorGuildMyst_GuildMemberRank v) {
        os.WriteInt(v.Count);
        foreach (GuildMyst_GuildMemberRank a in v) { GuildMyst_GuildMemberRank.Write(os, a); }
    }

    public static void Read(Packet ins, out vectorGuildMyst_GuildMemberRank v) {
        v = new vectorGuildMyst_GuildMemberRank();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildMyst_GuildMemberRank a; GuildMyst_GuildMemberRank.Read(ins, out a); v.Add(a); }
    }
}

/// <summary>
/// Aggregates one player's fight state. Write and Read walk its thirteen fields in one fixed order,
/// mixing ints, two uints and three nested collections. The constructor zeroes the scalars but
/// leaves Opponent, CardCoolTime and DefCardArray null. vectorGuildMyst_Opponent.Write reads Count,
/// so Opponent must hold a list before writing.
/// </summary>
public class GuildMyst_FightInfo {
	public GuildMyst_FightInfo(){
		SelfScore = 0;
		SelfRank = 0;
		GuildScore = 0;
		GuildRank = 0;
		GamingMultiple = 0;
		FightCoolTime = 0;
		Win = 0;
		Lose = 0;
		WinningStreak = 0;
	}

	public static void Write(Packet os, GuildMyst_FightInfo v) {
					os.WriteInt(v.SelfScore);
					os.WriteInt(v.SelfRank);
					os.WriteInt(v.GuildScore);
					os.WriteInt(v.GuildRank);
					os.WriteInt(v.GamingMultiple);
					// FightCoolTime and NextChangeOpponentTime are uint and use WriteUint and
					// ReadUint. Changing either field's type means changing both methods together.
					os.WriteUint(v.FightCoolTime);
					vectorGuildMyst_Opponent.Write(os, v.Opponent);
					os.WriteInt(v.Win);
					os.WriteInt(v.Lose);
					mapIntInt.Write(os, v.CardCoolTime);
					vectorInt.Write(os, v.DefCardArray);
					os.WriteUint(v.NextChangeOpponentTime);
					os.WriteInt(v.WinningStreak);
	}

    public static void Read(Packet ins, out GuildMyst_FightInfo v) {
	v = new GuildMyst_FightInfo();
					v.SelfScore = ins.ReadInt();
					v.SelfRank = ins.ReadInt();
					v.GuildScore = ins.ReadInt();
					v.GuildRank = ins.ReadInt();
					v.GamingMultiple = ins.ReadInt();
					v.FightCoolTime = ins.ReadUint();
					// Each collection field is replaced by the new instance its reader creates, so
					// no list from a previous object is reused.
					vectorGuildMyst_Opponent.Read(ins, out v.Opponent);
					v.Win = ins.ReadInt();
					v.Lose = ins.ReadInt();
					mapIntInt.Read(ins, out v.CardCoolTime);
					vectorInt.Read(ins, out v.DefCardArray);
					v.NextChangeOpponentTime = ins.ReadUint();
					v.WinningStreak = ins.ReadInt();
	}
	public int SelfScore;	//玩家分数
	public int SelfRank;	//玩家排行
	public int GuildScore;	//工会分数
	public int GuildRank;	//工会排行
	public int GamingMultiple;	//当前博弈倍率
	public uint FightCoolTime;
	public vectorGuildMyst_Opponent Opponent;	//当前对手
	public int Win;	//今日胜利
	public int Lose;	//今日失败
	public mapIntInt CardCoolTime;	//冷却中的防御卡片
	public vectorInt DefCardArray;	//出战防御卡片
	public uint NextChangeOpponentTime;	//刷新对手CD
	public int WinningStreak;	//连胜次数
}
