namespace cyberio {
    /// <summary>
    /// What the manager achieved with a club in one season: its final league position and the
    /// league it was played in.
    /// </summary>
    public class SeasonHistory {
        public int LeagueDataID;
        public byte LeaguePosition;
    }
}
