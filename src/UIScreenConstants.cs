namespace cyberio {
    /// <summary>
    /// Screen ids used by UI navigation; the same numbers as Constants.Screens.
    /// </summary>
    public enum UIScreenConstants {
        mainScreen = 4,
        shopScreen = 8,
        tacticsScreen = 14,
        opponentSquadScreen = 21,
        clubScheduleScreen = 23,
        clubTransfersScreen = 24,
        stadiumScreen = 25,
        xpScreen = 30
    }
}
