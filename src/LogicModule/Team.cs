using System.Collections;
using System.Collections.Generic;

namespace LogicModule
{
    // One side of the battle: its base, its units, its energy and the commands (summon, link, team skill) it
    // spends energy on, given by the player or by its controller (the AI).
    public class Team
    {
        public const int EnergyMax = 10;

        public int teamID;
        public Dictionary<int, Agent> agents = new Dictionary<int, Agent>();
        public List<CommandBase> commands = new List<CommandBase>();
        public Agent baseAgent;
        public Agent assistantAgent;
        public int leaderId;
        public int energy = 5;
        public int publicCooldown = 0;
        public int agentLimit = 5;
        public b2Vec2 forwardDir;

        internal bool inController = false;

        private ControllerBase m_Controller = null;
        private int m_EnergyTimer = 0;

        public Team(int _teamID)
        {
            teamID = _teamID;
            forwardDir = new b2Vec2(_teamID == 0 ? 1 : -1, 0);
        }

        // units on the field, the base not counted
        public int agentCount
        {
            get
            {
                int count = 0;
                foreach (Agent ag in agents.Values)
                {
                    if (ag != baseAgent && ag.IsAlive)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        // the base is down, or no unit is left and none can be summoned any more
        public bool IsDefeated
        {
            get
            {
                if (baseAgent != null && !baseAgent.IsAlive)
                {
                    return true;
                }
                if (agentCount > 0)
                {
                    return false;
                }
                foreach (CommandBase cmd in commands)
                {
                    if (cmd is CommandSummon && cmd.remainNum > 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        // a summon (or link) command for each card, and the leader card's team skill
        public void AddCommands(IList cards)
        {
            int teamSkill = 0;
            foreach (SAgentInfo info in cards)
            {
                if (info != null && DataManager.Instance.CardData.ContainsKey(info.cardID))
                {
                    if (commands.Count == 0)
                    {
                        teamSkill = DataManager.Instance.CardData[info.cardID].LeaderSkill;
                    }
                    commands.Add(CommandBase.CreateCommand(this, info));
                }
            }
            if (teamSkill > 0 && DataManager.Instance.SkillData.ContainsKey(teamSkill))
            {
                commands.Add(CommandBase.CreateCommand(this, teamSkill));
            }
        }

        public void ChangeEnergy(int delta)
        {
            energy += delta;
            if (energy > EnergyMax)
            {
                energy = EnergyMax;
            }
            if (energy < 0)
            {
                energy = 0;
            }
        }

        public void ChangeControlType(ControlType type)
        {
            m_Controller = type == ControlType.AI ? new ControllerAI(this) : null;
        }

        // one logic frame: cooldowns, one energy a turn, then the controller's commands
        public void Update()
        {
            foreach (CommandBase cmd in commands)
            {
                cmd.Update();
            }
            if (publicCooldown > 0)
            {
                publicCooldown--;
            }
            if (++m_EnergyTimer >= MainGame.TurnFrames)
            {
                m_EnergyTimer = 0;
                ChangeEnergy(1);
            }
            if (m_Controller != null)
            {
                inController = true;
                m_Controller.Update();
                inController = false;
            }
        }
    }
}
