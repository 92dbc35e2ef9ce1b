/*
 * A command a team can use, limited by a cooldown, an energy cost and a count of remaining uses.
 * CanUse checks all three, Update lowers the cooldown by one per call, and Do restarts the
 * cooldown, charges the team's energy and uses up one use. The factory methods choose the
 * subclass: card entries become link or summon commands depending on LinkType, and skill entries
 * become team skills.
 */
using UnityEngine;

namespace LogicModule
{
    public class CommandBase
    {
        protected Team m_Owner;

        public int id;

        public int cooldown = 0;

        /// <summary>
        /// Cooldown is counted in Update calls, and 0 means ready.
        /// </summary>
        public int cooldownMax = 90;

        public int costEnergy = 1000;

        public int remainNum = 9999;

        public CommandBase(Team _owner, int _id)
        {
            m_Owner = _owner;

            id = _id;
        }

        public virtual bool CanUse()
        {
            // All three must hold; for example, a cooldown of 1 blocks use until one more Update
            // runs.
            return cooldown == 0 && m_Owner.energy >= costEnergy && remainNum > 0;
        }

        public virtual void Update()
        {
            if (cooldown > 0)
                cooldown--;
        }

        public virtual void Do()
        {
            // Do does not check CanUse itself, so callers check it first.
            cooldown = cooldownMax;
            m_Owner.ChangeEnergy(-costEnergy);
            remainNum--;
        }

        public static CommandBase CreateCommand(Team _team, int _id)
        {
            // Card ids are checked before skill ids, so an id present in both tables makes a card
            // command.
            if (DataManager.Instance.CardData.ContainsKey(_id))
            {
                CardData cardData = DataManager.Instance.CardData[_id];
                if (cardData.LinkType > 0)
                {
                    return new CommandLink(_team, _id);
                }
                else
                {
                    return new CommandSummon(_team, _id);
                }
            }
            else if (DataManager.Instance.SkillData.ContainsKey(_id))
            {
                return new CommandTeamSkill(_team, _id);
            }
            // Returns null when the id is in neither table.
            return null;
        }

        public static CommandBase CreateCommand(Team _team, SAgentInfo _info)
        {
            // This overload indexes the card table without checking for the key, so the card id is
            // expected to be present.
            CardData cardData = DataManager.Instance.CardData[_info.cardID];
            if (cardData.LinkType > 0)
            {
                CommandLink cmd = new CommandLink(_team, _info.cardID);
                cmd.SetInfo(_info);
                return cmd;
            }
            else
            {
                CommandSummon cmd = new CommandSummon(_team, _info.cardID);
                cmd.SetInfo(_info);
                return cmd;
            }
        }
    }
}
