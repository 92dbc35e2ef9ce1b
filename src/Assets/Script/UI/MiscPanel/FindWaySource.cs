// Where an item can be found (FindWayType values, see PlayerInfoDataTool.FindWayDataID).
public static class FindWaySource
{
    /// <summary>
    /// The values run from 1 to 15 without gaps, and no source uses 0.
    /// </summary>
    public const int FIND_WAY_SOURCE_MAP = 1;
    public const int FIND_WAY_SOURCE_MAP2 = 2;
    public const int FIND_WAY_SOURCE_MAP3 = 3;
    public const int FIND_WAY_SOURCE_MAP4 = 4;
    public const int FIND_WAY_SOURCE_RAID_BOSS = 5;
    public const int FIND_WAY_SOURCE_RAID_SHOP = 6;
    public const int FIND_WAY_SOURCE_PVP_SHOP = 7;
    public const int FIND_WAY_SOURCE_LEAGUE_SHOP = 8;
    public const int FIND_WAY_SOURCE_GUILD_SHOP = 9;
    public const int FIND_WAY_SOURCE_DAILY_MAP = 10;
    public const int FIND_WAY_SOURCE_SUMMON_WAR_SHOP = 11;
    public const int FIND_WAY_SOURCE_GOLD_EVENT_MAP = 12;
    public const int FIND_WAY_SOURCE_VIP_SHOP = 13;
    public const int FIND_WAY_SOURCE_GUILD_BOSS = 14;
    /// <summary>
    /// These are constants, so code that uses them compiles the number in; a changed value reaches
    /// that code only when it is rebuilt.
    /// </summary>
    public const int FIND_WAY_SOURCE_V15_EXCHANGE = 15;
}
