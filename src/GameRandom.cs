using System;

namespace cyberio {
    /// <summary>
    /// The game's random stream: a 32-bit linear congruential generator whose whole state is one
    /// int, so GetSeed returns where the stream stands and SetSeed(GetSeed()) takes it back
    /// there. Any int, negative ones included, is a valid seed.
    /// </summary>
    public class GameRandom {
        int state;

        public GameRandom(int seed) {
            state = seed;
        }

        public int GetSeed() {
            return state;
        }

        public void SetSeed(int seed) {
            state = seed;
        }

        /// <summary>
        /// The next number, 0 to 32767.
        /// </summary>
        public int GetRand() {
            state = unchecked(state * 1103515245 + 12345);
            return (state >> 16) & 0x7FFF;
        }

        /// <summary>
        /// An int from min to max, both included.
        /// </summary>
        public int GetRand(int min, int max) {
            return min + (int)(GetFraction() * (max - min + 1));
        }

        /// <summary>
        /// A double from min up to max.
        /// </summary>
        public double GetRand(double min, double max) {
            return min + GetFraction() * (max - min);
        }

        // 0 up to (not including) 1, from two draws for 30 bits of resolution.
        double GetFraction() {
            int high = GetRand();
            int low = GetRand();
            return ((high << 15) | low) / 1073741824.0;
        }
    }
}
