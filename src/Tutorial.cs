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

        public void InitTutorial() {
            throw new NotImplementedException();
        }

        public bool getEnableTutorial() {
            return enableTutorial;
        }

        public bool getSkipMatch() {
            return skipMatch;
        }

        public bool isMatchDayTutorial() {
            throw new NotImplementedException();
        }

        public void GotoNextStage() {
            throw new NotImplementedException();
        }
    }
}
