using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The top bar: the club's name, logo, cash and credits.
    /// </summary>
    public class TopBar : MonoBehaviour {
        public void ShowManagedClub() {
            throw new NotImplementedException();
        }

        public void ShowUnmanagedClub(short clubID) {
            throw new NotImplementedException();
        }
    }
}
