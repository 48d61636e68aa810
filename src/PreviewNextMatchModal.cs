using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace cyberio {
    /// <summary>
    /// The scout report on the next opponent, drawn into its modal: the club, its place in the
    /// league, its average rating and its three best rated players.
    /// </summary>
    public class PreviewNextMatchModal : MonoBehaviour {
        public void DrawNextMatchPreview(short oppID, object[] Params) {
            Transform panel = transform.Find("BottomPanel");
            panel.Find("ClubName").GetComponent<Text>().text = Club.GetName(oppID);
            panel.Find("LeaguePosition").GetComponent<Text>().text = Translation.GetText("league-position") + " " + Helpers.GetOrdinalString(Club.GetLeaguePosition(oppID));
            panel.Find("AverageRating").GetComponent<Text>().text = Translation.GetText("average-rating") + " " + Club.GetAverageRating(oppID);
            List<int> players = new List<int>(Club.GetPlayers(oppID));
            players.Sort((a, b) => Player.GetRating(b).CompareTo(Player.GetRating(a)));
            for (int i = 0; i < 3 && i < players.Count; i++) {
                panel.Find("KeyPlayers/Player" + i).GetComponent<Text>().text = Player.GetName(players[i], false) + " " + Player.GetRating(players[i]);
            }
        }
    }
}
