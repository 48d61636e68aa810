/*
 * Writes both players' names, then rebuilds the Attributes container with one row per attribute,
 * giving its translated name and both players' values. Position, rating and potential come first,
 * as stored. The twelve playing attributes from PlayerCard.Attributes follow, scaled from
 * fractions to whole numbers out of 100.
 */
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// Two players' attributes side by side (screen PLAYER_COMPRARE): a row an attribute, its
    /// name and each player's value (the playing attributes out of 100).
    /// </summary>
    public class PlayerCompareScreen : MonoBehaviour {
        public void DrawPlayerCompareScreen(int playerID1, int playerID2) {
            PlayerData[] players = { Game.instance.g_PlayerData[playerID1], Game.instance.g_PlayerData[playerID2] };
            ScreenRows.SetText(transform, "Player1", Player.GetName(playerID1, false));
            ScreenRows.SetText(transform, "Player2", Player.GetName(playerID2, false));
            // The container is emptied before any rows are added, so a redraw does not add to the
            // previous pair's rows.
            Transform attributes = ScreenRows.Clear(transform, "Attributes");
            AddRow(attributes, "Squad-Position", Player.GetPositionText(playerID1), Player.GetPositionText(playerID2));
            AddRow(attributes, "rating", players[0].Rating.ToString(), players[1].Rating.ToString());
            AddRow(attributes, "potential", players[0].Potential.ToString(), players[1].Potential.ToString());
            float[][] values = { PlayerCard.Attributes(players[0]), PlayerCard.Attributes(players[1]) };
            // These keys must stay in PlayerCard.Attributes order, because index i picks both the
            // label and the values. For example, index 5 is tackling in both.
            string[] keys = { "attr-pace", "attr-passing", "attr-finishing", "attr-penalties", "attr-dribbling", "attr-tackling",
                "attr-control", "attr-composure", "attr-positioning", "attr-aerialability", "attr-oneonones", "attr-savingpenalties" };
            for (int i = 0; i < keys.Length; i++) {
                // Example: a stored 0.734 becomes 73.4, which rounds to 73.
                AddRow(attributes, keys[i], Mathf.RoundToInt(values[0][i] * 100).ToString(), Mathf.RoundToInt(values[1][i] * 100).ToString());
            }
        }

        /// <summary>
        /// The key is translated for the Attribute column, and the two values fill the Player1 and
        /// Player2 columns.
        /// </summary>
        static void AddRow(Transform attributes, string key, string value1, string value2) {
            ScreenRows.AddRow(attributes, new[] { "Attribute", "Player1", "Player2" }, Translation.GetText(key), value1, value2);
        }
    }
}
