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

        public void InitTutorial() {
            throw new NotImplementedException();
        }

        public bool getEnableTutorial() {
            throw new NotImplementedException();
        }

        public bool getSkipMatch() {
            throw new NotImplementedException();
        }

        public bool isMatchDayTutorial() {
            throw new NotImplementedException();
        }

        public void GotoNextStage() {
            throw new NotImplementedException();
        }
    }
}
