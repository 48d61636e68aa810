using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// One facility's tech tree: its branches (Constants.CONST_FACILITY_TECH_TREES).
    /// </summary>
    public class FacilityTree {
        public List<FacilityBranch> branches;

        public FacilityTree(List<FacilityBranch> branches) {
            this.branches = branches;
        }
    }
}
