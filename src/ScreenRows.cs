using UnityEngine;
using UnityEngine.UI;

namespace cyberio {
    /// <summary>
    /// How the screens put the game's data on their objects: a Text a value, and a row an item
    /// ("Container/Row0", "Container/Row1" ...) with a Text a column.
    /// </summary>
    public static class ScreenRows {
        public static void SetText(Transform parent, string path, string text) {
            parent.Find(path).GetComponent<Text>().text = text;
        }

        /// <summary>
        /// The container at that path, emptied of the rows drawn before.
        /// </summary>
        public static Transform Clear(Transform parent, string path) {
            Transform container = parent.Find(path);
            foreach (Transform row in container) Object.DestroyImmediate(row.gameObject);
            return container;
        }

        /// <summary>
        /// Adds the next row, its Text columns[i] holding values[i].
        /// </summary>
        public static Transform AddRow(Transform container, string[] columns, params string[] values) {
            Transform row = container.Find("Row" + container.childCount);
            for (int i = 0; i < columns.Length; i++) SetText(row, columns[i], values[i]);
            return row;
        }

        public static Transform PlayerRow(Transform container, int playerid) {
            return AddRow(container, new[] { "Name", "Position", "Rating" }, Player.GetName(playerid, false),
                Player.GetPositionText(playerid), Player.GetRating(playerid).ToString());
        }

        /// <summary>
        /// A row a player, with his club.
        /// </summary>
        public static void PlayerRows(Transform container, System.Collections.Generic.IEnumerable<int> players) {
            foreach (int playerid in players) SetText(PlayerRow(container, playerid), "Club", ClubName(Player.GetClubID(playerid)));
        }

        /// <summary>
        /// The score once played ("2 - 1", with the shoot-out's after a draw), else the kick-off time.
        /// </summary>
        public static string Result(Fixture fixture) {
            if (fixture.possession[0] == 0) return fixture.Time.ToString("HH:mm");
            string score = fixture.score[0] + " - " + fixture.score[1];
            return fixture.pen[0] + fixture.pen[1] > 0 ? score + " (" + fixture.pen[0] + " - " + fixture.pen[1] + ")" : score;
        }

        public static Transform FixtureRow(Transform container, Fixture fixture) {
            return AddRow(container, new[] { "Date", "Home", "Result", "Away" }, Helpers.FormatShortDateForVersion(fixture.Time),
                Club.GetName(fixture.clubid[0]), Result(fixture), Club.GetName(fixture.clubid[1]));
        }

        /// <summary>
        /// A row for each of the season's fixtures that match, in date order.
        /// </summary>
        public static void FixtureRows(Transform container, System.Predicate<Fixture> match) {
            foreach (FixtureSet set in Game.instance.g_season.Schedule.schedule) {
                foreach (Fixture fixture in set.Fixtures) if (match(fixture)) FixtureRow(container, fixture);
            }
        }

        /// <summary>
        /// A completed move (status codes are not moves): date, player, clubs and the fee, a free
        /// agent's when there is none.
        /// </summary>
        public static void TransferRow(Transform container, Transfer transfer) {
            if (transfer.Amount < 0) return;
            AddRow(container, new[] { "Date", "Player", "From", "To", "Fee" }, Helpers.FormatShortDateForVersion(transfer.Date),
                Player.GetName(transfer.PlayersIn[0], false), ClubName(transfer.ClubIDOld), ClubName(transfer.ClubIDNew),
                transfer.Amount == 0 ? Translation.GetText("free-agent") : Helpers.GetValueText(transfer.Amount, true));
        }

        public static string ClubName(short clubid) {
            return clubid == 0 ? Translation.GetText("free-agent") : Club.GetName(clubid);
        }
    }
}
