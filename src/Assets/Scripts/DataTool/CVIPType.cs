// The VIP privileges that PlayerInfoDataTool checks (GetPlayerVIPTypeNum / GetMaxVIPTypeNum switch on Get()).
// VIPType and eVIPType are the same type under the names their callers use.
global using VIPType = CVIPType;
global using eVIPType = CVIPType;

public class CVIPType
{
    public const int PlayPvpNumber = 2;
    public const int TouchStone = 10;

    public static class Type
    {
        public const int BOSS = 1;
    }

    public static class VIPInfoType
    {
        public const int BossBuyLimit = 1;
    }

    public static readonly CVIPType PVEMaxCount_MapID = new CVIPType(3);

    public int _value;

    public CVIPType(long v)
    {
        _value = (int)v;
    }

    public int Get()
    {
        return _value;
    }
}

public enum VIP_AuthorityKey
{
    Enum_Auth_MapPureSweep = 8,
}

public enum VIP_ChallengeKey
{
    Enum_Auth_MapAttack = 3,
}
