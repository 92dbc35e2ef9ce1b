//客户端回调接口
public interface ProtocolOnlineWar_ICallbackReceiver
{
    /// <summary>
    /// A StartWar request ends in one of three callbacks: this success, with both teams and
    /// MyTemaId naming the receiver's side; the failure; or WaitOpponent, which carries no data.
    /// </summary>
    void On_OnlineWar_StartWar_succeed(  uint SrandValue,   vectorAgentInfos Tema_0,   vectorAgentInfos Tema_1,   SAllBattleData allBattleData,  int MyTemaId );//接受开始战斗数据成功 
    void On_OnlineWar_StartWar_failed( EServerErrorType ErrorCode );//接受开始战斗数据失败 
    void On_OnlineWar_StartWar_WaitOpponent();//等待对手 
    void On_OnlineWar_Frame(  int FrameId,  vecOnlineWar_ActionData ActionDatas );//收到帧 
}
