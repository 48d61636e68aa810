using System;

namespace cyberio {
    /// <summary>
    /// How the potential ratings of respawned players are shared out for a season (after
    /// Constants.CONST_POTENTIAL_RATING_ALLOCATION_GUIDE).
    /// </summary>
    public class RespawnProfile {
        public void FillRespawnProfile() {
            throw new NotImplementedException();
        }
    }
}
