/*
 * These are the guild records exchanged with the server and the list types that carry them, each
 * with a static Write and Read pair built on Packet's read and write calls. Read creates a new
 * object and takes fields in exactly the order Write puts them, so the two methods of a pair must
 * change together. Adding, dropping or moving one field on one side shifts everything after it.
 * Lists send an int count and then each element through its record's own Write, and five of the
 * records write and read nothing at all. The remaining two classes only hold constants: function
 * ids and an alias of a job value.
 */
using System.Collections;
using System.Collections.Generic;

public class GuildFunctionUnlock {
	/// <summary>
	/// These are consecutive ids 0 to 4, one per guild function, and they can be used directly as
	/// int keys of a mapIntInt.
	/// </summary>
	public static class _enum {
		public const int Shop = 0;
		public const int Boss = 1;
		public const int PK = 2;
		public const int Forge = 3;
		public const int Donate = 4;
	}
}

/// <summary>
/// This class inherits EGuildJobType only to reach its member constant unqualified, so
/// Clan_MemberType_Member is always equal to EGuildJobType.member.
/// </summary>
public class eClanMemberType : EGuildJobType {
	public const int Clan_MemberType_Member = member;
}

public class GuildProperty {
	public GuildProperty(){
	}

	/// <summary>
	/// Writes the nine scalar fields and then the unlock map, each with its field's width (for
	/// example GuildLiveness as uint and DailyLiveness as long). Read below must call the matching
	/// reader in the same order, or every later field is misread.
	/// </summary>
	public static void Write(Packet os, GuildProperty v) {
					os.WriteLong(v.GuildId);
					os.WriteString(v.GuildName);
					os.WriteInt(v.GuildBadge);
					os.WriteInt(v.GuildLevel);
					os.WriteInt(v.GuildExp);
					os.WriteUint(v.GuildLiveness);
					os.WriteLong(v.DailyLiveness);
					os.WriteInt(v.GuildLastPveMapId);
					os.WriteString(v.GuildDescription);
					mapIntInt.Write(os, v.GuildFunctionUnlock);
	}

    public static void Read(Packet ins, out GuildProperty v) {
	// Read always allocates a fresh GuildProperty through out, so nothing of the caller's earlier
	// object is reused; each field initializer is then overwritten one by one.
	v = new GuildProperty();
					v.GuildId = ins.ReadLong();
					v.GuildName = ins.ReadString();
					v.GuildBadge = ins.ReadInt();
					v.GuildLevel = ins.ReadInt();
					v.GuildExp = ins.ReadInt();
					v.GuildLiveness = ins.ReadUint();
					v.DailyLiveness = ins.ReadLong();
					v.GuildLastPveMapId = ins.ReadInt();
					v.GuildDescription = ins.ReadString();
					// mapIntInt.Read assigns the field through out, replacing the empty map the
					// initializer made.
					mapIntInt.Read(ins, out v.GuildFunctionUnlock);
	}
	public long GuildId;	//公会ID
	public string GuildName = string.Empty;	//公会名
	public int GuildBadge;	//公会徽章
	public int GuildLevel;	//公会等级
	public int GuildExp;	//公会经验
	public uint GuildLiveness;	//公会活跃
	public long DailyLiveness;	//今日活跃
	public int GuildLastPveMapId;	//公会副本
	public string GuildDescription = string.Empty;	//公会介绍
	public mapIntInt GuildFunctionUnlock = new mapIntInt();	//已解锁功能 (GuildFunctionUnlock._enum)
}

public class GuildMemberInfo {
	public GuildMemberInfo(){
	}

	public static void Write(Packet os, GuildMemberInfo v) {
					os.WriteLong(v.MemberId);
					os.WriteString(v.MemberName);
					os.WriteUint(v.MemberLevel);
					os.WriteInt(v.MemberFace);
					// The job goes through EGuildJobType's own Write, so its wire form is whatever
					// that type defines, not a primitive call made here.
					EGuildJobType.Write(os, v.MemberJob);
					os.WriteLong(v.MemberLastOnlineTime);
					os.WriteUint(v.MemberDedicate);
					os.WriteLong(v.MemberDailyLiveness);
					os.WriteInt(v.MemberDonateTime);
					os.WriteInt(v.MemberDonateId);
	}

    public static void Read(Packet ins, out GuildMemberInfo v) {
	v = new GuildMemberInfo();
					v.MemberId = ins.ReadLong();
					v.MemberName = ins.ReadString();
					v.MemberLevel = ins.ReadUint();
					v.MemberFace = ins.ReadInt();
					EGuildJobType.Read(ins, out v.MemberJob);
					v.MemberLastOnlineTime = ins.ReadLong();
					v.MemberDedicate = ins.ReadUint();
					v.MemberDailyLiveness = ins.ReadLong();
					v.MemberDonateTime = ins.ReadInt();
					v.MemberDonateId = ins.ReadInt();
	}
	public long MemberId;	//成员ID
	public string MemberName = string.Empty;	//昵称
	public uint MemberLevel;	//等级
	public int MemberFace;	//头像
	/// <summary>
	/// The initializers keep both strings and MemberJob non-null, so a freshly constructed member
	/// can be written before any field is set.
	/// </summary>
	public EGuildJobType MemberJob = new EGuildJobType();	//职位
	public long MemberLastOnlineTime;	//最后在线时间 (秒)
	public uint MemberDedicate;	//贡献
	public long MemberDailyLiveness;	//今日活跃
	public int MemberDonateTime;	//今日捐献次数
	public int MemberDonateId;	//捐献ID
}

public class GuildInfo {
	public GuildInfo(){
	}

	/// <summary>
	/// This is the short guild form with six fields and no nested record, so it depends on no other
	/// type's Write.
	/// </summary>
	public static void Write(Packet os, GuildInfo v) {
					os.WriteLong(v.GuildId);
					os.WriteString(v.GuildName);
					os.WriteInt(v.GuildBadge);
					os.WriteInt(v.GuildLevel);
					os.WriteInt(v.GuildMumberCount);
					os.WriteBool(v.HasJoinRequest);
	}

    public static void Read(Packet ins, out GuildInfo v) {
	v = new GuildInfo();
					v.GuildId = ins.ReadLong();
					v.GuildName = ins.ReadString();
					v.GuildBadge = ins.ReadInt();
					v.GuildLevel = ins.ReadInt();
					v.GuildMumberCount = ins.ReadInt();
					v.HasJoinRequest = ins.ReadBool();
	}
	public long GuildId;	//公会ID
	public string GuildName = string.Empty;	//公会名
	public int GuildBadge;	//公会徽章
	public int GuildLevel;	//公会等级
	public int GuildMumberCount;	//成员数
	public bool HasJoinRequest;	//已申请
}

public class GuildApplicantInfo {
	public GuildApplicantInfo(){
	}

	public static void Write(Packet os, GuildApplicantInfo v) {
					os.WriteLong(v.PlayerId);
					os.WriteString(v.PlayerName);
					// The level is an int here but a uint in GuildMemberInfo, so each Write and
					// Read pair must keep its own width.
					os.WriteInt(v.PlayerLv);
	}

    public static void Read(Packet ins, out GuildApplicantInfo v) {
	v = new GuildApplicantInfo();
					v.PlayerId = ins.ReadLong();
					v.PlayerName = ins.ReadString();
					v.PlayerLv = ins.ReadInt();
	}
	public long PlayerId;	//申请者ID
	public string PlayerName = string.Empty;	//昵称
	public int PlayerLv;	//等级
}

public class GuildDynamicInfo {
	public GuildDynamicInfo(){
	}

	public static void Write(Packet os, GuildDynamicInfo v) {
					os.WriteLong(v.Time);
					// JsonData travels as one plain string; no JSON is parsed or checked at this
					// level.
					os.WriteString(v.JsonData);
	}

    public static void Read(Packet ins, out GuildDynamicInfo v) {
	v = new GuildDynamicInfo();
					v.Time = ins.ReadLong();
					v.JsonData = ins.ReadString();
	}
	public long Time;	//时间 (秒)
	public string JsonData = string.Empty;	//动态内容 {"type":…}
}

// Guild records whose fields no caller reads: they travel as empty structs.
public class GuildFurnaceInfo {
	public static void Write(Packet os, GuildFurnaceInfo v) {}
	/// <summary>
	/// Read consumes no bytes but still returns a new object, so reading a list of these yields
	/// count empty instances.
	/// </summary>
	public static void Read(Packet ins, out GuildFurnaceInfo v) { v = new GuildFurnaceInfo(); }
}
public class GuildPveProgress {
	public static void Write(Packet os, GuildPveProgress v) {}
	public static void Read(Packet ins, out GuildPveProgress v) { v = new GuildPveProgress(); }
}
public class GuildPveWinReward {
	public static void Write(Packet os, GuildPveWinReward v) {}
	public static void Read(Packet ins, out GuildPveWinReward v) { v = new GuildPveWinReward(); }
}
public class GuildAuctionItem {
	public static void Write(Packet os, GuildAuctionItem v) {}
	public static void Read(Packet ins, out GuildAuctionItem v) { v = new GuildAuctionItem(); }
}
public class GuildPveRanking {
	public static void Write(Packet os, GuildPveRanking v) {}
	public static void Read(Packet ins, out GuildPveRanking v) { v = new GuildPveRanking(); }
}

public class vectorGuildMemberInfos : List<GuildMemberInfo> {
    public static void Write(Packet os, vectorGuildMemberInfos v) {
        // Write needs a non-null list, because Count is read first. The count comes before the
        // elements, so two members go out as an int 2 followed by two member records.
        os.WriteInt(v.Count);
        foreach (GuildMemberInfo a in v) { GuildMemberInfo.Write(os, a); }
    }
    public static void Read(Packet ins, out vectorGuildMemberInfos v) {
        v = new vectorGuildMemberInfos();
        // k is read once in the for initializer, before any element is read; a count of 0 or below
        // leaves the list empty.
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildMemberInfo a; GuildMemberInfo.Read(ins, out a); v.Add(a); }
    }
}

public class vectorGuildInfos : List<GuildInfo> {
    public static void Write(Packet os, vectorGuildInfos v) {
        os.WriteInt(v.Count);
        foreach (GuildInfo a in v) { GuildInfo.Write(os, a); }
    }
    public static void Read(Packet ins, out vectorGuildInfos v) {
        v = new vectorGuildInfos();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildInfo a; GuildInfo.Read(ins, out a); v.Add(a); }
    }
}

public class vectorGuildApplicantInfos : List<GuildApplicantInfo> {
    public static void Write(Packet os, vectorGuildApplicantInfos v) {
        os.WriteInt(v.Count);
        foreach (GuildApplicantInfo a in v) { GuildApplicantInfo.Write(os, a); }
    }
    public static void Read(Packet ins, out vectorGuildApplicantInfos v) {
        v = new vectorGuildApplicantInfos();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildApplicantInfo a; GuildApplicantInfo.Read(ins, out a); v.Add(a); }
    }
}

public class vectorGuildDynamicInfos : List<GuildDynamicInfo> {
    public static void Write(Packet os, vectorGuildDynamicInfos v) {
        os.WriteInt(v.Count);
        foreach (GuildDynamicInfo a in v) { GuildDynamicInfo.Write(os, a); }
    }
    public static void Read(Packet ins, out vectorGuildDynamicInfos v) {
        v = new vectorGuildDynamicInfos();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildDynamicInfo a; GuildDynamicInfo.Read(ins, out a); v.Add(a); }
    }
}

public class vectorGuildPveProgress : List<GuildPveProgress> {
    public static void Write(Packet os, vectorGuildPveProgress v) {
        os.WriteInt(v.Count);
        foreach (GuildPveProgress a in v) { GuildPveProgress.Write(os, a); }
    }
    public static void Read(Packet ins, out vectorGuildPveProgress v) {
        v = new vectorGuildPveProgress();
        // Because the element writes nothing, this whole list is just its count: three entries
        // write only an int 3 and read back as three empty GuildPveProgress objects.
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildPveProgress a; GuildPveProgress.Read(ins, out a); v.Add(a); }
    }
}

public class vectorGuildPveWinRewards : List<GuildPveWinReward> {
    public static void Write(Packet os, vectorGuildPveWinRewards v) {
        os.WriteInt(v.Count);
        foreach (GuildPveWinReward a in v) { GuildPveWinReward.Write(os, a); }
    }
    public static void Read(Packet ins, out vectorGuildPveWinRewards v) {
        v = new vectorGuildPveWinRewards();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildPveWinReward a; GuildPveWinReward.Read(ins, out a); v.Add(a); }
    }
}

public class vectorGuildAuctionItems : List<GuildAuctionItem> {
    public static void Write(Packet os, vectorGuildAuctionItems v) {
        os.WriteInt(v.Count);
        foreach (GuildAuctionItem a in v) { GuildAuctionItem.Write(os, a); }
    }
    public static void Read(Packet ins, out vectorGuildAuctionItems v) {
        v = new vectorGuildAuctionItems();
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildAuctionItem a; GuildAuctionItem.Read(ins, out a); v.Add(a); }
    }
}

public class vectorGuildPveRankings : List<GuildPveRanking> {
    public static void Write(Packet os, vectorGuildPveRankings v) {
        os.WriteInt(v.Count);
        foreach (GuildPveRanking a in v) { GuildPveRanking.Write(os, a); }
    }
    public static void Read(Packet ins, out vectorGuildPveRankings v) {
        v = new vectorGuildPveRankings();
        // This follows the same pattern as the lists above: Read returns a new list, never null,
        // even for a count of 0.
        for (int k = ins.ReadInt(), i = 0; i < k; ++i) { GuildPveRanking a; GuildPveRanking.Read(ins, out a); v.Add(a); }
    }
}
