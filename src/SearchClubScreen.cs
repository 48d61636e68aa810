using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The club search (screen SEARCH_CLUB, the "club search" tab).
    /// </summary>
    public class SearchClubScreen : MonoBehaviour {
        /// <summary>
        /// Empties the results of the last search.
        /// </summary>
        public static void resetSearch() {
            ScreenRows.Clear(UI.screens[Constants.Screens.SEARCH_CLUB].transform, "Results");
        }
    }
}
