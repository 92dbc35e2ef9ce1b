namespace LogicModule
{
    // The battle's own random numbers: a seeded linear congruential generator, so that a replay
    // started from the same seed draws the same numbers on every machine.
    public class GameRandom
    {
        private uint m_State;

        public GameRandom(int seed)
        {
            m_State = (uint)seed;
        }

        // an int in [min, max)
        public int Range(int min, int max)
        {
            m_State = m_State * 214013 + 2531011;
            if (max <= min)
            {
                return min;
            }
            return min + (int)((m_State >> 16) % (uint)(max - min));
        }
    }
}
