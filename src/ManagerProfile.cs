using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// The user's manager: the clubs managed so far, the fans' confidence (0-100) in him and his
    /// manager points.
    /// </summary>
    public class ManagerProfile {
        public Dictionary<short, CareerEntry> CareerHistory = new Dictionary<short, CareerEntry>();
        public int fansConfidence = 50;
        public int ManagerPoints;
    }
}
