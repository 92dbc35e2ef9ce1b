using LogicModule;

/// <summary>
/// Where a battle is played: a LOCAL game (PvE) is run on this client; the others are fought against other players.
/// </summary>
public class ValtabexGame
{
    public static class GameType
    {
        public const MainGame.EGameStyle LOCAL = MainGame.EGameStyle.eGameStyle_PvE;
    }
}
