using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The continental competition screen (screen CONTINENTAL_COMP): its groups and its fixtures.
    /// </summary>
    public class ContinentalCompScreen : MonoBehaviour {
        public void drawContinentalCompScreen(int compID) {
            ContinentalComp competition = Game.instance.g_continentalCompetitions[compID];
            ScreenRows.SetText(transform, "CompName", competition.name);
            DrawGroups(transform, competition);
            ScreenRows.FixtureRows(ScreenRows.Clear(transform, "Fixtures"), f => f.competitiontype == (int)CompetitionType.CONTINENTAL &&
                f.competitionid == compID);
        }

        /// <summary>
        /// "Groups/Group0" ... each with a row a club drawn into it.
        /// </summary>
        public static void DrawGroups(Transform parent, ContinentalComp competition) {
            Transform groups = ScreenRows.Clear(parent, "Groups");
            for (int g = 0; g < competition.Groups.Count; g++) {
                foreach (short club in competition.Groups[g]) ScreenRows.AddRow(groups.Find("Group" + g), new[] { "Club" }, Club.GetName(club));
            }
        }
    }
}
