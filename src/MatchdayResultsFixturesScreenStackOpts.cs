namespace cyberio {
    /// <summary>
    /// Options of the matchday results and fixtures screen: the index of the day in the season's
    /// schedule.
    /// </summary>
    public class MatchdayResultsFixturesScreenStackOpts {
        public int scheduleIndex;
    }
}
