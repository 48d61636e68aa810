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

        public static void ResetTraining() {
            throw new NotImplementedException();
        }
    }
}
