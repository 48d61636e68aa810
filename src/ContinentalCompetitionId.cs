namespace cyberio {
    /// <summary>
    /// Continental competitions: the key of Game.g_continentalCompetitions and
    /// ContinentalComp.competitionid. 0 to 3 are the continental ids of Constants.CUP_DATA_ID_MAP;
    /// 1 is Europe's second competition.
    /// </summary>
    public enum ContinentalCompetitionId {
        CHAMPIONS_LEAGUE = 0,
        EUROPA_LEAGUE = 1,
        COPA_LIBERTADORES = 2,
        ASIAN_CHAMPIONS_LEAGUE = 3,
        COPA_SUDAMERICANA = 4
    }
}
