namespace cyberio {
    /// <summary>
    /// Screen ids used by the desktop side bar, taken from Constants.Screens.
    /// </summary>
    public enum enScreens {
        scrCups = Constants.Screens.CUP_TABLES,
        scrStartSeasonGroup = Constants.Screens.CONTINENTAL_COMP,
        scrStart = Constants.Screens.CLUB_OVERVIEW,
        scrWorldWide = Constants.Screens.WORLD_SEARCH,
        scrPlayerSearch = Constants.Screens.CLUB_SEARCH,
        scrCompetitions = Constants.Screens.LEAGUE_TABLES,
        scrTransfer = Constants.Screens.TRANSFER_MANAGER,
        scrClubSearchNew = Constants.Screens.SEARCH_CLUB
    }
}
