using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace cyberio {
    /// <summary>
    /// The league tables (screen LEAGUE_TABLES).
    /// </summary>
    public class LeagueTablesScreen : MonoBehaviour {
        /// <summary>
        /// A league or club logo to fetch into an image (Game.GetLeagueTableImages).
        /// </summary>
        public class LeagueImageRequest {
            public string filename;
            public string fileURL;
            public Image image;
        }

        public void drawLeagueTablesScreen(int leagueID) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The table positions (1-based) that qualify for continental competitions.
        /// </summary>
        public static List<int> GetContPlaces(League league) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The league of the season that the club plays in; club 0 is the managed club.
        /// </summary>
        public static League FindCurrentLeague(IEnumerable<League> leagues, int clubID) {
            throw new NotImplementedException();
        }
    }
}
