namespace cyberio {
    /// <summary>
    /// The kind of competition a fixture belongs to (Fixture.competitiontype).
    /// </summary>
    public enum CompetitionType : byte {
        NATIONAL = 2,
        CUP = 3,
        CONTINENTAL = 4,
        WORLDCUP = 5,
        PLAYOFF = 7
    }
}
