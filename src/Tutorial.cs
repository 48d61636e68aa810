using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The tutorial's stages. A stage that waits for a screen goes on when UI.ChangeScreen opens
    /// screenIDForNextStage.
    /// </summary>
    public class Tutorial : MonoBehaviour {
        public static bool waitForScreen;
        public static int screenIDForNextStage;

        // Off unless the game turns the tutorial on; skipMatch when its match-day part is skipped.
        public bool enableTutorial;
        public bool skipMatch;

        /// <summary>
        /// A copy of the tutorial (the match screen's) takes the game's tutorial settings.
        /// </summary>
        public void InitTutorial() {
            Tutorial gameTutorial = Game.instance.tutorial;
            enableTutorial = gameTutorial.enableTutorial;
            skipMatch = gameTutorial.skipMatch;
        }

        public bool getEnableTutorial() {
            return enableTutorial;
        }

        public bool getSkipMatch() {
            return skipMatch;
        }

        /// <summary>
        /// The tutorial has a match-day part unless that part is skipped.
        /// </summary>
        public bool isMatchDayTutorial() {
            return !skipMatch;
        }

        public void GotoNextStage() {
            waitForScreen = false;
        }
    }
}
