using System;

namespace cyberio {
    /// <summary>
    /// The managed club's scouts.
    /// </summary>
    public static class Scouting {
        /// <summary>
        /// The number of scouting items waiting for the user's attention.
        /// </summary>
        public static int GetNumScoutingBlobs() {
            throw new NotImplementedException();
        }

        public static void ResetScouts(bool refund) {
            throw new NotImplementedException();
        }
    }
}
