using System;

namespace cyberio
{
    /// <summary>
    /// The engine's random numbers, seeded, so one seed gives one match.
    /// </summary>
    public class cRandom
    {
        Random random;

        public cRandom(int seed)
        {
            random = new Random(seed);
        }

        /// <summary>
        /// A number in [0, 1).
        /// </summary>
        public float Float()
        {
            return (float)random.NextDouble();
        }

        /// <summary>
        /// A flat vector of the given length in a random direction; the callers choose the length.
        /// </summary>
        public v3d randXY(float length)
        {
            double angle = random.NextDouble() * 2.0 * Math.PI;
            return new v3d((float)Math.Cos(angle) * length, (float)Math.Sin(angle) * length, 0f);
        }
    }
}
