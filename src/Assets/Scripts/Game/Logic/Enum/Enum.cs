/*
 * Shared battle-logic enumerations covering agent states, attributes, agent and team types,
 * formations, elements, damage sources and damage-result flags.
 */
namespace LogicModule
{
    public enum AgentState
    {
        DoNothing,
        Born,
        Idle,
        Move,
        Action,
        Casting,  //吟唱状态
        Dizzy,  //眩晕
        Dead,  //死亡
        AfterDead  //死亡后
    }

    public enum AttributeType
    {
        ATT_NOTHING,
        ATT_ALL_DAMAGE,
        ATT_DEDAMAGE,
        ATT_PHYSIC_DAMAGE,
        ATT_MAGIC_DAMAGE,
        ATT_PHYSIC_DEFEND,
        ATT_MAGIC_DEFEND,
        ATT_CIRT,
        ATT_HEALTH,
        ATT_BE_HEALED,
        ATT_DODGE,
        ATT_COOLDOWN,
        ATT_AP, //技能点，dot时间recover
        ATT_APSTOP,
        ATT_CRIT_DAMAGE,
        ATT_HP_RECOVER,
        ATT_AP_RECOVER,

        ATT_ARMORTHROUGH, //护甲穿透
        ATT_MAGICTHROUGH, //魔法穿透

        ATT_ABSORB,
        ATT_ELEMENT_ENHANCE,
        ATT_ELEMENT_RESIST,
        ATT_AP_DOWN,

        ATT_CTRL_RESIST,
        ATT_SKILL_LEVEL,
        ATT_SILENCE_RESIST,
        /// <summary>
        /// ATT_MAX comes after the last attribute, so its value, 26, equals the number of
        /// attributes before it. Adding a member before ATT_MAX raises that count and shifts every
        /// later value.
        /// </summary>
        ATT_MAX,
    }

    public enum AgentType
    {
        Normal,
        Boss,
        BossWeakness
    }

    public enum TeamType
    {
        TT_PLAYER,
        TT_ENEMY
    }

    public enum TeamFormationType
    {
        TF_LINE,
        TF_FAN
    }

    public enum EMT_TYPE : int
    {
        /// <summary>
        /// EMT_NORMAL is pinned to 0, so the other elements take the values 1 to 4.
        /// </summary>
        EMT_NORMAL = 0,
        EMT_WATER,
        EMT_FIRE,
        EMT_WIND,
        EMT_EARTH,
    }

    public enum AG_HURT_TYPE
    {
        AG_HURT_BASIC,
        AG_HURT_WEAPON,
        AG_HURT_SKILL,
        AG_HURT_BUFFER,
        AG_HURT_RANGE,

        /// <summary>
        /// AG_HEAL sits among the hurt types with value 5, so healing passes through the same
        /// channel as damage.
        /// </summary>
        AG_HEAL,
    }

    /// <summary>
    /// Each value is a distinct bit, so one result can combine several with bitwise OR; for
    /// example, a critical kill is 0x20 | 0x100 = 0x120. There is no zero member and no [Flags]
    /// attribute, so ToString prints such combinations as numbers.
    /// </summary>
    public enum AG_HURT_RESULT
    {
        AG_RESULT_DOOGE = 0x00000001,
        AG_RESULT_ABSORB = 0x00000002,
        AG_RESULT_IMMUNE = 0x00000004,
        AG_RESULT_EMT_ENHANCE = 0x00000008,
        AG_RESULT_EMT_RESIST = 0x00000010,
        AG_RESULT_CRITICAL = 0x00000020,
        AG_RESULT_SPECIAL = 0x00000040,
        AG_RESULT_FINALDAMAGE = 0x00000080,
        AG_RESULT_KILL = 0x00000100,
        AG_RESULT_EXTRA = 0x00000200,
    }
}
