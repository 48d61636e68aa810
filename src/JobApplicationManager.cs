using System;

namespace cyberio {
    /// <summary>
    /// The manager's moves between clubs.
    /// </summary>
    public class JobApplicationManager {
        /// <summary>
        /// The manager leaves his club for this one.
        /// </summary>
        public void TakeJob(short clubid) {
            throw new NotImplementedException();
        }
    }
}
