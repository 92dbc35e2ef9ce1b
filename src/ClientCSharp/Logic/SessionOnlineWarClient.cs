using LogicModule;

namespace ClientCSharp.Logic
{
    // The online war protocol's receiver (ProtocolOnlineWar_ReceiveCallback.Parse): the start keeps both teams and
    // goes on as the game session's On_OnlineWar_StartWar_succeed (the Menu_Battle scene); MainGameUnity starts the
    // battle from Start once it is up. Each frame's actions go to the battle, and the frame is acknowledged.
    public class SessionOnlineWarClient : ProtocolOnlineWar_ICallbackReceiver
    {
        private readonly SessionGameClient m_GameClient;

        // the war being started or fought: our team's id in the war's actions, both sides' cards
        public static int MyTeamId;
        public static vectorAgentInfos SelfCards;
        public static vectorAgentInfos EnemyCards;
        public static uint Seed;

        internal SessionOnlineWarClient(SessionGameClient gameClient)
        {
            m_GameClient = gameClient;
        }

        public void On_OnlineWar_StartWar_succeed(uint SrandValue, vectorAgentInfos Tema_0, vectorAgentInfos Tema_1, SAllBattleData allBattleData, int MyTemaId)
        {
            LogManager.Log_Debug("On_OnlineWar_StartWar_succeed " + MyTemaId);
            // The server's battle tables replace the local entries before the session moves on, so
            // the battle built later in Start reads the server's values.
            DataManager.Instance.UpdateData(allBattleData);
            Seed = SrandValue;
            MyTeamId = MyTemaId;
            // Team 0 takes Tema_0 as our side and Tema_1 as the enemy. Any other id, not only 1,
            // takes Tema_1 as our side.
            SelfCards = MyTemaId == 0 ? Tema_0 : Tema_1;
            EnemyCards = MyTemaId == 0 ? Tema_1 : Tema_0;
            m_GameClient.On_OnlineWar_StartWar_succeed();
        }

        public void On_OnlineWar_StartWar_failed(EServerErrorType ErrorCode)
        {
            m_GameClient.On_OnlineWar_StartWar_failed(ErrorCode);
        }

        public void On_OnlineWar_StartWar_WaitOpponent()
        {
            m_GameClient.On_OnlineWar_StartWar_WaitOpponent();
        }

        // the start of the war's battle scene, in place of ImReady
        public static void Start(MainGameUnity battle)
        {
            // The cast wraps: a seed above int.MaxValue becomes a negative int instead of failing.
            battle.game.ResetRandomSeed((int)Seed);
            battle.On_StartPvP(SelfCards, EnemyCards, false);
            // The cards are dropped once they are handed to the battle. Another Start with no new
            // StartWar_succeed in between passes null for both sides.
            SelfCards = null;
            EnemyCards = null;
        }

        // UseSkill: the acting team (WarId) uses its command (card or team skill) ActionParam
        public void On_OnlineWar_Frame(int FrameId, vecOnlineWar_ActionData ActionDatas)
        {
            LogManager.Log_Debug("On_OnlineWar_Frame " + FrameId + " " + ActionDatas.Count);
            MainGameUnity battle = MainGameUnity.instance;
            // If no battle is up and ready, this frame's actions are dropped, but the frame is
            // still acknowledged below.
            if (battle != null && battle.battleReady)
            {
                foreach (OnlineWar_ActionData action in ActionDatas)
                {
                    if (action.ActionType.Get() != OnlineWar_ActionType.UseSkill)
                    {
                        continue;
                    }
                    // A WarId equal to MyTeamId acts for our camp. Every other WarId acts for the
                    // enemy camp.
                    Team team = battle.game.teams[action.WarId == MyTeamId ? (int)Config.eCamp.emMy : (int)Config.eCamp.emEnemy];
                    foreach (CommandBase cmd in team.commands)
                    {
                        // Only the first command with a matching id runs. An ActionParam that
                        // matches no command does nothing.
                        if (cmd.id == action.ActionParam)
                        {
                            cmd.Do();
                            break;
                        }
                    }
                }
            }
            CS_Main.Instance.g_commModule.SendMessageByBattleProtocol(ProtocolOnlineWar_SendRequest.OnlineWar_FrameReceived(FrameId));
        }
    }
}
