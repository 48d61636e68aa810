using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The player search (screen CLUB_SEARCH), with the transfer and loan lists.
    /// </summary>
    public class ClubSearchScreen : MonoBehaviour {
        public static void resetSearch() {
            throw new NotImplementedException();
        }

        public void drawClubSearchScreen() {
            throw new NotImplementedException();
        }

        public void drawTransferList() {
            throw new NotImplementedException();
        }

        public void drawLoanList() {
            throw new NotImplementedException();
        }
    }
}
