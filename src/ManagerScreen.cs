using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The manager screen (screen MANAGERS): the manager's profile, his level and manager points,
    /// the fans' confidence in him and a row a club he has managed.
    /// </summary>
    public class ManagerScreen : MonoBehaviour {
        public enum ScreenTypes {
            Profile
        }

        public void DrawManagerScreen(ScreenTypes type) {
            Game game = Game.instance;
            ScreenRows.SetText(transform, "FansConfidence", game.ManagedProfile.fansConfidence + "%");
            ScreenRows.SetText(transform, "ManagerLevel", game.GetManagerLevel().ToString());
            ScreenRows.SetText(transform, "ManagerPoints", game.ManagedProfile.ManagerPoints.ToString());
            Transform career = ScreenRows.Clear(transform, "Career");
            foreach (CareerEntry entry in game.ManagedProfile.CareerHistory.Values) {
                ScreenRows.AddRow(career, new[] { "Club", "From", "Seasons" }, Club.GetName(entry.ClubID),
                    Helpers.FormatShortDateForVersion(entry.StartDate), entry.seasonHistory.Count.ToString());
            }
        }
    }
}
