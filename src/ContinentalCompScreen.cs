using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The continental competition screen (screen CONTINENTAL_COMP): its groups and rounds.
    /// </summary>
    public class ContinentalCompScreen : MonoBehaviour {
        public void drawContinentalCompScreen(int compID) {
            throw new NotImplementedException();
        }
    }
}
