using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A club's schedule (screens CLUB_FIXTURES and UNMANAGED_CLUB_SCHEDULE): its fixtures with
    /// date, opponent and result. Club 0 is the managed club.
    /// </summary>
    public class ScheduleScreen : MonoBehaviour {
        public void drawScheduleScreen(short clubID) {
            short club = clubID == 0 ? Game.GetCurrentUserClubID() : clubID;
            Transform fixtures = ScreenRows.Clear(transform, "Fixtures");
            FixtureSetList schedule = Game.instance.g_season.Schedule.schedule;
            for (int d = 0; d < schedule.Count; d++) {
                foreach (Fixture fixture in schedule[d].Fixtures) {
                    int side = System.Array.IndexOf(fixture.clubid, club);
                    if (side < 0) continue;
                    // A click shows its matchday: the fixtures and results of its set in the schedule.
                    MatchdayResultsFixturesScreenStackOpts day = new MatchdayResultsFixturesScreenStackOpts { scheduleIndex = d };
                    ScreenRows.AddRow(fixtures, new[] { "Date", "Opponent", "Venue", "Competition", "Result" },
                        Helpers.FormatShortDateForVersion(fixture.Time), Club.GetName(fixture.clubid[1 - side]), Translation.GetText(side == 0 ? "venue-home" : "venue-away"),
                        Helpers.getCompetitionName(fixture.competitiontype, fixture.competitionid, fixture.countryid), ScreenRows.Result(fixture))
                        .GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => UI.GetInstance().ChangeScreen(Constants.Screens.MATCHDAY_RESULTS_FIXTURES, day));
                }
            }
        }
    }
}
