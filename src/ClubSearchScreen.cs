using System.Linq;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The player search (screen CLUB_SEARCH): its results, the players on transfer or loan lists
    /// when one of those is asked for.
    /// </summary>
    public class ClubSearchScreen : MonoBehaviour {
        /// <summary>
        /// Empties the results of the last search.
        /// </summary>
        public static void resetSearch() {
            ScreenRows.Clear(UI.screens[Constants.Screens.CLUB_SEARCH].transform, "Results");
        }

        /// <summary>
        /// A new search: no results yet.
        /// </summary>
        public void drawClubSearchScreen() {
            ScreenRows.Clear(transform, "Results");
        }

        public void drawTransferList() {
            ScreenRows.PlayerRows(ScreenRows.Clear(transform, "Results"), Game.instance.g_PlayerData.Keys.Where(Transfers.IsOnTransferList));
        }

        public void drawLoanList() {
            ScreenRows.PlayerRows(ScreenRows.Clear(transform, "Results"), Game.instance.g_PlayerData.Keys.Where(Transfers.IsOnLoanList));
        }
    }
}
