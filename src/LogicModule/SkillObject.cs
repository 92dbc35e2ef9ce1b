/*
 * Moves one projectile a frame toward its target; MainGame updates it after the agents and drops
 * it once destroyed is set. The first Update fires onAction(0). After that, each frame it either
 * misses, lands, or moves Speed units closer. onDestroy receives the DestroyType as an int.
 */
namespace LogicModule
{
    // What a ranged skill shoots: it flies from its owner to its target, SkillObject.Speed a frame, and
    // applies the skill when it arrives (SODT_HIT); it is lost if the target dies first (SODT_MISS).
    public class SkillObject
    {
        public enum ObjectType
        {
            SOT_BULLET,
        }

        public enum DestroyType
        {
            SODT_HIT,
            SODT_MISS,
        }

        public delegate void StartActionDelegate(int param);
        public delegate void DestroyDelegate(int type);

        public const int Speed = 60;

        public ObjectType type = ObjectType.SOT_BULLET;
        public Agent owner;
        public Agent target;
        public GameSkill skill;
        public b2Vec2 position;
        public StartActionDelegate onAction;
        public DestroyDelegate onDestroy;

        internal bool destroyed = false;
        private bool m_Flying = false;

        public SkillObject(Agent _owner, Agent _target, GameSkill _skill)
        {
            owner = _owner;
            target = _target;
            skill = _skill;
            position = _owner.position;
        }

        internal void Update()
        {
            if (!m_Flying)
            {
                m_Flying = true;
                if (onAction != null)
                {
                    onAction(0);
                }
            }
            // The target is checked before any move, so a dead target always means a miss.
            if (!target.IsAlive)
            {
                destroy(DestroyType.SODT_MISS);
                return;
            }
            b2Vec2 step = target.position - position;
            // From 200 units away it moves to 140, then 80, then 20, and lands on the fourth
            // Update.
            if (step.Length() <= Speed)
            {
                position = target.position;
                skill.Hit(owner, target);
                destroy(DestroyType.SODT_HIT);
                return;
            }
            // The step is cut to length Speed toward the target's current position, so the shot
            // follows a moving target.
            step.Normalize(Speed);
            position += step;
        }

        private void destroy(DestroyType _type)
        {
            destroyed = true;
            if (onDestroy != null)
            {
                onDestroy((int)_type);
            }
        }
    }
}
