/*
 * Applies a health change to the buff's owner at the start of each turn, and the change grows by a
 * fixed step every turn. BuffStart sets the starting fraction, the step and a lower bound taken
 * from the source agent's max health. Each OnTurnStart applies the current fraction and then
 * advances it.
 */
using System;

using UnityEngine;

namespace LogicModule
{
    public class ToxicBuff : GameBuff
    {

        float m_Delta = 0;
        
        float m_CurrentParam = 0;

        protected long m_MaxValue;

        public ToxicBuff()
        {
        }

        protected override void BuffStart(float _Param1, float _Param2, int _TimeParam)
        {
            base.BuffStart(_Param1, _Param2, _TimeParam);

            m_CurrentParam = _Param1;

            // A zero second parameter makes the step equal the start, so 0.1 gives 0.1, 0.2, 0.3
            // of max health on successive turns.
            m_Delta = _Param2 == 0 ? _Param1 : _Param2;

            // For a source with max health 500 this is -1000, and no single tick can go below it.
            m_MaxValue = (long)Math.Ceiling(fromAgent.maxHealth * -2.0f);
        }

        public override void OnTurnStart()
        {
            base.OnTurnStart();

            HpDeltaInfo hpDelta = new HpDeltaInfo(AG_HURT_TYPE.AG_HURT_BUFFER, 0, owner.id, fromAgent.id);
            
            // With a fraction of -0.1 and owner max health 1000, this gives -100.
            hpDelta.value = (int)Math.Ceiling((double)(m_CurrentParam * owner.maxHealth));

            if (hpDelta.value < m_MaxValue)
            {
                hpDelta.value = m_MaxValue;
            }

            hpDelta.paramId = (int)type;

            owner.HPChange(hpDelta.value, null);

            m_CurrentParam += m_Delta;
        }

        public override void OnTurnEnd()
        {
            base.OnTurnEnd();
        }
    }
}
