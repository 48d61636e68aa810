using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A club's squad (screens SQUAD and UNMANAGED_SQUAD): its players with position and rating.
    /// </summary>
    public class SquadScreen : MonoBehaviour {
        public void DrawSquad(short clubID) {
            Transform players = ScreenRows.Clear(transform, "Players");
            foreach (int playerid in Club.GetPlayers(clubID)) ScreenRows.PlayerRow(players, playerid);
        }
    }
}
