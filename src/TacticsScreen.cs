using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The tactics screen (screen TACTICS), also used during a match (isMatch) with the match's
    /// tactics and player stats.
    /// </summary>
    public class TacticsScreen : MonoBehaviour {
        public bool isDraggingPlayer;
        public bool redraw;
        public bool isMatch;
        public cTactics tacticsMatch;
        public cInstructions originalInst = new cInstructions();
        public cPlayerStats[] matchPlayerStats;

        /// <summary>
        /// Drops the player being dragged, so no drag stays pending while the screen is hidden.
        /// </summary>
        public void ForceReleaseDraggingPlayer() {
            isDraggingPlayer = false;
        }

        public void DrawTacticsScreen() {
            throw new NotImplementedException();
        }

        public void InitTacticsScreen() {
            throw new NotImplementedException();
        }
    }
}
