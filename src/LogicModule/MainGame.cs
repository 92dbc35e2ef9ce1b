/*
 * Runs one battle from setup to result. A Create*Game call first records the setup with the
 * replay, then builds both teams and their bases, and either spawns the first PvE wave or places
 * the boss; StartGame then lets Update run. Each Update hands the frame to the replay, then
 * updates the teams, the agents (with turn start and end hooks), and the skill objects. It then
 * drops dead agents, brings the next PvE wave and checks for a winner. The events let a view
 * follow new agents, moves, HP changes, objects, commands and the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LogicModule
{
    // The battle: two teams on a straight field (team 0 at x = 0, team 1 at x = fieldLength), advanced one
    // fixed logic frame (1/30 s) per Update. All it decides comes from the data tables, the seed (rand) and the
    // commands, and the commands a player gives are recorded, so a replay re-simulates the same battle.
    public class MainGame
    {
        public enum EGameStyle
        {
            eGameStyle_PvE,
            eGameStyle_PvP,
            eGameStyle_Boss,
        }

        // logic frames of a turn: buffs act once a turn
        public const int TurnFrames = 30;

        /// <summary>
        /// Set by the constructor, so it refers to the most recently built game.
        /// </summary>
        public static MainGame instance = null;

        public event Action onTurnEnd;
        public event Action<Agent, Agent[], int, List<HpDeltaInfo>> onAgentMakeMove;
        public event Action<int, List<HpDeltaInfo>> onSpecialAttack;
        public event Action<int> onGameEnd;
        public event Action<Agent> onNewAgent;
        public event Action<HpDeltaInfo> onHpInfo;
        public event Action<SkillObject> onNewObject;
        public event Action<int, int, int, Agent[]> onCommandDo;

        public Team[] teams;
        public uint frameId = 0;
        public bool gameEnd = false;
        public EGameStyle gameType;
        public int mapID = 0;
        public int waveID = 0;
        public int[] elementPower = new int[5];
        public int myTeamID = 0;
        /// <summary>
        /// Team 1's base stands at x = fieldLength, and monsters and the boss at fieldLength - 300.
        /// </summary>
        public int fieldLength = 3000;
        /// <summary>
        /// 180 * 30 = 5400 frames, 180 seconds at 30 frames a second. Update ends the game when
        /// frameId + 1 reaches it, so frames 0 to 5399 run and team 1 wins on time.
        /// </summary>
        public int timeLimit = 180 * 30;
        public bool lostIsland = false;
        /// <summary>
        /// Only a boss game sets these: both start at the boss's given health, and endGame stores
        /// the boss's remaining health in bossEndHealth.
        /// </summary>
        public long bossStartHealth = 0;
        public long bossEndHealth = 0;
        /// <summary>
        /// The seed behind rand, kept next to the generator built from it.
        /// </summary>
        public int rndSeed;
        public GameRandom rand;
        public ReplayManager replay;
        public PlayerCreator playerCreator;

        /// <summary>
        /// Update does nothing until StartGame sets this.
        /// </summary>
        private bool m_Started = false;
        private Agent m_Boss;
        /// <summary>
        /// Agents that Update runs; an agent leaves only after it reaches AfterDead.
        /// </summary>
        private List<Agent> m_Agents = new List<Agent>();
        /// <summary>
        /// Skill objects in flight; each is removed in the frame it sets destroyed.
        /// </summary>
        private List<SkillObject> m_Objects = new List<SkillObject>();

        public MainGame()
        {
            instance = this;
            replay = new ReplayManager(this);
            playerCreator = new PlayerCreator(this);
            // Until a caller resets it, a game runs on seed 0.
            ResetRandomSeed(0);
        }

        // every agent on the field (bases, units, the assistant), in the order they came
        internal List<Agent> agentList
        {
            get { return m_Agents; }
        }

        public void ResetRandomSeed(int seed)
        {
            rndSeed = seed;
            rand = new GameRandom(seed);
        }

        public void StartRecord()
        {
            replay.CreateNewReplay();
        }

        public void CreatePVEGame(IList mycard, SAgentInfo friendCard, int _mapID)
        {
            gameType = EGameStyle.eGameStyle_PvE;
            mapID = _mapID;
            vectorAgentInfos cards = agentInfos(mycard);
            replay.CreatePvEGame(cards, friendCard, _mapID);
            createTeams(cards, friendCard);
            waveID = DataManager.Instance.BattleData[_mapID].Waves[0];
            // notify is false, so the first wave is added without raising onNewAgent.
            spawnWave(false);
        }

        public void CreatePVPGame(IList mycard, IList opponent, bool isLostIsland)
        {
            gameType = EGameStyle.eGameStyle_PvP;
            lostIsland = isLostIsland;
            vectorAgentInfos cards = agentInfos(mycard);
            vectorAgentInfos opponentCards = agentInfos(opponent);
            replay.CreatePvPGame(cards, opponentCards, isLostIsland);
            createTeams(cards, null);
            // Team 1 was switched to AI control in createTeams, so the opponent's cards are played
            // by that controller.
            teams[1].AddCommands(opponentCards);
        }

        public void CreateBossGame(IList mycard, SAgentInfo friendCard, int bossCardID, long bossHealth, int bossEnhance)
        {
            gameType = EGameStyle.eGameStyle_Boss;
            vectorAgentInfos cards = agentInfos(mycard);
            replay.CreateBossGame(cards, friendCard, bossCardID, bossHealth, bossEnhance);
            createTeams(cards, friendCard);

            SAgentInfo bossInfo = new SAgentInfo();
            bossInfo.cardID = bossCardID;
            // The boss stands at x = fieldLength - 300.
            m_Boss = playerCreator.CreateCardAgent(bossInfo, 1, fieldLength - 300, 100);
            m_Boss.type = AgentType.Boss;
            // Max health is raised to at least bossHealth, so health never starts above max. For
            // example, a card max of 5000 with bossHealth 20000 gives 20000/20000, and bossHealth
            // 1000 gives 1000/5000.
            m_Boss.maxHealth = Math.Max(m_Boss.maxHealth, bossHealth);
            m_Boss.health = bossHealth;
            bossStartHealth = bossHealth;
            bossEndHealth = bossHealth;
            teams[1].leaderId = m_Boss.id;
            addAgent(teams[1], m_Boss, false);
        }

        public void StartGame()
        {
            m_Started = true;
        }

        public void Update()
        {
            if (!m_Started || gameEnd)
            {
                return;
            }

            // Runs before the teams and agents, so whatever the replay applies for this frame acts
            // in the same frame.
            replay.Apply(frameId);

            foreach (Team team in teams)
            {
                team.Update();
            }

            // With TurnFrames 30, turns start on frames 0, 30, 60 and end on frames 29, 59, 89.
            bool turnStart = frameId % TurnFrames == 0;
            bool turnEnd = frameId % TurnFrames == TurnFrames - 1;
            // Iterates a copy, so agents added during this loop are not updated until the next
            // frame.
            foreach (Agent ag in m_Agents.ToArray())
            {
                if (turnStart)
                {
                    ag.TurnStart();
                }
                ag.Update();
            }

            // Objects come after the agents, so an object an agent adds this frame also moves this
            // frame.
            foreach (SkillObject obj in m_Objects.ToArray())
            {
                obj.Update();
            }
            m_Objects.RemoveAll(obj => obj.destroyed);

            // TurnEnd is called before the AfterDead check, so an agent removed this frame still
            // gets its turn end.
            foreach (Agent ag in m_Agents.ToArray())
            {
                if (turnEnd)
                {
                    ag.TurnEnd();
                }
                if (ag.state == AgentState.AfterDead)
                {
                    m_Agents.Remove(ag);
                    // Agents are also removed from their team's dictionary, which agentCount and
                    // IsDefeated read.
                    teams[ag.teamId].agents.Remove(ag.id);
                }
            }

            // This runs before the win check, so a new wave stops team 1 from counting as defeated
            // in the frame its last wave falls.
            updateWave();

            int winTeam = -1;
            // Team 1 is checked first: if both sides are defeated in the same frame, team 0 wins,
            // and a timeout counts as a win for team 1.
            if (teams[1].IsDefeated)
            {
                winTeam = 0;
            }
            else if (teams[0].IsDefeated || frameId + 1 >= timeLimit)
            {
                winTeam = 1;
            }

            // The counter moves before onTurnEnd and endGame, so the end log shows the number of
            // frames run: 5400 on a timeout.
            frameId++;

            if (turnEnd && onTurnEnd != null)
            {
                onTurnEnd();
            }
            if (winTeam >= 0)
            {
                endGame(winTeam);
            }
        }

        // a command's Do() reports here; a command the team's controller did not give is the player's and is recorded
        public void DoCommand(int teamID, int cmdId, int type, Agent[] target)
        {
            // Team.Update sets inController only while its controller runs, so AI commands are
            // left out of the replay record.
            if (!teams[teamID].inController)
            {
                replay.recordSummon(teamID, cmdId);
            }
            if (onCommandDo != null)
            {
                onCommandDo(teamID, cmdId, type, target);
            }
        }

        /// <summary>
        /// The path for agents made during play; addAgent only uses it when notify is true.
        /// </summary>
        public void CreateNewAgent(Agent _ag)
        {
            m_Agents.Add(_ag);
            if (onNewAgent != null)
            {
                onNewAgent(_ag);
            }
        }

        public void ParseHpInfo(HpDeltaInfo info)
        {
            if (onHpInfo != null)
            {
                onHpInfo(info);
            }
        }

        /// <summary>
        /// Each HP change is raised on its own through onHpInfo before the whole move is raised.
        /// </summary>
        internal void AgentMakeMove(Agent _ag, Agent[] target, int type, List<HpDeltaInfo> hpInfo)
        {
            foreach (HpDeltaInfo info in hpInfo)
            {
                ParseHpInfo(info);
            }
            if (onAgentMakeMove != null)
            {
                onAgentMakeMove(_ag, target, type, hpInfo);
            }
        }

        internal void AddObject(SkillObject obj)
        {
            m_Objects.Add(obj);
            if (onNewObject != null)
            {
                onNewObject(obj);
            }
        }

        private void createTeams(vectorAgentInfos cards, SAgentInfo friendCard)
        {
            teams = new Team[] { new Team(0), new Team(1) };
            foreach (Team team in teams)
            {
                // Bases stand at x = teamID * fieldLength, that is 0 and 3000, both at y = 100.
                team.baseAgent = playerCreator.CreateBaseAgent(team.teamID, team.teamID * fieldLength, 100);
                addAgent(team, team.baseAgent, false);
            }
            teams[0].AddCommands(cards);
            teams[1].ChangeControlType(ControlType.AI);

            // A card id of 0 means there is no assistant.
            if (friendCard != null && friendCard.cardID != 0)
            {
                Agent assistant = playerCreator.CreateCardAgent(friendCard, 0, 0, 100);
                // The assistant stands 200 ahead of team 0's base, at x = 200.
                assistant.position = teams[0].baseAgent.position + teams[0].forwardDir * 200;
                assistant.SetState(AgentState.Born);
                teams[0].assistantAgent = assistant;
                // The assistant goes only into m_Agents, not into the team's dictionary, so
                // agentCount and IsDefeated do not count it. It is also not announced through
                // onNewAgent.
                m_Agents.Add(assistant);
            }
        }

        private void addAgent(Team team, Agent ag, bool notify)
        {
            // The dictionary is keyed by agent id, and Add throws on a repeated id.
            // PlayerCreator's counter gives each agent a new id.
            team.agents.Add(ag.id, ag);
            ag.SetState(AgentState.Born);
            if (notify)
            {
                CreateNewAgent(ag);
            }
            else
            {
                m_Agents.Add(ag);
            }
        }

        // the monsters of wave waveID come out in front of the enemy base, three to a row
        private void spawnWave(bool notify)
        {
            BattleWaveData wave = DataManager.Instance.BattleWaveData[waveID];
            List<Agent> monsters = new List<Agent>();
            Agent leader = null;
            foreach (KeyValuePair<int, int> slot in wave.Monsters)
            {
                // Slot key k gives row k / 3 and column k % 3, so x = fieldLength - 300 - row *
                // 200 and y = column * 100. For example, key 4 gives row 1, column 1: x = 2500, y
                // = 100.
                Agent ag = playerCreator.CreateMonsterAgent(slot.Value, 1,
                    fieldLength - 300 - slot.Key / 3 * 200, slot.Key % 3 * 100);
                // The first monster is the leader unless a monster whose id equals BossId follows;
                // the last such monster wins.
                if (leader == null || slot.Value == wave.BossId)
                {
                    leader = ag;
                }
                monsters.Add(ag);
            }
            if (leader != null)
            {
                teams[1].leaderId = leader.id;
                if (wave.WaveType > 0)
                {
                    leader.type = AgentType.Boss;
                }
            }
            // The whole wave is created and the leader chosen before any monster joins the team.
            foreach (Agent ag in monsters)
            {
                addAgent(teams[1], ag, notify);
            }
        }

        // when the wave on the field is down, the next one comes
        private void updateWave()
        {
            if (gameType != EGameStyle.eGameStyle_PvE)
            {
                return;
            }
            // Any living team-1 agent other than the base keeps the current wave on.
            foreach (Agent ag in teams[1].agents.Values)
            {
                if (ag != teams[1].baseAgent && ag.IsAlive)
                {
                    return;
                }
            }
            int next = DataManager.Instance.BattleWaveData[waveID].NextWave;
            // A NextWave of 0, or one missing from the table, brings no wave. Team 1 then has no
            // units or summon commands, so it counts as defeated and team 0 wins.
            if (next > 0 && DataManager.Instance.BattleWaveData.ContainsKey(next))
            {
                waveID = next;
                spawnWave(true);
            }
        }

        private void endGame(int winTeam)
        {
            gameEnd = true;
            if (m_Boss != null)
            {
                bossEndHealth = m_Boss.health;
            }
            Log.WriteLine(" frameID: " + frameId + " game end, win team: " + winTeam, ConsoleColor.Yellow);
            if (onGameEnd != null)
            {
                onGameEnd(winTeam);
            }
        }

        // the cards of a start message (SAgentInfo) or of a battle report (SItemInfo)
        private static vectorAgentInfos agentInfos(IList cards)
        {
            vectorAgentInfos infos = new vectorAgentInfos();
            if (cards == null)
            {
                return infos;
            }
            foreach (object card in cards)
            {
                SItemInfo item = card as SItemInfo;
                if (item == null)
                {
                    infos.Add(card);
                    continue;
                }
                SAgentInfo info = new SAgentInfo();
                info.cardID = item.ID;
                info.level = item.level;
                info.flag = item.flag;
                info.property = item.property;
                info.skillInfoMap = item.skillInfoMap;
                info.equipmentMap = item.equipmentMap;
                infos.Add(info);
            }
            return infos;
        }
    }
}
