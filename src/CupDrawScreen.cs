using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The draw screen (screen CUP_DRAW): a continental competition's group draw or a cup's round
    /// draw.
    /// </summary>
    public class CupDrawScreen : MonoBehaviour {
        public void drawGroupDrawScreen(ContinentalComp competition) {
            throw new NotImplementedException();
        }

        public void drawCupDrawScreen(Cup cup, bool drawDone) {
            throw new NotImplementedException();
        }
    }
}
