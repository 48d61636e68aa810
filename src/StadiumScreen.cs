using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The managed club's stadium screen (screen STADIUM): the stadium tech tree and the stadium
    /// itself.
    /// </summary>
    public class StadiumScreen : FacilitiesTechTree {
        public void SwitchScreens(int forceScreen) {
            throw new NotImplementedException();
        }

        public void drawStadiumScreen() {
            throw new NotImplementedException();
        }
    }
}
