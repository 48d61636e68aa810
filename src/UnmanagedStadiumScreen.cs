using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// Another club's stadium (screen UNMANAGED_STADIUM).
    /// </summary>
    public class UnmanagedStadiumScreen : MonoBehaviour {
        public void drawStadiumScreenUnmanaged(short clubID) {
            throw new NotImplementedException();
        }
    }
}
