/*
 * Holds a battle unit's stats, buffs and skills, and advances it one logic frame per Update. Each
 * frame it runs the Born and Dead timers, skill cooldowns and the attack timer, then moves towards
 * or attacks the nearest living enemy. Damage and healing go through Hurt, DoHeal and HPChange,
 * which clamp health, raise onHpChange and make the unit Dead at zero. TurnStart and TurnEnd let
 * buffs act and expire. Reads of attack and defence pass through the matching buff.
 */
using System;
using System.Collections.Generic;

namespace LogicModule
{
    // A unit on the field (a card, a monster, a boss) or a team's base (cardId 0, which does not fight).
    // Each logic frame a unit walks towards the nearest enemy and, in range, attacks once every attack
    // interval, using the first ready skill instead of its normal attack (baseSkill).
    public class Agent
    {
        public const int MoveSpeed = 10;
        /// <summary>
        /// Frames spent in Born before the unit turns Idle and may act.
        /// </summary>
        private const int BornFrames = 15;
        /// <summary>
        /// Frames a dead unit stays Dead before it becomes AfterDead, a state Update never leaves.
        /// </summary>
        private const int DeadFrames = 30;

        public int id;
        public int cardId;
        public int teamId;
        public int element;
        public AgentType type = AgentType.Normal;
        public AgentState state = AgentState.DoNothing;
        public b2Vec2 position;
        public long health;
        public long maxHealth;
        public float size = 1;
        /// <summary>
        /// Recomputed from nearestEnemy on every acting frame and cleared on death.
        /// </summary>
        public Agent target;
        public GameSkill baseSkill = new GameSkill(0, null);
        public List<GameSkill> skill = new List<GameSkill>();
        /// <summary>
        /// Keyed by type, so a unit carries at most one buff of each type.
        /// </summary>
        public Dictionary<GameBuff.BF_TYPE, GameBuff> buff = new Dictionary<GameBuff.BF_TYPE, GameBuff>();

        public event Action<long> onHpChange;
        public event Action<AgentState> onStateChange;
        public event Action<b2Vec2, int> onPositionChange;
        public event Action<int> onAction;

        internal MainGame game;
        /// <summary>
        /// Raw stats. Attack and defence values are read through the buffed properties below. crit
        /// and dodge are percentages compared with a draw of 0 to 99. An interval of 0 or less
        /// stops Update after the state handling.
        /// </summary>
        internal int attack, defense, magicAttack, magicDefense, crit, dodge, range, interval, speed;

        /// <summary>
        /// Counts down the frames of Born or Dead; other states ignore it.
        /// </summary>
        private int m_StateTimer = 0;
        /// <summary>
        /// Frames left before the next attack; each attack resets it to interval.
        /// </summary>
        private int m_AttackTimer = 0;
        /// <summary>
        /// Action points: one is gained per normal attack, and a skill spends its needAp.
        /// </summary>
        private int m_Ap = 0;

        internal Agent(MainGame _game, int _id, int _cardId, int _teamId, b2Vec2 _position)
        {
            game = _game;
            id = _id;
            cardId = _cardId;
            teamId = _teamId;
            position = _position;
        }

        public bool IsAlive
        {
            // A unit counts as dead as soon as its state is Dead, even while the death timer still
            // runs.
            get { return health > 0 && state != AgentState.Dead && state != AgentState.AfterDead; }
        }

        public float HpPercent
        {
            // Zero max health gives 0 instead of dividing by zero.
            get { return maxHealth > 0 ? (float)health / maxHealth : 0; }
        }

        /// <summary>
        /// Attack and magic attack share the BF_ATTACK buff; both defences share BF_DEFENSE.
        /// </summary>
        internal int Attack { get { return buffed(attack, GameBuff.BF_TYPE.BF_ATTACK); } }
        internal int MagicAttack { get { return buffed(magicAttack, GameBuff.BF_TYPE.BF_ATTACK); } }
        internal int Defense { get { return buffed(defense, GameBuff.BF_TYPE.BF_DEFENSE); } }
        internal int MagicDefense { get { return buffed(magicDefense, GameBuff.BF_TYPE.BF_DEFENSE); } }

        public override string ToString()
        {
            return "Agent " + id + " card " + cardId + " team " + teamId;
        }

        public void SetState(AgentState _state)
        {
            state = _state;
            // Only Born and Dead start a timer; other states leave m_StateTimer as it was.
            if (_state == AgentState.Born)
            {
                m_StateTimer = BornFrames;
            }
            else if (_state == AgentState.Dead)
            {
                m_StateTimer = DeadFrames;
            }
            if (onStateChange != null)
            {
                onStateChange(_state);
            }
        }

        // delta < 0 hurts, > 0 heals; at 0 health the agent dies and the killer's team gains an energy
        public void HPChange(long delta, Agent from)
        {
            // A dead unit takes neither damage nor healing and raises no event.
            if (!IsAlive)
            {
                return;
            }
            // Health is clamped to [0, maxHealth]: at 50 of 100, +80 ends at 100 and -80 at 0.
            // onHpChange still receives the requested delta, not the clamped change.
            health = Math.Max(0, Math.Min(maxHealth, health + delta));
            if (onHpChange != null)
            {
                onHpChange(delta);
            }
            if (health == 0)
            {
                // Buffs and target are dropped, so no buff outlives the unit.
                buff.Clear();
                target = null;
                SetState(AgentState.Dead);
                // Destroying a base (cardId 0) gives no energy, and a kill with no attacker gives
                // none either.
                if (from != null && cardId != 0)
                {
                    game.teams[from.teamId].ChangeEnergy(1);
                }
            }
        }

        public void DoHeal(Agent from, int value, ref HpDeltaInfo info)
        {
            // The heal is limited to missing health: 90 of 100 with value 30 heals 10. A dead unit
            // gets 0 and no HPChange call.
            long heal = IsAlive ? Math.Min(value, maxHealth - health) : 0;
            info.value = heal;
            if (heal > 0)
            {
                HPChange(heal, from);
            }
        }

        // an attack of from on this agent: dodge, element power, critical hit, then defence
        internal HpDeltaInfo Hurt(Agent from, float rate, int add, bool magic, AG_HURT_TYPE hurtType, int paramId)
        {
            HpDeltaInfo info = new HpDeltaInfo(hurtType, 0, id, from.id);
            info.paramId = paramId;
            // The dodge chance is this unit's dodge percent. A dodge returns with value 0 and
            // skips all damage.
            if (game.rand.Range(0, 100) < dodge)
            {
                info.flag |= (int)HpDeltaFlag.Dodge;
                return info;
            }
            // The float rate is applied and truncated before add: attack 120, rate 1.5, add 10
            // gives 190.
            long damage = (long)((magic ? from.MagicAttack : from.Attack) * rate) + add;
            // Element power only strengthens attackers of the local player's team, and only for
            // elements inside the elementPower table.
            if (from.teamId == game.myTeamID && from.element < game.elementPower.Length && game.elementPower[from.element] > 0)
            {
                // Power 20 turns 190 into 228.
                damage = damage * (100 + game.elementPower[from.element]) / 100;
                info.flag |= (int)HpDeltaFlag.Enhance;
            }
            if (game.rand.Range(0, 100) < from.crit)
            {
                // A critical hit deals 1.5x, rounded down: 228 becomes 342.
                damage = damage * 3 / 2;
                info.flag |= (int)HpDeltaFlag.Critical;
            }
            // Defence divides damage by (100 + defence) / 100, so defence 100 halves it, and the
            // result is at least 1. 342 against defence 50 gives 228.
            damage = Math.Max(1, damage * 100 / (100 + (magic ? MagicDefense : Defense)));
            info.value = -damage;
            HPChange(-damage, from);
            return info;
        }

        internal void TurnStart()
        {
            // A poison tick can kill the owner, and death clears the buff dictionary. So the loop
            // walks a copy and rechecks IsAlive before each buff.
            foreach (GameBuff b in new List<GameBuff>(buff.Values))
            {
                if (IsAlive)
                {
                    b.OnTurnStart();
                }
            }
        }

        internal void TurnEnd()
        {
            // The loop walks a copy because expired buffs are removed inside it. A buff with
            // negative time never reaches 0, so it never expires.
            foreach (GameBuff b in new List<GameBuff>(buff.Values))
            {
                b.OnTurnEnd();
                if (b.IsOver)
                {
                    buff.Remove(b.type);
                    // Losing dizziness returns a dizzy unit to Idle; any other state is kept.
                    if (b.type == GameBuff.BF_TYPE.BF_DIZZY && state == AgentState.Dizzy)
                    {
                        SetState(AgentState.Idle);
                    }
                }
            }
        }

        internal void Update()
        {
            switch (state)
            {
                case AgentState.Dead:
                    // The unit becomes AfterDead after DeadFrames frames and stays inert from then
                    // on.
                    if (--m_StateTimer <= 0)
                    {
                        SetState(AgentState.AfterDead);
                    }
                    return;
                case AgentState.AfterDead:
                // A dizzy unit skips the whole frame, including skill cooldowns and the attack
                // timer.
                case AgentState.Dizzy:
                    return;
                case AgentState.Born:
                    if (--m_StateTimer > 0)
                    {
                        return;
                    }
                    // Falls through, so the unit acts in the same frame it turns Idle.
                    SetState(AgentState.Idle);
                    break;
            }
            // A non-positive interval means the unit never moves or attacks.
            if (interval <= 0)
            {
                return;
            }
            foreach (GameSkill s in skill)
            {
                s.Update();
            }
            if (m_AttackTimer > 0)
            {
                m_AttackTimer--;
            }

            target = nearestEnemy();
            if (target == null)
            {
                if (state != AgentState.Idle)
                {
                    SetState(AgentState.Idle);
                }
                return;
            }

            b2Vec2 step = target.position - position;
            int distance = step.Length();
            // Out of range, the unit steps at most speed and never past the point where the target
            // enters range. At distance 130, range 100 and speed 10 it moves 10; at 105 it moves
            // 5.
            if (distance > range && speed > 0)
            {
                step.Normalize(Math.Min(speed, distance - range));
                // If the step comes out zero, the unit does not move and goes on to the attack
                // check.
                if (step.x != 0 || step.y != 0)
                {
                    position += step;
                    if (state != AgentState.Move)
                    {
                        SetState(AgentState.Move);
                    }
                    if (onPositionChange != null)
                    {
                        onPositionChange(position, 0);
                    }
                    return;
                }
            }
            // A unit may attack from up to range + speed away, so one left just outside range by a
            // zero step can still attack.
            if (m_AttackTimer > 0 || distance > range + speed)
            {
                return;
            }

            // The timer is decremented before this check, so a unit attacks once every interval
            // frames.
            m_AttackTimer = interval;
            if (state != AgentState.Action)
            {
                SetState(AgentState.Action);
            }
            GameSkill use = baseSkill;
            // The first skill in list order that is off cooldown and has enough AP wins; otherwise
            // the normal attack is used.
            foreach (GameSkill s in skill)
            {
                if (s.cooldown == 0 && m_Ap >= s.needAp)
                {
                    use = s;
                    break;
                }
            }
            // A skill with needAp 3 becomes usable after three normal attacks, and then AP drops
            // back by 3.
            if (use == baseSkill)
            {
                m_Ap++;
            }
            else
            {
                m_Ap -= use.needAp;
            }
            if (onAction != null)
            {
                // Listeners get 0 for the normal attack, else the skill's id.
                onAction(use == baseSkill ? 0 : use.skillId);
            }
            use.Use(this, target);
        }

        private int buffed(int value, GameBuff.BF_TYPE type)
        {
            GameBuff b;
            // Without a buff of that type the raw value is used; with one, it is value x (1 +
            // Param1), truncated.
            return buff.TryGetValue(type, out b) ? b.Modify(value) : value;
        }

        private Agent nearestEnemy()
        {
            Agent nearest = null;
            int best = int.MaxValue;
            foreach (Agent ag in game.agentList)
            {
                if (ag.teamId != teamId && ag.IsAlive)
                {
                    // Squared lengths are enough for comparing distances. On ties the first unit
                    // in agentList is kept, and other teams' bases count as enemies.
                    int d = (ag.position - position).LengthSquared();
                    if (d < best)
                    {
                        best = d;
                        nearest = ag;
                    }
                }
            }
            return nearest;
        }
    }
}
