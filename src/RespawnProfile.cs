using System;
using System.Collections.Generic;
using System.Linq;

namespace cyberio {
    /// <summary>
    /// How the potential ratings of respawned players are shared out for a season (after
    /// Constants.CONST_POTENTIAL_RATING_ALLOCATION_GUIDE): Places holds, for each potential of the
    /// guide, how many players the game is short of the guide's count.
    /// </summary>
    public class RespawnProfile {
        public Dictionary<byte, int> Places = new Dictionary<byte, int>();

        public void FillRespawnProfile() {
            Dictionary<byte, int> have = new Dictionary<byte, int>();
            foreach (PlayerData player in Game.instance.g_PlayerData.Values) {
                have[player.Potential] = (have.ContainsKey(player.Potential) ? have[player.Potential] : 0) + 1;
            }
            Places = new Dictionary<byte, int>();
            foreach (KeyValuePair<byte, byte> guide in Constants.CONST_POTENTIAL_RATING_ALLOCATION_GUIDE) {
                Places[guide.Key] = Math.Max(0, guide.Value - (have.ContainsKey(guide.Key) ? have[guide.Key] : 0));
            }
        }

        /// <summary>
        /// A potential drawn from the places left, weighted by their number, taking that place;
        /// with none left, the retired player's potential, kept below the guide's range.
        /// </summary>
        public byte TakePotential(byte retiredPotential) {
            int left = Places.Values.Sum();
            if (left > 0) {
                int pick = Game.instance.Random.GetRand(1, left);
                foreach (byte potential in Places.Keys) {
                    pick -= Places[potential];
                    if (pick <= 0) {
                        Places[potential]--;
                        return potential;
                    }
                }
            }
            return Math.Min(retiredPotential, (byte)(Constants.CONST_POTENTIAL_RATING_ALLOCATION_GUIDE.Keys.Min() - 1));
        }
    }
}
