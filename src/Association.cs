using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A country's football association: its leagues and cups share one season calendar, that of
    /// its top division (LeagueData.SeasonOneStart/SeasonOneEnd months). A season is named by the
    /// year it starts in ("2018") and covers the year from the first day of its start month; its
    /// first matchday is the first Saturday after that day. The game's first season starts in
    /// Constants.CONST_GAME_START_YEAR.
    /// </summary>
    public class Association {
        public int AssociationID;
        // The id of the season being played.
        public string CurrentSeason = string.Empty;
        // Matches each player is still banned for in this association's league and cups.
        public Dictionary<int, int> MatchBan = new Dictionary<int, int>();
        // The logs of its seasons, by season id.
        public Dictionary<string, SeasonLog> SeasonLogs = new Dictionary<string, SeasonLog>();

        public Association(int associd) {
            AssociationID = associd;
        }

        public class SeasonDetails {
            public string SeasonID;
            public DateTime StartDate;
        }

        /// <summary>
        /// The association's division 1 league, or null when it has none.
        /// </summary>
        public static LeagueData GetTopDivision(int associd) {
            foreach (LeagueData league in Game.instance.g_LeagueData.Values) {
                if (league.AssociationID == associd && league.Division == 1) return league;
            }
            return null;
        }

        public static SeasonDetails GetFirstSeasonDetails(int associd) {
            string seasonid = Constants.CONST_GAME_START_YEAR.ToString();
            SeasonDetails details = new SeasonDetails();
            details.SeasonID = seasonid;
            details.StartDate = GetSeasonStartDate(associd, seasonid);
            return details;
        }

        /// <summary>
        /// The season's first matchday: the first Saturday after the first day of the start month.
        /// </summary>
        public static DateTime GetSeasonStartDate(int associd, string seasonid) {
            DateTime day = new DateTime(int.Parse(seasonid), GetTopDivision(associd).SeasonOneStart, 2);
            while (day.DayOfWeek != DayOfWeek.Saturday) day = day.AddDays(1);
            return day;
        }

        /// <summary>
        /// The last day of the season's end month, in the next year when the season runs over the
        /// new year.
        /// </summary>
        public static DateTime GetSeasonEndDate(int associd, string seasonid) {
            LeagueData topdiv = GetTopDivision(associd);
            int year = int.Parse(seasonid) + (topdiv.SeasonOneEnd < topdiv.SeasonOneStart ? 1 : 0);
            return new DateTime(year, topdiv.SeasonOneEnd, DateTime.DaysInMonth(year, topdiv.SeasonOneEnd));
        }

        /// <summary>
        /// The seasons whose year covers the date, oldest first: none before the game's first
        /// season.
        /// </summary>
        public static List<string> GetAllSeasonIDsForDate(int associd, DateTime date) {
            List<string> seasonids = new List<string>();
            int year = date.Month >= GetTopDivision(associd).SeasonOneStart ? date.Year : date.Year - 1;
            if (year >= Constants.CONST_GAME_START_YEAR) seasonids.Add(year.ToString());
            return seasonids;
        }
    }
}
