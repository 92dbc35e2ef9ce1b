/*
 * Carries out an agent's chosen attack. Use restarts the cooldown and either hits at once or hands
 * off to a SkillObject. Hit picks targets by skill kind, applies the heal, buff or damage through
 * Agent, then reports the hit agents to onAction and MainGame.AgentMakeMove. Cooldowns count logic
 * frames, the table's turn values times MainGame.TurnFrames, and Agent.Update ticks them.
 */
using System;
using System.Collections.Generic;

namespace LogicModule
{
    // SkillData.SkillType
    public enum SkillType
    {
        Normal_type,
        Attack_type,
        Heal_type,
        Buff_type,
    }

    // HpDeltaInfo.flag bits
    [Flags]
    public enum HpDeltaFlag
    {
        Dodge = 1,
        Critical = 2,
        Enhance = 4,
        Resist = 8,
        Extra = 16,
    }

    // An agent's skill as its SkillData row says (the normal attack, baseSkill, has no row): an attack
    // (Param1 x attack + Param1Add, SubType 1 = everyone within UseRange of the target, EffectType = the buff
    // it leaves; Range 1 = shot as a SkillObject), a heal of the weakest ally, or a buff (SubType) on itself.
    // It is ready once its cooldown (in turns) ran out and its owner made needAp normal attacks.
    public class GameSkill
    {
        public int skillId;
        /// <summary>
        /// Taken from the row's CostEnergy; Agent spends it from the owner's action points, not
        /// from team energy.
        /// </summary>
        public int needAp = 0;
        public int cooldown = 0;

        public event Action<Agent[], int, int> onAction;

        private SkillData m_Data;

        public GameSkill(int _skillId, SkillData _data)
        {
            skillId = _skillId;
            m_Data = _data;
            if (_data != null)
            {
                needAp = _data.CostEnergy;
                // A skill may start the battle on cooldown: StartCD 2 waits 2 x TurnFrames frames.
                cooldown = _data.StartCD * MainGame.TurnFrames;
            }
        }

        public void Update()
        {
            if (cooldown > 0)
            {
                cooldown--;
            }
        }

        public void Use(Agent owner, Agent target)
        {
            if (m_Data == null)
            {
                // The normal attack has no data and no cooldown, and it always hits here directly.
                Hit(owner, target);
                return;
            }
            // The cooldown restarts when the skill is used, even when a SkillObject carries the
            // hit.
            cooldown = m_Data.Cooldown * MainGame.TurnFrames;
            if (m_Data.SkillType == (int)SkillType.Attack_type && m_Data.Range == 1)
            {
                owner.game.AddObject(new SkillObject(owner, target, this));
            }
            else
            {
                Hit(owner, target);
            }
        }

        public void Hit(Agent owner, Agent target)
        {
            List<Agent> targets = new List<Agent>();
            List<HpDeltaInfo> hpInfo = new List<HpDeltaInfo>();
            // A normal attack takes the attack branch below.
            int kind = m_Data == null ? (int)SkillType.Normal_type : m_Data.SkillType;
            if (kind == (int)SkillType.Heal_type)
            {
                Agent weakest = null;
                foreach (Agent ag in owner.game.agentList)
                {
                    // Only living cards of the owner's team count, the owner included. The lowest
                    // health fraction wins: 40 of 200 (0.2) beats 30 of 100 (0.3). On ties the
                    // first in agentList is kept.
                    if (ag.teamId == owner.teamId && ag.cardId != 0 && ag.IsAlive && (weakest == null || ag.HpPercent < weakest.HpPercent))
                    {
                        weakest = ag;
                    }
                }
                HpDeltaInfo info = new HpDeltaInfo(AG_HURT_TYPE.AG_HEAL, 0, weakest.id, owner.id);
                info.paramId = skillId;
                // The heal uses the healer's buffed physical attack: attack 200, Param1 0.5 and
                // Param1Add 20 heal 120, and DoHeal then caps it at missing health.
                weakest.DoHeal(owner, (int)(owner.Attack * m_Data.Param1) + m_Data.Param1Add, ref info);
                targets.Add(weakest);
                hpInfo.Add(info);
            }
            else if (kind == (int)SkillType.Buff_type)
            {
                // SubType is read as the buff type, and the buff goes on the caster only; no
                // HpDeltaInfo is recorded.
                GameBuff.AddBuffToAgent(owner, (GameBuff.BF_TYPE)m_Data.SubType, owner, m_Data.Param1, m_Data.Param2, m_Data.Time);
                targets.Add(owner);
            }
            else if (target.IsAlive)
            {
                targets.Add(target);
                // An area attack adds every other living enemy within UseRange x 100 of the
                // target, measured from the target, not the caster.
                if (m_Data != null && m_Data.SubType == 1)
                {
                    foreach (Agent ag in owner.game.agentList)
                    {
                        if (ag != target && ag.teamId != owner.teamId && ag.IsAlive &&
                            (ag.position - target.position).Length() <= m_Data.UseRange * 100)
                        {
                            targets.Add(ag);
                        }
                    }
                }
                foreach (Agent ag in targets)
                {
                    HpDeltaInfo info = m_Data == null
                        ? ag.Hurt(owner, 1, 0, false, AG_HURT_TYPE.AG_HURT_BASIC, skillId)
                        : ag.Hurt(owner, m_Data.Param1, m_Data.Param1Add, m_Data.SkillAttribute == 1, AG_HURT_TYPE.AG_HURT_SKILL, skillId);
                    hpInfo.Add(info);
                    // The skill's effect buff lands only on targets that did not dodge.
                    if (m_Data != null && m_Data.EffectType > 0 && (info.flag & (int)HpDeltaFlag.Dodge) == 0)
                    {
                        GameBuff.AddBuffToAgent(ag, (GameBuff.BF_TYPE)m_Data.EffectType, owner, m_Data.EffectParam, 0, m_Data.EffectTime);
                    }
                }
            }

            Agent[] hit = targets.ToArray();
            if (onAction != null)
            {
                onAction(hit, skillId, 0);
            }
            // The move kind is 0 for a normal attack and 1 for any skill with data.
            owner.game.AgentMakeMove(owner, hit, m_Data == null ? 0 : 1, hpInfo);
        }
    }
}
