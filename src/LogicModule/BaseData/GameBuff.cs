namespace LogicModule
{
    // A state a skill or a team skill puts on an agent for some turns (BuffStart's time; < 0 lasts the battle):
    // poison (ToxicBuff, hurts each turn), dizziness (the agent does nothing), attack up and defence up
    // (x (1 + Param1)). The types are the ids of bufftype.Sheet1, which gives their icons.
    public class GameBuff
    {
        public enum BF_TYPE
        {
            BF_NONE = 0,
            BF_TOXIC = 1,
            BF_DIZZY = 2,
            BF_ATTACK = 3,
            BF_DEFENSE = 4,
        }

        public BF_TYPE type;

        public Agent owner;

        public Agent fromAgent;

        protected float m_Param1;

        protected int m_Time;

        // a buff of a type the agent has already replaces it
        public static void AddBuffToAgent(Agent _ag, BF_TYPE _type, Agent _from, float _Param1, float _Param2, int _TimeParam)
        {
            if (_type == BF_TYPE.BF_NONE || !_ag.IsAlive)
            {
                return;
            }
            GameBuff buff = _type == BF_TYPE.BF_TOXIC ? new ToxicBuff() : new GameBuff();
            buff.type = _type;
            buff.owner = _ag;
            buff.fromAgent = _from != null ? _from : _ag;
            buff.BuffStart(_Param1, _Param2, _TimeParam);
            _ag.buff[_type] = buff;
            if (_type == BF_TYPE.BF_DIZZY)
            {
                _ag.SetState(AgentState.Dizzy);
            }
        }

        internal bool IsOver
        {
            get { return m_Time == 0; }
        }

        internal int Modify(int _value)
        {
            return (int)(_value * (1 + m_Param1));
        }

        protected virtual void BuffStart(float _Param1, float _Param2, int _TimeParam)
        {
            m_Param1 = _Param1;
            m_Time = _TimeParam;
        }

        public virtual void OnTurnStart()
        {
            if (type == BF_TYPE.BF_DIZZY && owner.state != AgentState.Dizzy)
            {
                owner.SetState(AgentState.Dizzy);
            }
        }

        public virtual void OnTurnEnd()
        {
            if (m_Time > 0)
            {
                m_Time--;
            }
        }
    }
}
