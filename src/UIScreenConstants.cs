/*
 * Gives UI navigation names to screen ids, with each member's numeric value equal to its
 * Constants.Screens id so casts convert both ways.
 */
namespace cyberio {
    /// <summary>
    /// Screen ids used by UI navigation, taken from Constants.Screens.
    /// </summary>
    public enum UIScreenConstants {
        mainScreen = Constants.Screens.CLUB_OVERVIEW,
        shopScreen = Constants.Screens.SHOP,
        tacticsScreen = Constants.Screens.TACTICS,
        opponentSquadScreen = Constants.Screens.UNMANAGED_SQUAD,
        clubScheduleScreen = Constants.Screens.UNMANAGED_CLUB_SCHEDULE,
        clubTransfersScreen = Constants.Screens.UNMANAGED_CLUB_TRANSFERS,
        stadiumScreen = Constants.Screens.UNMANAGED_STADIUM,
        /// <summary>
        /// The only member set by a literal rather than a Constants.Screens entry.
        /// </summary>
        xpScreen = 30
    }
}
