/*
 * Builds every Agent of a battle, drawing each id from one counter, so ids follow creation order
 * and are unique within a game. Card agents and monsters both go through create(), which sets
 * element, crit, dodge, range, attack interval and speed from the card row. The caller then sets
 * the stats, starts health at max and adds skills. Bases have no card and a fixed BaseHealth.
 */
using System;
using System.Collections.Generic;

namespace LogicModule
{
    // Makes the agents of a battle, numbered in the order they are made: card units from their CardData row at
    // the card's level (X + XBase per level above 1) with the card's skills, monsters from MonsterData,
    // and the teams' bases. A card's CRT and DODGE, fractions in card.General, become whole percents (Agent.Hurt rolls 0-99).
    public class PlayerCreator
    {
        public const int BaseHealth = 3000;

        private MainGame m_Game;
        /// <summary>
        /// The next id to hand out. On a new game, team 0's base gets 1 and team 1's base gets 2.
        /// </summary>
        private int m_NextId = 1;

        public PlayerCreator(MainGame _game)
        {
            m_Game = _game;
        }

        public Agent CreateCardAgent(SAgentInfo info, int teamId, int x, int y)
        {
            CardData card = DataManager.Instance.CardData[info.cardID];
            // The number of growth steps: level 5 gives 4, so HP = card.HP + card.HPBase * 4.
            // Level 0 or 1 gives 0 steps.
            int level = Math.Max(1, info.level) - 1;
            Agent ag = create(info.cardID, teamId, x, y, card);
            ag.maxHealth = (long)(card.HP + card.HPBase * level);
            ag.attack = (int)(card.ATK + card.ATKBase * level);
            ag.defense = (int)(card.DEF + card.DEFBase * level);
            ag.magicAttack = (int)(card.MATK + card.MATKBase * level);
            ag.magicDefense = (int)(card.MDEF + card.MDEFBase * level);
            ag.health = ag.maxHealth;

            List<int> skills = new List<int>();
            if (info.skillInfoMap != null)
            {
                foreach (SItemSkillInfo s in info.skillInfoMap.Values)
                {
                    skills.Add(s.skillID);
                }
            }
            // The info's own skills are used when there are any; otherwise the card's default list
            // is used.
            addSkills(ag, skills.Count > 0 ? skills.ToArray() : card.Skill);
            return ag;
        }

        public Agent CreateMonsterAgent(int monsterId, int teamId, int x, int y)
        {
            MonsterData monster = DataManager.Instance.MonsterData[monsterId];
            // A monster takes element, crit, dodge, range and interval from its card row, but its
            // size and stats from the monster row.
            Agent ag = create(monster.CardID, teamId, x, y, DataManager.Instance.CardData[monster.CardID]);
            ag.size = monster.Size;
            ag.maxHealth = monster.HP;
            ag.attack = monster.ATK;
            ag.defense = monster.DEF;
            ag.magicAttack = monster.MATK;
            ag.magicDefense = monster.MDEF;
            ag.health = ag.maxHealth;
            addSkills(ag, monster.Skill);
            return ag;
        }

        public Agent CreateBaseAgent(int teamId, int x, int y)
        {
            // Card id 0, with no element, crit, range or skills set.
            Agent ag = new Agent(m_Game, m_NextId++, 0, teamId, new b2Vec2(x, y));
            ag.maxHealth = BaseHealth;
            ag.health = BaseHealth;
            return ag;
        }

        private Agent create(int cardId, int teamId, int x, int y, CardData card)
        {
            Agent ag = new Agent(m_Game, m_NextId++, cardId, teamId, new b2Vec2(x, y));
            ag.element = card.Element;
            // Math.Round rounds halves to even, so a CRT of 0.125 gives 12.5, which rounds to 12.
            ag.crit = (int)Math.Round(card.CRT * 100);
            ag.dodge = (int)Math.Round(card.DODGE * 100);
            // An AttackRange of 3 becomes 300 field units.
            ag.range = card.AttackRange * 100;
            // Zero or negative intervals become 1.
            ag.interval = Math.Max(1, card.AttackInterval);
            ag.speed = Agent.MoveSpeed;
            return ag;
        }

        private static void addSkills(Agent ag, int[] skillIds)
        {
            foreach (int skillId in skillIds)
            {
                // Ids of 0 or less, and ids missing from SkillData, are skipped.
                if (skillId > 0 && DataManager.Instance.SkillData.ContainsKey(skillId))
                {
                    ag.skill.Add(new GameSkill(skillId, DataManager.Instance.SkillData[skillId]));
                }
            }
        }
    }
}
