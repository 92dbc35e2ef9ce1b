/*
 * Each start message first loads its SAllBattleData into DataManager and then passes the sides to
 * the single MainGameUnity instance: PvE and guild PvE go to On_StartPvE, the boss fight goes to
 * On_StartBoss, and every other start goes to On_StartPvP. The match result is passed on to
 * MenuObject.On_MatchEnd, and a revive result with a nonzero error code raises a popup. The frame,
 * game-start and item-used messages are only logged here.
 */
using System;

namespace ClientCSharp.Logic
{
    // The battle protocol's receiver (ProtocolBattle_ReceiveCallback.Parse): a start message takes the server's
    // battle data into DataManager and starts the battle of the Menu_Battle scene (MainGameUnity); the finish
    // message goes to the match end screens.
    public class SessionBattleClient : ProtocolBattle_ICallbackReceiver
    {
        public void On_StartPvE(vectorAgentInfos Self, SAgentInfo Enermy, int SceneID, vectorRewardItems FirstDropItems, SAllBattleData Param)
        {
            LogManager.Log_Debug("On_StartPvE " + SceneID);
            // The message's battle data is loaded into DataManager before the battle is started,
            // and every start handler here keeps that order.
            DataManager.Instance.UpdateData(Param);
            MainGameUnity.instance.On_StartPvE(Self, Enermy, SceneID, FirstDropItems);
        }

        public void On_StartPvP(vectorAgentInfos Self, vectorAgentInfos Enermy, SAllBattleData Param)
        {
            LogManager.Log_Debug("On_StartPvP");
            DataManager.Instance.UpdateData(Param);
            // false is the third argument for every PvP-style start except On_StartLostIsland,
            // which is the only caller here that passes true.
            MainGameUnity.instance.On_StartPvP(Self, Enermy, false);
        }

        public void On_StartMinePvP(vectorAgentInfos Self, vectorAgentInfos Enermy, mapIntInt eventPointScoreMap, MineHoleBattleData BattleData, SAllBattleData Param)
        {
            LogManager.Log_Debug("On_StartMinePvP");
            DataManager.Instance.UpdateData(Param);
            MainGameUnity.instance.On_StartPvP(Self, Enermy, false);
        }

        public void On_StartLostIsland(vectorAgentInfos Self, vectorAgentInfos Enermy, SAllBattleData Param)
        {
            LogManager.Log_Debug("On_StartLostIsland");
            DataManager.Instance.UpdateData(Param);
            MainGameUnity.instance.On_StartPvP(Self, Enermy, true);
        }

        // BossSceneId is the boss's card, StartPecent the part of its health it still has
        public void On_StartBoss(vectorAgentInfos Self, SAgentInfo Enermy, long BossFleetPid, int BossSceneId, long End_time, EBossAttackType AttackType, float StartPecent, SAllBattleData data)
        {
            LogManager.Log_Debug("On_StartBoss " + BossSceneId + " " + StartPecent);
            // This has to run before the CardData lookup below, so that the boss's HP comes from
            // the data this message brought.
            DataManager.Instance.UpdateData(data);
            // Starting health is the card's full HP times StartPecent, rounded up. For example, HP
            // 10000 at 0.375 gives 3750, and HP 1001 at 0.5 gives 500.5, which becomes 501. So any
            // product above zero leaves the boss at least 1.
            long bossHealth = (long)Math.Ceiling(DataManager.Instance.CardData[BossSceneId].HP * StartPecent);
            MainGameUnity.instance.On_StartBoss(Self, Enermy, BossSceneId, bossHealth, AttackType);
        }

        public void On_StartGuildPve(int startTime, vectorAgentInfos Self, mapInt64Int64 Enermy, SAllBattleData Param)
        {
            LogManager.Log_Debug("On_StartGuildPve " + PlayerInfomation.Instance.MapID);
            DataManager.Instance.UpdateData(Param);
            // The map comes from PlayerInfomation.MapID rather than from the message. The enemy
            // argument is null, and a new empty reward list is passed as the first drops.
            MainGameUnity.instance.On_StartPvE(Self, null, PlayerInfomation.Instance.MapID, new vectorRewardItems());
        }

        public void On_StartFight5Pvp(Fight5_FightType type, vectorAgentInfos Self, vectorAgentInfos target, SAllBattleData Param)
        {
            LogManager.Log_Debug("On_StartFight5Pvp");
            DataManager.Instance.UpdateData(Param);
            MainGameUnity.instance.On_StartPvP(Self, target, false);
        }

        public void On_StartGuildMystPvp(vectorAgentInfos Self, vectorAgentInfos Enermy, SAllBattleData Param)
        {
            LogManager.Log_Debug("On_StartGuildMystPvp");
            DataManager.Instance.UpdateData(Param);
            MainGameUnity.instance.On_StartPvP(Self, Enermy, false);
        }

        public void On_OnlineWar_StartWar(uint roomId, vectorAgentInfos SelfInfo, vectorAgentInfos EnemyInfo, SAllBattleData Param, int StartTime)
        {
            LogManager.Log_Debug("On_OnlineWar_StartWar " + roomId);
            DataManager.Instance.UpdateData(Param);
            MainGameUnity.instance.On_StartPvP(SelfInfo, EnemyInfo, false);
        }

        public void On_OnlineWar_Frame(int FrameId, vecOnlineWar_ActionData ActionList)
        {
            LogManager.Log_Debug("On_OnlineWar_Frame " + FrameId);
        }

        public void On_GameStart()
        {
            LogManager.Log_Debug("On_GameStart");
        }

        public void On_GameFinish(byte result, sbyte turnIsSelf, int round_count, int fleetHp, vectorRewardItems DropItemList)
        {
            LogManager.Log_Debug("On_GameFinish " + result);
            // The result values are forwarded exactly as received, with no DataManager update;
            // what they mean is decided in MenuObject.On_MatchEnd.
            MenuObject.Instance.On_MatchEnd(result, turnIsSelf, round_count, fleetHp, DropItemList);
        }

        public void On_InGameItemUsed(int itemID)
        {
            LogManager.Log_Debug("On_InGameItemUsed " + itemID);
        }

        public void On_ReviveInBattleResult(EServerErrorType reason, int useGold)
        {
            LogManager.Log_Debug("On_ReviveInBattleResult " + reason.Get() + " " + useGold);
            // Code 0 shows nothing. Any other code becomes a localized popup with no callback, and
            // useGold is only logged.
            if (reason.Get() != 0)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason), null);
            }
        }
    }
}
