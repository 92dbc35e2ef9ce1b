/*
 * A command that spawns one agent from a card near the team's base. Besides the base checks, it is
 * blocked while the team is at its agent limit or while the team's shared public cooldown is
 * running. Each Do sets that shared cooldown to 15, which also blocks every other summon command
 * of the same team.
 */
using System;

using UnityEngine;

namespace LogicModule
{
    public class CommandSummon : CommandBase
    {
        public SAgentInfo info;

        public CommandSummon(Team _owner, int _id)
            : base(_owner, _id)
        {
            CardData cardData = DataManager.Instance.CardData[_id];
            
            costEnergy = cardData.SummonCost;
            cooldownMax = cardData.SummonCD;
        }

        public void SetInfo(SAgentInfo _info)
        {
            info = _info;

            // In lost-island mode, attribute 15 in the agent info sets the remaining uses; if
            // several entries carry it, the last one wins.
            if (MainGame.instance.lostIsland)
            {
                foreach (SItemAttributeInfo val in _info.property)
                {
                    if (val.attrID == 15)
                    {
                        remainNum = (int)val.attrVal;
                    }
                }
            }
        }

        public override bool CanUse()
        {
            // These team-wide limits are checked before the command's own cooldown, energy and use
            // count.
            if (m_Owner.agentCount >= m_Owner.agentLimit || m_Owner.publicCooldown > 0)
                return false;
            return base.CanUse();
        }

        public override void Update()
        {
            base.Update();
        }

        public override void  Do ()
        {
 	        base.Do();

            // The third argument scales fieldLength by team id, and the fourth is a random
            // multiple of 100.
            Agent player = MainGame.instance.playerCreator.CreateCardAgent(info, m_Owner.teamID, m_Owner.teamID * MainGame.instance.fieldLength, (MainGame.instance.rand.Range(0,3))*100);
            m_Owner.agents.Add(player.id, player);
            // Without a base agent, the position set by the creator is kept.
            if (m_Owner.baseAgent != null)
                player.position = m_Owner.baseAgent.position + m_Owner.forwardDir*10;
            player.SetState(AgentState.Born);

            MainGame.instance.CreateNewAgent(player);
            m_Owner.publicCooldown = 15;
            MainGame.instance.DoCommand(m_Owner.teamID, id, 0, null);
        }
    }
}
