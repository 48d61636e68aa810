using System;
using System.Collections;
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

        /// <summary>
        /// The table of that league (its data id), 0 for the managed club's: a row a club in table
        /// order with its logo, games, goals and points.
        /// </summary>
        public void drawLeagueTablesScreen(int leagueID) {
            League league = leagueID == 0 ? FindCurrentLeague(Game.instance.g_season.Leagues, 0) : Helpers.GetLeagueFromSeason(leagueID);
            ScreenRows.SetText(transform, "LeagueName", LeagueData.GetName(league.LeagueDataID));
            Transform table = ScreenRows.Clear(transform, "Table");
            List<LeagueImageRequest> logos = new List<LeagueImageRequest>();
            for (int i = 0; i < league.NumClubs; i++) {
                int clubIX = league.ClubIX[i];
                Transform row = ScreenRows.AddRow(table, new[] { "Position", "ClubName", "P", "W", "D", "L", "GF", "GA", "GD", "Pts" }, (i + 1).ToString(),
                    Club.GetName(league.ClubID[clubIX]), league.GamesPld[clubIX].ToString(), league.GamesWon[clubIX].ToString(), league.GamesDrawn[clubIX].ToString(),
                    league.GamesLost[clubIX].ToString(), league.GoalsFor[clubIX].ToString(), league.GoalsAgainst[clubIX].ToString(),
                    (league.GoalsFor[clubIX] - league.GoalsAgainst[clubIX]).ToString(), league.GetPoints(clubIX).ToString());
                string logo = Game.instance.g_ClubData[league.ClubID[clubIX]].LogoFilename;
                logos.Add(new LeagueImageRequest { filename = logo, fileURL = Helpers.GetClubImageUrl(logo), image = row.Find("ClubBadge").GetComponent<Image>() });
            }
            StartCoroutine(Game.instance.GetLeagueTableImages(logos, Game.instance.cachedClubImages, "SM2019_club_image_cache"));
        }

        /// <summary>
        /// The table positions (1-based) that qualify for continental competitions: a top
        /// division's places in the qualification tables of Constants that list its nation.
        /// </summary>
        public static List<int> GetContPlaces(League league) {
            List<int> places = new List<int>();
            LeagueData data = Game.instance.g_LeagueData[league.LeagueDataID];
            if (data.Division != 1) return places;
            string code = Game.instance.g_CountryData[data.AssociationID].Code;
            foreach (IDictionary table in new IDictionary[] { Constants.CONST_CL_AUTO_QUALIFY, Constants.CONST_CL_AUTO_PLAYOFF,
                Constants.CONST_CL_QUALIFIER_NATIONS, Constants.CONST_EL_AUTO_QUALIFY, Constants.CONST_EL_AUTO_PLAYOFF, Constants.CONST_EL_QUALIFIER_NATIONS }) {
                foreach (DictionaryEntry place in table) {
                    int position = Convert.ToInt32(place.Key);
                    if (position > 0 && ((List<string>)place.Value).Contains(code) && !places.Contains(position)) places.Add(position);
                }
            }
            // The group places of the other continents go to a nation's clubs from the top down.
            foreach (Dictionary<string, byte> groups in new[] { Constants.CONST_COPA_LIB_GROUPS, Constants.CONST_ASIAN_CHAMP_GROUPS }) {
                byte slots;
                if (groups.TryGetValue(code, out slots)) {
                    for (int position = 1; position <= slots; position++) if (!places.Contains(position)) places.Add(position);
                }
            }
            places.Sort();
            return places;
        }

        /// <summary>
        /// The league of the season that the club plays in; club 0 is the managed club.
        /// </summary>
        public static League FindCurrentLeague(IEnumerable<League> leagues, int clubID) {
            short club = clubID == 0 ? Game.GetCurrentUserClubID() : (short)clubID;
            foreach (League league in leagues) {
                if (Array.IndexOf(league.ClubID, club) >= 0) return league;
            }
            return null;
        }
    }
}
