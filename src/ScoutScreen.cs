using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The scouting screen (screen SCOUTING): the scouting tech tree and the scouts' reports.
    /// </summary>
    public class ScoutScreen : FacilitiesTechTree {
        public void switchScreens(int forceScreen) {
            throw new NotImplementedException();
        }
    }
}
