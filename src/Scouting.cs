using System;

namespace cyberio {
    /// <summary>
    /// The managed club's scouts.
    /// </summary>
    public static class Scouting {
        /// <summary>
        /// The scout reports the user has not read yet.
        /// </summary>
        public static int GetNumScoutingBlobs() {
            return Game.instance.ManagedClub[Game.instance.g_currUser].UnreadScoutReports;
        }

        /// <summary>
        /// The scouts' work ends with the facilities reset: their reports go. Assignments carry no fee here, so
        /// there is nothing to refund.
        /// </summary>
        public static void ResetScouts(bool refund) {
            Game.instance.ManagedClub[Game.instance.g_currUser].UnreadScoutReports = 0;
        }
    }
}
