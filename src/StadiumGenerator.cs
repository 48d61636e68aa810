using UnityEngine;

namespace cyberio {
    /// <summary>
    /// Builds a club's stadium in 3-D; purely visual, so nothing is built here.
    /// </summary>
    public class StadiumGenerator : MonoBehaviour {
        public void GenerateStadium(short clubID, bool isMatch, bool hideOld) {
        }

        public void HideStandLowerLevelRoof() {
        }
    }
}
