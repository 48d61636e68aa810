using System;

namespace cyberio {
    /// <summary>
    /// The managed club's training.
    /// </summary>
    public static class Training {
        /// <summary>
        /// The number of training items waiting for the user's attention.
        /// </summary>
        public static int GetNumTraingingBlobs() {
            throw new NotImplementedException();
        }

        public static void ResetTraining() {
            throw new NotImplementedException();
        }
    }
}
