// Kinds of battle kept in PlayerInfomation.GameType (missions, PvP, lost island 5, mine 8, fight5 9, online war 12 are set elsewhere).
public static class PlayType
{
    public const int PVE_MAP_GUILD = 10;
}

namespace ClientCSharp.Logic
{
    public enum GameTypeDef
    {
        GAMETYPE_BOSS = 3,
    }
}
