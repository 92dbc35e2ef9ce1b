/*
 * A command that uses up living team agents named by the card's LinkID and spawns one new agent
 * where the first consumed agent stood. Besides the base checks, CanUse requires that the agent
 * spawned last time is gone and that each needed card id matches a living agent. Do removes one
 * matching agent per id and then creates, registers and announces the new agent. SetInfo supplies
 * the agent info that Do spawns from.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace LogicModule
{
    public class CommandLink : CommandBase
    {
        public SAgentInfo info;

        /// <summary>
        /// These are card ids parsed from LinkID split on '+'; for example, "101+102" gives 101 and
        /// 102.
        /// </summary>
        List<int> needId = new List<int>();

        /// <summary>
        /// The agent spawned by the last Do; Update clears it once it dies, which lets CanUse pass
        /// again.
        /// </summary>
        public Agent currentAgent;

        public CommandLink(Team _owner, int _id)
            :base(_owner, _id)
        {
            CardData cardData = DataManager.Instance.CardData[_id];
            
            string[] result = cardData.LinkID.Split('+');

            for (int i = 0; i < result.Length; i++)
            {
                needId.Add(int.Parse(result[i]));
            }

            costEnergy = cardData.SummonCost;
            cooldownMax = cardData.SummonCD;
        }

        public void SetInfo(SAgentInfo _info)
        {
            info = _info;
        }

        public override void Update()
        {
            base.Update();

            if (currentAgent != null)
            {
                if (!currentAgent.IsAlive)
                {
                    currentAgent = null;
                }
            }
        }

        public override bool CanUse()
        {
            if (!base.CanUse())
                return false;

            if (currentAgent != null && currentAgent.IsAlive)
            {
                return false;
            }

            // This checks only that a match exists, so two identical ids can both be satisfied by
            // the same living agent.
            foreach (var item in needId)
            {
                bool find = false;
                foreach (KeyValuePair<int, Agent> kvp in m_Owner.agents)
                {
                    if (kvp.Value.cardId == item && kvp.Value.IsAlive)
                    {
                        find = true;
                        break;
                    }
                }

                if (!find)
                {
                    return false;
                }
            }
            
            return true;
        }

        public override void Do()
        {
            base.Do();

            Agent a = null;
            foreach (var item in needId)
            {
                foreach (KeyValuePair<int, Agent> kvp in m_Owner.agents)
                {
                    if (kvp.Value.cardId == item && kvp.Value.IsAlive)
                    {
                        // The agent's whole current health is taken away; for each id only the
                        // first living match is used up.
                        kvp.Value.HPChange(-kvp.Value.health, null);
                        // The agent matched for the first needed id gives the spawn position.
                        if (a == null)
                        {
                            a = kvp.Value;
                        }
                        break;
                    }
                }
            }
            
            Agent player = MainGame.instance.playerCreator.CreateCardAgent(info, m_Owner.teamID, m_Owner.teamID * 8000, 0);
            player.position = a.position;
            player.SetState(AgentState.Born);
            m_Owner.agents.Add(player.id, player);
            currentAgent = player;

            MainGame.instance.CreateNewAgent(player);

            // Passes 1 here, where CommandSummon passes 0.
            MainGame.instance.DoCommand(m_Owner.teamID, id, 1, null);
        }
    }
}
