using System.Collections.Generic;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A club's transfers (screens CLUB_TRANSFERS and UNMANAGED_CLUB_TRANSFERS): players in and out with
    /// fees, newest first. Club 0 is the managed club.
    /// </summary>
    public class ClubTransfersScreen : MonoBehaviour {
        public void DrawClubTransfers(short clubID) {
            short club = clubID == 0 ? Game.GetCurrentUserClubID() : clubID;
            Transform transfersIn = ScreenRows.Clear(transform, "TransfersIn");
            Transform transfersOut = ScreenRows.Clear(transform, "TransfersOut");
            List<Transfer> history = Game.instance.g_transferhistory;
            for (int i = history.Count - 1; i >= 0; i--) {
                if (history[i].ClubIDNew == club) ScreenRows.TransferRow(transfersIn, history[i]);
                else if (history[i].ClubIDOld == club) ScreenRows.TransferRow(transfersOut, history[i]);
            }
        }
    }
}
