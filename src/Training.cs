using System;

namespace cyberio {
    /// <summary>
    /// The managed club's training.
    /// </summary>
    public static class Training {
        /// <summary>
        /// The training reports the user has not read yet.
        /// </summary>
        public static int GetNumTraingingBlobs() {
            return Game.instance.ManagedClub[Game.instance.g_currUser].UnreadTrainingReports;
        }

        /// <summary>
        /// The training ends with the facilities reset: its reports go.
        /// </summary>
        public static void ResetTraining() {
            Game.instance.ManagedClub[Game.instance.g_currUser].UnreadTrainingReports = 0;
        }
    }
}
