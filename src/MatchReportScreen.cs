using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The match report (screen MATCH_REPORT): score, scorers and cards of a fixture.
    /// </summary>
    public class MatchReportScreen : MonoBehaviour {
        public void DrawMatchReport(Fixture fixture) {
            ScreenRows.SetText(transform, "HomeTeamName", Club.GetName(fixture.clubid[0]));
            ScreenRows.SetText(transform, "AwayTeamName", Club.GetName(fixture.clubid[1]));
            ScreenRows.SetText(transform, "Score", ScreenRows.Result(fixture));
            Transform goals = ScreenRows.Clear(transform, "Goals");
            foreach (Goal goal in fixture.goal) AddEvent(goals, fixture, goal.time, goal.playerid);
            Transform yellow = ScreenRows.Clear(transform, "YellowCards");
            foreach (GameEvent card in fixture.yellow) AddEvent(yellow, fixture, card.time, card.playerid);
            Transform red = ScreenRows.Clear(transform, "RedCards");
            foreach (GameEvent card in fixture.red) AddEvent(red, fixture, card.time, card.playerid);
        }

        // A row of the minute, the player and the club of the side whose match squad he was in.
        static void AddEvent(Transform container, Fixture fixture, int minute, int playerid) {
            int side = System.Array.IndexOf(fixture.tm1_playerid, playerid) >= 0 ? 0 : 1;
            ScreenRows.AddRow(container, new[] { "Minute", "Player", "Club" }, minute + "'", Player.GetName(playerid, true),
                Club.GetName(fixture.clubid[side]));
        }
    }
}
