using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// Two players' attributes side by side (screen PLAYER_COMPRARE).
    /// </summary>
    public class PlayerCompareScreen : MonoBehaviour {
        public void DrawPlayerCompareScreen(int playerID1, int playerID2) {
            throw new NotImplementedException();
        }
    }
}
