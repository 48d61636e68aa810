namespace cyberio {
    /// <summary>
    /// The two sides of a match, as Game.g_tm indexes them.
    /// </summary>
    public enum TeamId {
        TEAM_0 = 0,
        TEAM_1 = 1
    }
}
