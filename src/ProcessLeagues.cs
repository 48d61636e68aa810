namespace cyberio {
    /// <summary>
    /// League processing over the season.
    /// </summary>
    public class ProcessLeagues {
        /// <summary>
        /// The stages a league's clubs go on to, as fixture competition types.
        /// </summary>
        public enum LeagueStatus {
            Cup = (int)CompetitionType.CUP,
            Continental = (int)CompetitionType.CONTINENTAL,
            Playoff = (int)CompetitionType.PLAYOFF
        }
    }
}
