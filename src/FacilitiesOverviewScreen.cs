using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The facilities overview screen (screen CLUB_FACILITIES): every facility with its level.
    /// </summary>
    public class FacilitiesOverviewScreen : MonoBehaviour {
        public void DrawFacilitiesOverviewScreen() {
            throw new NotImplementedException();
        }
    }
}
