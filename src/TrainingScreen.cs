using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The training screen (screen TRAINING): the training ground's tech tree and its drills.
    /// </summary>
    public class TrainingScreen : FacilitiesTechTree {
        public void switchScreens(int forceScreen) {
            throw new NotImplementedException();
        }
    }
}
