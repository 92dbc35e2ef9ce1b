// LevelData.MapTypeSub under the names MapTool and Panel_BossEnd use: the EMapType values.
public class eMapTypeSub : EMapType
{
    public const int Normal = eMapType_simplePvE;
    public const int Hard = eMapType_hardPvE;
    public const int Event = eMapType_Event;
    public const int LostIsLand = eMapType_LostIsland;
    /// <summary>
    /// Guild (5) and Raid (7) have no named EMapType constant; 5 fills the gap between LostIsland
    /// (4) and nightmare (6).
    /// </summary>
    public const int Guild = 5;
    public const int Nightmare = eMapType_nightmare;
    public const int Raid = 7;
}

public class EMapSubType : eMapTypeSub
{
}
