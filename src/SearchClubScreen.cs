using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The club search (screen PREDICTIONS_LIST, the "club search" tab).
    /// </summary>
    public class SearchClubScreen : MonoBehaviour {
        public static void resetSearch() {
            throw new NotImplementedException();
        }
    }
}
