using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A branch of a tech tree: its title text key and its unlockables, in tier order.
    /// </summary>
    public class FacilityBranch {
        public string nameKey;
        public List<FacilityUnlockable> unlockables;

        public FacilityBranch(string nameKey, List<FacilityUnlockable> unlockables) {
            this.nameKey = nameKey;
            this.unlockables = unlockables;
        }
    }
}
