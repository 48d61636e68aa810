using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A player's card: photo, details and mini attributes.
    /// </summary>
    public class PlayerCard : MonoBehaviour {
        public void GetPlayerImage(int playerID) {
            throw new NotImplementedException();
        }

        public void FillPlayerDetails(int playerID, short? clubID) {
            throw new NotImplementedException();
        }

        public void InitAttributesPanel() {
            throw new NotImplementedException();
        }

        public void DrawPlayerMiniAttributes(int playerID, bool compare) {
            throw new NotImplementedException();
        }
    }
}
