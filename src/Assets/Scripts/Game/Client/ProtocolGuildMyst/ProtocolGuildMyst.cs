//客户端回调接口
public interface ProtocolGuildMyst_Game_Client_ICallbackReceiver
{
    /// <summary>
    /// Pushed by the server rather than sent in reply to a request. It carries the activity
    /// schedule, the cool-time and gaming cost tables, and two plain integers, BaseScore and
    /// ChangeOpponentCostGold.
    /// </summary>
    void On_GuildMyst_Time_notify(  vectorGuildMyst_ActivityTime ActivityTime,  vectorGuildInfos_CoolTimeAndCost CoolTimeAndCost,  vectorGuildInfos_GamingCost GamingCost,  int BaseScore,  int ChangeOpponentCostGold );//活动时间信息推送 
    void On_GuildMyst_OnlineCount_notify(  int OnlineCount );//服务器在线人数推送 
    /// <summary>
    /// Both this push and the GetInfo success below deliver a whole GuildMyst_FightInfo, and so
    /// does FightOverPvp_succeed. An implementer can send all three into one update path.
    /// </summary>
    void On_GuildMyst_InfoUpdate_notify(  GuildMyst_FightInfo Data );//服务器推送更新GuildMyst_FightInfo 
    void On_GuildMyst_GetInfo_succeed(  GuildMyst_FightInfo Data );//客户端成功提取GuildMyst_FightInfo 
    /// <summary>
    /// Each failure callback here receives only an EServerErrorType and none of the request's
    /// arguments. The receiver must remember which request is pending if it needs that context.
    /// </summary>
    void On_GuildMyst_GetInfo_failed( EServerErrorType ErrorIndex );//客户端提取GuildMyst_FightInfo失败 
    void On_GuildMyst_GetRankList_Self_succeed(  vectorGuildMyst_SelfRank Data );//客户端成功提取击杀排行榜 
    void On_GuildMyst_GetRankList_Self_failed( EServerErrorType ErrorIndex );//客户端提取击杀排行榜失败 
    void On_GuildMyst_GetRankList_Guild_succeed(  vectorGuildMyst_GuildRank Data );//客户端成功提取军团击杀排行榜 
    void On_GuildMyst_GetRankList_Guild_failed( EServerErrorType ErrorIndex );//客户端提取军团击杀排行榜失败 
    void On_GuildMyst_GetRankList_GuildMember_succeed(  vectorGuildMyst_GuildMemberRank Data );//客户端成功提取自己军团内的击杀排行榜 
    void On_GuildMyst_GetRankList_GuildMember_failed( EServerErrorType ErrorIndex );//客户端提取自己军团内的击杀排行榜失败 
    /// <summary>
    /// Some successes, such as setting defense cards, clearing the cool-down and auto-battle, carry
    /// no data. The receiver must already hold whatever the request changed.
    /// </summary>
    void On_GuildMyst_SetDefenseCards_succeed();//客户端成功设置防守牌 
    void On_GuildMyst_SetDefenseCards_failed( EServerErrorType ErrorIndex );//客户端设置防守牌失败 
    /// <summary>
    /// Only the success reports the Slot. On failure the receiver has to recall which slot it asked
    /// to revive.
    /// </summary>
    void On_GuildMyst_ReliveCard_succeed(  int Slot );//客户端成功复活卡 
    void On_GuildMyst_ReliveCard_failed( EServerErrorType ErrorIndex );//客户端复活卡失败 
    void On_GuildMyst_ClearFightCoolTime_succeed();//客户端成功清除挑战冷却 
    void On_GuildMyst_ClearFightCoolTime_failed( EServerErrorType ErrorIndex );//客户端清除挑战冷却失败 
    /// <summary>
    /// Searching and changing an opponent succeed with the same pair of values: NextChangeTime and
    /// the new GuildMyst_Opponent.
    /// </summary>
    void On_GuildMyst_SearchOpponent_succeed(  uint NextChangeTime,  GuildMyst_Opponent Opponent );//客户端成功切磋搜索 
    void On_GuildMyst_SearchOpponent_failed( EServerErrorType ErrorIndex );//客户端切磋搜索失败 
    void On_GuildMyst_Gaming_succeed();//客户端成功自动战斗 
    void On_GuildMyst_Gaming_failed( EServerErrorType ErrorIndex );//客户端自动战斗失败 
    /// <summary>
    /// Note that the success is named StartFightPvp while its failure is StartFight_failed. An
    /// implementer must provide both under exactly these names.
    /// </summary>
    void On_GuildMyst_StartFightPvp_succeed();//客户端成功开始战斗 
    void On_GuildMyst_StartFight_failed( EServerErrorType ErrorIndex );//客户端开始战斗失败 
    void On_GuildMyst_FightOverPvp_succeed(  GuildMyst_FightInfo Data );//客户端成功战斗结束 
    void On_GuildMyst_FightOverPvp_failed( EServerErrorType ErrorIndex );//客户端战斗结束失败 
    void On_GuildMyst_ChangeOpponent_succeed(  uint NextChangeTime,  GuildMyst_Opponent Opponent );//客户端成功更换对手 
    void On_GuildMyst_ChangeOpponent_failed( EServerErrorType ErrorIndex );//客户端更换对手失败 
}
