using UnityEngine;

namespace cyberio {
    /// <summary>
    /// Builds a club's stadium in 3-D. Only the choice is kept here: which club's stadium, and
    /// whether the lower tier's roof is hidden.
    /// </summary>
    public class StadiumGenerator : MonoBehaviour {
        public short clubID;
        public bool isMatch;
        public bool lowerLevelRoofHidden;

        public void GenerateStadium(short clubID, bool isMatch, bool hideOld) {
            this.clubID = clubID;
            this.isMatch = isMatch;
            lowerLevelRoofHidden = false;
        }

        public void HideStandLowerLevelRoof() {
            lowerLevelRoofHidden = true;
        }
    }
}
