namespace cyberio {
    /// <summary>
    /// Screen ids used by the desktop side bar; the same numbers as Constants.Screens.
    /// </summary>
    public enum enScreens {
        scrCups = 2,
        scrStartSeasonGroup = 3,
        scrStart = 4,
        scrWorldWide = 5,
        scrPlayerSearch = 6,
        scrCompetitions = 12,
        scrTransfer = 47,
        scrClubSearchNew = 50
    }
}
