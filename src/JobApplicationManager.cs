namespace cyberio {
    /// <summary>
    /// The manager's moves between clubs.
    /// </summary>
    public class JobApplicationManager {
        /// <summary>
        /// The manager leaves his club for this one: he starts there from today, with its own finances and
        /// facilities, and his inbox goes with him. The home screen then shows the new club.
        /// </summary>
        public void TakeJob(short clubid) {
            Game game = Game.instance;
            ManagedClub club = new ManagedClub(clubid);
            club.messages = game.ManagedClub[game.g_currUser].messages;
            game.ManagedClub[game.g_currUser] = club;
            game.ManagedProfile.CareerHistory.Add(clubid, new CareerEntry(clubid, game.CurrentDate, game.g_season.SeasonID));
            UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
        }
    }
}
