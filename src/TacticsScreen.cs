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

        /// <summary>
        /// When asked to redraw: the instructions in use, the match's during a match, else the
        /// managed club's.
        /// </summary>
        public void DrawTacticsScreen() {
            if (!redraw) return;
            redraw = false;
            cInstructions inst = isMatch ? tacticsMatch.inst : Game.instance.ManagedClub[Game.instance.g_currUser].currentTactics.inst;
            ScreenRows.SetText(transform, "Formation", inst.formationid.ToString());
            ScreenRows.SetText(transform, "PassingStyle", inst.passingstyleid.ToString());
            ScreenRows.SetText(transform, "TacklingStyle", inst.tacklingstyle.ToString());
        }

        public void InitTacticsScreen() {
            redraw = true;
            DrawTacticsScreen();
        }
    }
}
