using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// One upgrade of a tech tree. The id is unique across all trees; tier is its row in the
    /// branch; cost is the points one level takes and maxLevel the number of levels; iconPath is
    /// a Resources path.
    /// </summary>
    public class FacilityUnlockable {
        public int id;
        public int tier;
        public string nameKey;
        public string descKey;
        public int cost;
        public int maxLevel;
        public List<FacilityBenefit> benefits;
        public string iconPath;

        public FacilityUnlockable(int id, int tier, string nameKey, string descKey, int cost, int maxLevel,
            List<FacilityBenefit> benefits, string iconPath) {
            this.id = id;
            this.tier = tier;
            this.nameKey = nameKey;
            this.descKey = descKey;
            this.cost = cost;
            this.maxLevel = maxLevel;
            this.benefits = benefits;
            this.iconPath = iconPath;
        }
    }
}
