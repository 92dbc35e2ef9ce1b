/*
 * Base for team controllers; each subclass's Update decides what its owning team does.
 */
using UnityEngine;

namespace LogicModule
{
    public abstract class ControllerBase
    {
        protected Team m_Owner;

        public ControllerBase(Team _owner)
        {
            m_Owner = _owner;
        }

        public abstract void Update();
    }

}
