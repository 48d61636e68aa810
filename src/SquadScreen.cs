using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A club's squad (screens SQUAD and UNMANAGED_SQUAD): its players with position and rating.
    /// </summary>
    public class SquadScreen : MonoBehaviour {
        public void DrawSquad(short clubID) {
            throw new NotImplementedException();
        }
    }
}
