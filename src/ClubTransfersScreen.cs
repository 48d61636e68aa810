using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A club's transfers (screens NEWSFEED and UNMANAGED_CLUB_TRANSFERS): players in and out with
    /// fees. Club 0 is the managed club.
    /// </summary>
    public class ClubTransfersScreen : MonoBehaviour {
        public void DrawClubTransfers(short clubID) {
            throw new NotImplementedException();
        }
    }
}
