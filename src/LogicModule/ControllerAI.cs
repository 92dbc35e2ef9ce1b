/*
 * Each update, the AI first summons any card that has no agent of its own on the field yet. Only
 * when every summon card already has an agent does it use the first usable command that is not a
 * team skill.
 */
using System.Linq;
using UnityEngine;

namespace LogicModule
{
    public class ControllerAI : ControllerBase
    {
        public ControllerAI(Team _ag)
            : base(_ag)
        {
        }

        public override void Update()
        {
            bool flag = false;
           
            foreach (var cmd in m_Owner.commands)
            {
                if (cmd is CommandSummon)
                {
                    if (m_Owner.agents.Any(x => x.Value.cardId == cmd.id))
                    {
                        continue;
                    }
                    else
                    {
                        // The flag is set even when CanUse fails, so the fallback waits while any
                        // summon card still lacks an agent.
                        flag = true;
                        if (cmd.CanUse())
                        {
                            cmd.Do();
                        }
                    }
                }
            }

            if (!flag)
            {
                foreach (var cmd in m_Owner.commands)
                {
                    if (cmd.CanUse() && !(cmd is CommandTeamSkill))
                    {
                        cmd.Do();
                        // At most one fallback command runs per update.
                        break;
                    }
                }
            }
        }
    }

}
