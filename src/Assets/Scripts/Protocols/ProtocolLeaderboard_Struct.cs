/*
 * Serialises leaderboard data through Packet: a board kind read from one int, a ranked entry, a
 * guild member entry, and count-prefixed lists of each. Each struct's Write and Read handle the
 * same fields in the same order, and that order is the layout on the wire. Changing one side alone
 * shifts every later field.
 */
using System.Collections.Generic;

// The leaderboard kind of ProtocolLeaderboard: the same values as ELeaderboardType (ELeaderboardType_Level …).
public class LeaderboardType : ELeaderboardType
{
	/// <summary>
	/// Exposes the guild board value under _enum.Guild for code that uses this class's name.
	/// </summary>
	public static class _enum { public const int Guild = ELeaderboardType_Guild; }

	public LeaderboardType() {}
	public LeaderboardType(int v) : base(v) {}
	/// <summary>
	/// A board kind is one int on the wire, wrapped in a new LeaderboardType.
	/// </summary>
	public static void Read(Packet os, out LeaderboardType v)
	{
		v = new LeaderboardType(os.ReadInt());
	}
}

public class ENUM_BOARD_TYPE : ELeaderboardType
{
	public const int BOARD_TYPE_PVP = ELeaderboardType_Pvp;
}

public class LeaderboardBaseInfo
{
	public long Id;
	public int Rank;
	public string Name = string.Empty;
	public int Level;
	public int Face;
	public string Param = string.Empty;	//json {"p1":…,"p2":…}

	public static void Write(Packet os, LeaderboardBaseInfo v)
	{
		os.WriteLong(v.Id);
		os.WriteInt(v.Rank);
		os.WriteString(v.Name);
		os.WriteInt(v.Level);
		os.WriteInt(v.Face);
		os.WriteString(v.Param);
	}
	public static void Read(Packet ins, out LeaderboardBaseInfo v)
	{
		v = new LeaderboardBaseInfo();
		v.Id = ins.ReadLong();
		v.Rank = ins.ReadInt();
		v.Name = ins.ReadString();
		v.Level = ins.ReadInt();
		v.Face = ins.ReadInt();
		v.Param = ins.ReadString();
	}
}

public class LeaderboardGuildMember
{
	public long Id;
	public string Name = string.Empty;
	public int Level;
	public int Face;
	/// <summary>
	/// Starts as a default EGuildJobType so an unread member still has a Job object.
	/// </summary>
	public EGuildJobType Job = new EGuildJobType();
	public int TotalDedicate;
	public int TodayLiveness;

	public static void Write(Packet os, LeaderboardGuildMember v)
	{
		os.WriteLong(v.Id);
		os.WriteString(v.Name);
		os.WriteInt(v.Level);
		os.WriteInt(v.Face);
		// The job is written by EGuildJobType's own Write, between Face and TotalDedicate; Read
		// takes it back at the same place.
		EGuildJobType.Write(os, v.Job);
		os.WriteInt(v.TotalDedicate);
		os.WriteInt(v.TodayLiveness);
	}
	public static void Read(Packet ins, out LeaderboardGuildMember v)
	{
		v = new LeaderboardGuildMember();
		v.Id = ins.ReadLong();
		v.Name = ins.ReadString();
		v.Level = ins.ReadInt();
		v.Face = ins.ReadInt();
		EGuildJobType.Read(ins, out v.Job);
		v.TotalDedicate = ins.ReadInt();
		v.TodayLiveness = ins.ReadInt();
	}
}

public class vecLeaderboardBaseInfo : List<LeaderboardBaseInfo>
{
	public static void Write(Packet os, vecLeaderboardBaseInfo v)
	{
		// The element count goes first, then each entry in list order.
		os.WriteInt(v.Count);
		foreach (LeaderboardBaseInfo a in v) { LeaderboardBaseInfo.Write(os, a); }
	}
	public static void Read(Packet ins, out vecLeaderboardBaseInfo v)
	{
		v = new vecLeaderboardBaseInfo();
		// Reads the count, then that many entries; a count of 0 or below gives an empty list,
		// since the loop never runs.
		for (int k = ins.ReadInt(), i = 0; i < k; ++i) { LeaderboardBaseInfo a; LeaderboardBaseInfo.Read(ins, out a); v.Add(a); }
	}
}

public class vecLeaderboardGuildMember : List<LeaderboardGuildMember>
{
	public static void Write(Packet os, vecLeaderboardGuildMember v)
	{
		os.WriteInt(v.Count);
		foreach (LeaderboardGuildMember a in v) { LeaderboardGuildMember.Write(os, a); }
	}
	public static void Read(Packet ins, out vecLeaderboardGuildMember v)
	{
		v = new vecLeaderboardGuildMember();
		for (int k = ins.ReadInt(), i = 0; i < k; ++i) { LeaderboardGuildMember a; LeaderboardGuildMember.Read(ins, out a); v.Add(a); }
	}
}
