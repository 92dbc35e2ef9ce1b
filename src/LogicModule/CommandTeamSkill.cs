/*
 * Runs a team-wide skill. Each use applies a buff or a heal to every living agent of the owning
 * team and reports the targets through MainGame.DoCommand. It then advances the skill one level,
 * up to level 5, and reloads the energy cost and cooldown from the next level's SkillData entry.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace LogicModule
{
    public class CommandTeamSkill : CommandBase
    {
        public int skillLevel = 1;

        public CommandTeamSkill(Team _owner, int _id)
            : base(_owner, _id)
        {
            // Level 1 uses the entry at the base id itself.
            SkillData skillData = DataManager.Instance.SkillData[id];
            
            costEnergy = skillData.CostEnergy;
            cooldownMax = skillData.Cooldown;
        }

        public override bool CanUse()
        {
            return base.CanUse();
        }

        public override void Update()
        {
            base.Update();
        }

        public override void  Do ()
        {
            base.Do();

            // Levels are consecutive ids: base id 5000 at level 3 reads entry 5002, so entries id
            // to id + 4 must exist.
            SkillData skillData = DataManager.Instance.SkillData[id + skillLevel - 1];
            List<Agent> targets = new List<Agent>();
            
            foreach (KeyValuePair<int, Agent> kvp in m_Owner.agents)
            {
                if (kvp.Value.IsAlive)
                {
                    targets.Add(kvp.Value);

                    // Skill types other than buff and heal still count the agent as a target but
                    // apply no effect.
                    if (skillData.SkillType == (int)SkillType.Buff_type)
                    {
                        GameBuff.AddBuffToAgent(kvp.Value, (GameBuff.BF_TYPE)skillData.SubType, null,
                                                           skillData.Param1, skillData.Param2, -1);
                    }
                    else if (skillData.SkillType == (int)SkillType.Heal_type)
                    {
                        HpDeltaInfo hpDelta = new HpDeltaInfo(AG_HURT_TYPE.AG_HEAL, 0, kvp.Value.id, -1);

                        
                            // The heal is a fraction of max health rounded up: Param1 0.15 with
                            // maxHealth 999 gives 149.85, which becomes 150.
                            hpDelta.value = (int)(Math.Ceiling(skillData.Param1 * kvp.Value.maxHealth));
                        

                        hpDelta.paramId = id;
                        kvp.Value.DoHeal(null, (int)hpDelta.value, ref hpDelta);
                        MainGame.instance.ParseHpInfo(hpDelta);
                    }
                }
            }

            // After the fifth use the level stays at 5, and the cost and cooldown stop changing.
            if (skillLevel < 5)
            {
                skillLevel++;
                skillData = DataManager.Instance.SkillData[id + skillLevel - 1];
                costEnergy = skillData.CostEnergy;
                cooldownMax = skillData.Cooldown;
            }

            MainGame.instance.DoCommand(m_Owner.teamID, id, 2, targets.ToArray());
        }
    }
}
