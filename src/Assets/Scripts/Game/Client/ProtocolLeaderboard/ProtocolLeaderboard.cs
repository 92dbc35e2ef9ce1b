//客户端回调接口
public interface ProtocolLeaderboard_ICallbackReceiver
{
    /// <summary>
    /// Success and failure both carry the LeaderboardType. This lets one receiver tell which board
    /// a reply belongs to when several requests are outstanding.
    /// </summary>
    void On_Leaderboard_response_succeed(  LeaderboardType Type,  LeaderboardBaseInfo Self,  vecLeaderboardBaseInfo List );//客户端请求排行成功 
    void On_Leaderboard_response_failed( LeaderboardType Type, EServerErrorType ErrorCode );//客户端请求排行失败 
    void On_Leaderboard_data_response_succeed( long Pid, LeaderboardType Type, string GuildName, int PvpRank,   SDefCardArrayInfo CardArray,  string Param );//客户端请求详情成功 
    void On_Leaderboard_data_response_failed( LeaderboardType Type, EServerErrorType ErrorCode );//客户端请求详情失败 
    /// <summary>
    /// The guild-member ranking has a success callback only, with no failure counterpart in this
    /// interface.
    /// </summary>
    void On_Leaderboard_GuildMember_response_succeed(  vecLeaderboardGuildMember List );//客户端请求军团成员排行成功 
}
