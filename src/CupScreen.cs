using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A domestic cup (screen CUP_TABLES): its rounds and ties.
    /// </summary>
    public class CupScreen : MonoBehaviour {
        public void drawCupScreen(Cup cup) {
            throw new NotImplementedException();
        }
    }
}
