/*
 * Fills the match preview from the managed club's next fixture, as Game.GetNextFixture returns it.
 * With no fixture, only NoFixtures is shown, with the new-season-soon text. Otherwise Fixture is
 * shown with the date and time, the stadium, the competition and, for each side, the club's name,
 * its league place as an ordinal and its average rating.
 */
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The match preview (screen MATCH_PREVIEW) of the managed club's next fixture: the clubs,
    /// when, where and in which competition, and each club's league place and average rating.
    /// </summary>
    public class MatchPreviewScreen : MonoBehaviour {
        public void DrawMatchPreview() {
            NextFixtureInfo next = Game.instance.GetNextFixture(Game.GetCurrentUserClubID());
            // Both objects are switched before the early return, so a panel left from an earlier
            // fixture is hidden when there is none.
            transform.Find("NoFixtures").gameObject.SetActive(next == null);
            transform.Find("Fixture").gameObject.SetActive(next != null);
            if (next == null) {
                ScreenRows.SetText(transform, "NoFixtures", Translation.GetText("msg-newseason-soon-title"));
                return;
            }
            Fixture fixture = next.fixture;
            Transform details = transform.Find("Fixture");
            // The time is added in 24-hour form, so a 15:00 kick-off ends in " 15:00" after the
            // formatted date.
            ScreenRows.SetText(details, "Date", Helpers.FormatShortDateForVersion(fixture.Time) + " " + fixture.Time.ToString("HH:mm"));
            ScreenRows.SetText(details, "Stadium", StadiumData.GetName(fixture.stadiumid));
            ScreenRows.SetText(details, "Competition", Helpers.getCompetitionName(fixture.competitiontype, fixture.competitionid, fixture.countryid));
            string[] sides = { "Home", "Away" };
            // Index 0 of fixture.clubid is the home club and index 1 the away club, matching the
            // order of sides.
            for (int i = 0; i < 2; i++) {
                short club = fixture.clubid[i];
                ScreenRows.SetText(details, sides[i] + "/Name", Club.GetName(club));
                ScreenRows.SetText(details, sides[i] + "/LeaguePosition", Helpers.GetOrdinalString(Club.GetLeaguePosition(club)));
                ScreenRows.SetText(details, sides[i] + "/AverageRating", Club.GetAverageRating(club).ToString());
            }
        }
    }
}
