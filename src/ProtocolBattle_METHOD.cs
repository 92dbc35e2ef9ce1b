/// <summary>
/// Holds the int method IDs that label battle messages. The send-request builders write one right
/// after the packet header, and the receive parser switches on the first int it reads from a
/// packet. So each value must match the server's and stay unique within the switch. Of the twenty
/// constants, the builders shown use six and Parse matches the other fourteen.
/// </summary>
public class ProtocolBattle_METHOD
{
  public const int uMethodID_FinishBattle = 1967309061 ;
  public const int uMethodID_GameFinish = 2127622111 ;
  public const int uMethodID_GameStart = 607039466 ;
  public const int uMethodID_ImReady = 1153473809 ;
  public const int uMethodID_InGameItemUsed = 1619142585 ;
  public const int uMethodID_OnlineWar_Action_request = 218858470 ;
  public const int uMethodID_OnlineWar_Frame = 1857691665 ;
  public const int uMethodID_OnlineWar_FrameReceived = 1613089294 ;
  public const int uMethodID_OnlineWar_StartWar = 470193498 ;
  public const int uMethodID_ReviveInBattle = 847950668 ;
  public const int uMethodID_ReviveInBattleResult = 2043269037 ;
  public const int uMethodID_StartBoss = 930659869 ;
  public const int uMethodID_StartFight5Pvp = 220056985 ;
  public const int uMethodID_StartGuildMystPvp = 1097754498 ;
  public const int uMethodID_StartGuildPve = 1475526120 ;
  public const int uMethodID_StartLostIsland = 1504208373 ;
  public const int uMethodID_StartMinePvP = 740762531 ;
  public const int uMethodID_StartPvE = 1826968947 ;
  public const int uMethodID_StartPvP = 1826968958 ;
  public const int uMethodID_TryUseItem = 596644181 ;
}
