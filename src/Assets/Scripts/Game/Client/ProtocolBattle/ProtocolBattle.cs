//客户端回调接口
public interface ProtocolBattle_ICallbackReceiver
{
    /// <summary>
    /// PvE hands in the player's side as a list of agents but the enemy as a single SAgentInfo; the
    /// boss start below does the same.
    /// </summary>
    void On_StartPvE(vectorAgentInfos Self, SAgentInfo Enermy, int SceneID, vectorRewardItems FirstDropItems, SAllBattleData Param);
    void On_StartPvP(vectorAgentInfos Self, vectorAgentInfos Enermy, SAllBattleData Param);
    void On_StartMinePvP(vectorAgentInfos Self, vectorAgentInfos Enermy, mapIntInt eventPointScoreMap, MineHoleBattleData BattleData, SAllBattleData Param);
    void On_StartLostIsland(vectorAgentInfos Self, vectorAgentInfos Enermy, SAllBattleData Param);
    /// <summary>
    /// A boss battle also carries the boss fleet id, its scene, an end time, the attack type and a
    /// start percentage as a float.
    /// </summary>
    void On_StartBoss(vectorAgentInfos Self, SAgentInfo Enermy, long BossFleetPid, int BossSceneId, long End_time, EBossAttackType AttackType, float StartPecent, SAllBattleData data);
    void On_GameStart();
    /// <summary>
    /// The result comes as a byte and whose turn as a signed byte.
    /// </summary>
    void On_GameFinish(byte result, sbyte turnIsSelf, int round_count, int fleetHp, vectorRewardItems DropItemList);
    void On_InGameItemUsed(int itemID);
    void On_ReviveInBattleResult(EServerErrorType reason, int useGold);
    /// <summary>
    /// Guild PvE gives its enemy as a map of 64-bit keys to 64-bit values, not as agents.
    /// </summary>
    void On_StartGuildPve(int startTime, vectorAgentInfos Self, mapInt64Int64 Enermy, SAllBattleData Param);
    void On_StartFight5Pvp(Fight5_FightType type, vectorAgentInfos Self, vectorAgentInfos target, SAllBattleData Param);
    void On_StartGuildMystPvp(vectorAgentInfos Self, vectorAgentInfos Enermy, SAllBattleData Param);
    /// <summary>
    /// Online war starts with a room id, and its frames then arrive one by one as numbered action
    /// lists.
    /// </summary>
    void On_OnlineWar_StartWar(uint roomId, vectorAgentInfos SelfInfo, vectorAgentInfos EnemyInfo, SAllBattleData Param, int StartTime);
    void On_OnlineWar_Frame(int FrameId, vecOnlineWar_ActionData ActionList);
}
