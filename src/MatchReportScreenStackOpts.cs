namespace cyberio {
    /// <summary>
    /// Options of the match report: the fixture reported.
    /// </summary>
    public class MatchReportScreenStackOpts {
        public Fixture fixture;
    }
}
