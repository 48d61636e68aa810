using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// Base of the facility screens: draws a tech tree of Constants.CONST_FACILITY_TECH_TREES and
    /// its unlocked unlockables.
    /// </summary>
    public class FacilitiesTechTree : MonoBehaviour {
        public void DrawTechTree(GameObject screen, GameObject tree, int treeID) {
            throw new NotImplementedException();
        }

        public void RedrawAllUnlockedUnlockables() {
            throw new NotImplementedException();
        }
    }
}
