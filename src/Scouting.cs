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

        public static void ResetScouts(bool refund) {
            throw new NotImplementedException();
        }
    }
}
