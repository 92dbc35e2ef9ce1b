// Small protocol records and constant sets beside CommonProtocolClass.cs.

public class SChatSenderInfo {
	public string nickname;
	public int portrait;
	#region Function
	public SChatSenderInfo() {
		nickname = string.Empty;
		portrait = 0;
	}
	public static void Write(Packet os, SChatSenderInfo v) {
		os.WriteString(v.nickname);
		os.WriteInt(v.portrait);
	}
	public static void Read(Packet ins, out SChatSenderInfo v) {
		v = new SChatSenderInfo();
		v.nickname = ins.ReadString();
		v.portrait = ins.ReadInt();
	}
	#endregion
}

// SBattlefieldReport.flag bits.
public class EBattlefieldReportFlag {
	public const int EBF_READ = 1;
}

// SDayRewardSimple.dayRewardStatusVec values (PlayerInfomation.DayRewardStatus: 0 不可领, 1 可领, 2 已领).
public class EDayRewardState {
	public const int EDRS_TOTAKEN = 2;
}
public class EDayRewardCheckStatus : EDayRewardState {
	public const int DAILY_REWARD_STATUS_REWARDED = EDRS_TOTAKEN;
}

// PlayerInfomation.GameType as an older client named it (EGameType values).
public class EGameMode : EGameType {
	public const int EM_MODE_PVP = eGameType_PvP;
}

// UseItemData.ItemType values (the numbers BaseBagItem, CardTool and EquipmentInfo test).
public class EUseItemType {
	public const int UserCard = 1;
	public const int Equipment = 12;
	public const int EquipFragment = 13;
	public const int BossChallenge = 16;
	public const int AddEXP = 22;
}
