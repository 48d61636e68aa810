using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The draw screen (screen CUP_DRAW): a continental competition's group draw or a cup's round
    /// draw.
    /// </summary>
    public class CupDrawScreen : MonoBehaviour {
        /// <summary>
        /// The groups drawn, or while there are none the ties drawn.
        /// </summary>
        public void drawGroupDrawScreen(ContinentalComp competition) {
            ScreenRows.SetText(transform, "CupName", competition.name);
            ContinentalCompScreen.DrawGroups(transform, competition);
            Transform ties = ScreenRows.Clear(transform, "Ties");
            if (competition.Groups.Count == 0) {
                foreach (Fixture tie in competition.Ties) ScreenRows.FixtureRow(ties, tie);
            }
        }

        /// <summary>
        /// The round's ties once drawn, else the clubs in the draw.
        /// </summary>
        public void drawCupDrawScreen(Cup cup, bool drawDone) {
            ScreenRows.SetText(transform, "CupName", cup.Name);
            Transform ties = ScreenRows.Clear(transform, "Ties");
            Transform pot = ScreenRows.Clear(transform, "Clubs");
            if (drawDone) {
                foreach (Fixture tie in cup.Ties) ScreenRows.FixtureRow(ties, tie);
            }
            else {
                foreach (short club in cup.ClubsThrough) ScreenRows.AddRow(pot, new[] { "Club" }, Club.GetName(club));
            }
        }
    }
}
