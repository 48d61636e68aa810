using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A domestic cup (screen CUP_TABLES): its ties of every round so far, with their results.
    /// </summary>
    public class CupScreen : MonoBehaviour {
        public void drawCupScreen(Cup cup) {
            ScreenRows.SetText(transform, "CupName", cup.Name);
            ScreenRows.FixtureRows(ScreenRows.Clear(transform, "Ties"), f => f.competitiontype == (int)CompetitionType.CUP &&
                f.competitionid == cup.CompetitionID && f.countryid == cup.CountryID);
        }
    }
}
