/// <summary>
/// Lists integer codes for kinds of system mail and wraps one code in a mutable object that a
/// Packet reads and writes as a single int. Each constant is built from the one before, mostly by
/// adding one, so the numbers follow declaration order. The wrapper does no validation: the
/// constructors, Set and Read accept any int, and GetString returns its digits rather than a name.
/// </summary>
public  class ESystemMailType
{
    /// <summary>
    /// None is 0, the value a default-constructed instance holds.
    /// </summary>
    public const int eSysMail_None = 0;

    /// <summary>
    /// The first codes run AddFriend 1, RefuseFriend 2, DeleteFriend 3, UseFriendCard 4,
    /// FinalKillBoss 5 and KillBossReward 6.
    /// </summary>
    public const int eSysMail_AddFriend = eSysMail_None + 1;

    public const int eSysMail_RefuseFriend = eSysMail_AddFriend + 1;

    public const int eSysMail_DeleteFriend = eSysMail_RefuseFriend + 1;

    public const int eSysMail_UseFriendCard = eSysMail_DeleteFriend + 1;

    public const int eSysMail_FinalKillBoss = eSysMail_UseFriendCard + 1;

    public const int eSysMail_KillBossReward = eSysMail_FinalKillBoss + 1;

    /// <summary>
    /// KillBossReward_Top is 7.
    /// </summary>
    public const int eSysMail_KillBossReward_Top = eSysMail_KillBossReward + 1;

    /// <summary>
    /// This adds 3, not 1, so CreateRaidBoss is 10 and no constant in this class takes 8 or 9.
    /// Anything that matches on these codes must not assume the range is contiguous.
    /// </summary>
    public const int eSysMail_CreateRaidBoss = eSysMail_KillBossReward_Top + 3;

    /// <summary>
    /// From here the step is 1 again: Tournament is 11 and Event is 12.
    /// </summary>
    public const int eSysMail_Tournament = eSysMail_CreateRaidBoss + 1;

    public const int eSysMail_Event = eSysMail_Tournament + 1;

    public const int eSysMail_EventPointReward = eSysMail_Event + 1;

    public const int eSysMail_Redeem = eSysMail_EventPointReward + 1;

    public const int eSysMail_Achievement = eSysMail_Redeem + 1;

    public const int eSysMail_FirstRecharge = eSysMail_Achievement + 1;

    public const int eSysMail_TotalRecharge = eSysMail_FirstRecharge + 1;

    public const int eSysMail_Vip = eSysMail_TotalRecharge + 1;

    public const int eSysMail_TournamentPointReward = eSysMail_Vip + 1;

    public const int eSysMail_FriendCodeLvlReward = eSysMail_TournamentPointReward + 1;

    public const int eSysMail_FriendCodeCountlReward = eSysMail_FriendCodeLvlReward + 1;

    public const int eSysMail_PlaynomicsReward = eSysMail_FriendCodeCountlReward + 1;

    public const int eSysMail_MobageReward = eSysMail_PlaynomicsReward + 1;

    public const int eSysMail_FriendInviteReward = eSysMail_MobageReward + 1;

    public const int eSysMail_FriendInviteSuccess = eSysMail_FriendInviteReward + 1;

    public const int eSysMail_MissionReward = eSysMail_FriendInviteSuccess + 1;

    public const int eSysMail_BossRevengeReward = eSysMail_MissionReward + 1;

    public const int eSysMail_ActivityReward = eSysMail_BossRevengeReward + 1;

    public const int eSysMail_WorldBossRankReward = eSysMail_ActivityReward + 1;

    public const int eSysMail_dayreward_serial = eSysMail_WorldBossRankReward + 1;

    public const int eSysMail_dayreward_accumulate = eSysMail_dayreward_serial + 1;

    public const int eSysMail_levelupReward = eSysMail_dayreward_accumulate + 1;

    public const int eSysMail_fastEndCard = eSysMail_levelupReward + 1;

    /// <summary>
    /// MineHoleInvite works out to 34 and AgreeMineHoleInvite to 35.
    /// </summary>
    public const int eSysMail_MineHoleInvite = eSysMail_fastEndCard + 1;

    public const int eSysMail_AgreeMineHoleInvite = eSysMail_MineHoleInvite + 1;

    public const int eSysMail_MonthCard_gold = eSysMail_AgreeMineHoleInvite + 1;

    public const int eSysMail_FriendExpeditionReward = eSysMail_MonthCard_gold + 1;

    public const int eSysMail_MineHoleBenefit = eSysMail_FriendExpeditionReward + 1;

    public const int eSysMail_DailyGoldDrawActivity = eSysMail_MineHoleBenefit + 1;

    public const int eSysMail_NewServerRechargeActivity = eSysMail_DailyGoldDrawActivity + 1;

    public const int eSysMail_NewServerConsumeActivity = eSysMail_NewServerRechargeActivity + 1;

    public const int eSysMail_DailyConsumeActivity = eSysMail_NewServerConsumeActivity + 1;

    public const int eSysMail_GoldDrawActivity = eSysMail_DailyConsumeActivity + 1;

    public const int eSysMail_Vip10SendCard = eSysMail_GoldDrawActivity + 1;

    public const int eSysMail_GuildAuctionBackDedicate = eSysMail_Vip10SendCard + 1;

    public const int eSysMail_GuildAuctionGiveItem = eSysMail_GuildAuctionBackDedicate + 1;

    public const int eSysMail_GuildPveCompleteRewords = eSysMail_GuildAuctionGiveItem + 1;

    public const int eSysMail_Fight5_DayRankReward = eSysMail_GuildPveCompleteRewords + 1;

    public const int eSysMail_Fight5_WorldRankReward = eSysMail_Fight5_DayRankReward + 1;

    /// <summary>
    /// The two PveActivity codes are 50 and 51.
    /// </summary>
    public const int eSysMail_PveActivity_SendMail_today_In_UTC = eSysMail_Fight5_WorldRankReward + 1;

    public const int eSysMail_PveActivity_SendMail_all_In_UTC = eSysMail_PveActivity_SendMail_today_In_UTC + 1;

    public const int eSysMail_GuildPveReset = eSysMail_PveActivity_SendMail_all_In_UTC + 1;

    public const int eSysMail_Guild_Fire_Member = eSysMail_GuildPveReset + 1;

    public const int eSysMail_Guild_Terminate = eSysMail_Guild_Fire_Member + 1;

    public const int eSysMail_Guild_JoinPass = eSysMail_Guild_Terminate + 1;

    public const int eSysMail_EliteBossOwnerReward = eSysMail_Guild_JoinPass + 1;

    public const int eSysMail_EliteBossAssistReward = eSysMail_EliteBossOwnerReward + 1;

    public const int eSysMail_GuildBossRankReward = eSysMail_EliteBossAssistReward + 1;

    public const int eSysMail_GuildMystMemberRankReward = eSysMail_GuildBossRankReward + 1;

    public const int eSysMail_GuildMystGuildRankReward = eSysMail_GuildMystMemberRankReward + 1;

    public const int eSysMail_GuildMystGetMyst = eSysMail_GuildMystGuildRankReward + 1;

    public const int eSysMail_SingleMonthCardExpireNotify = eSysMail_GuildMystGetMyst + 1;

    public const int eSysMail_tempMonthCardExpireNotify = eSysMail_SingleMonthCardExpireNotify + 1;

    /// <summary>
    /// Operation, the last constant, works out to 64. Inserting or removing any line above shifts
    /// it and every code in between, changing the ints that Write puts on the wire.
    /// </summary>
    public const int eSysMail_Operation = eSysMail_tempMonthCardExpireNotify + 1;

    /// <summary>
    /// Holds the raw code, which is not limited to the constants above.
    /// </summary>
    int _value;

    public ESystemMailType()
    {
        _value = 0;
    }

    public ESystemMailType(int v)
    {
        _value = v;
    }

    /// <summary>
    /// Sends only the int through WriteInt. The parameter called ins is the packet being written
    /// to.
    /// </summary>
    public static void Write(Packet ins, ESystemMailType v)
    {
        ins.WriteInt(v._value);
    }
    /// <summary>
    /// Replaces v with a new instance, then fills it from ReadInt.
    /// </summary>
    public static void Read(Packet os, out ESystemMailType v)
    {
        v = new ESystemMailType();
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
    /// Returns the number as text: CreateRaidBoss, which is 10, gives "10".
    /// </summary>
    public string GetString()
    {
        return _value.ToString();
    }
}
