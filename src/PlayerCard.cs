using System;
using System.Linq;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A player's card: photo, details and mini attributes.
    /// </summary>
    public class PlayerCard : MonoBehaviour {
        /// <summary>
        /// The player's photo in the card's PlayerImage (the default image where he has none).
        /// </summary>
        public void GetPlayerImage(int playerID) {
            string photo = Game.instance.g_PlayerData[playerID].PhotoFileName;
            UnityEngine.UI.Image image = transform.Find("PlayerImage").GetComponent<UnityEngine.UI.Image>();
            if (photo.Length == 0)
                Game.instance.LoadDefaultImage(photo, image);
            else
                Game.instance.StartCoroutine(Game.instance.LoadImage(Helpers.GetPlayerImageUrl(photo), photo, image,
                    Game.instance.cachedPlayerImages, "SM2019_player_image_cache", "https://players.example/images/player/"));
        }

        /// <summary>
        /// Name, club (a free agent's when he has none), position, age, rating and potential.
        /// </summary>
        public void FillPlayerDetails(int playerID, short? clubID) {
            PlayerData player = Game.instance.g_PlayerData[playerID];
            ScreenRows.SetText(transform, "PlayerNameBox/Text", Player.GetName(playerID, false));
            ScreenRows.SetText(transform, "Club", ScreenRows.ClubName(clubID.GetValueOrDefault()));
            ScreenRows.SetText(transform, "Position", Player.GetPositionText(playerID));
            ScreenRows.SetText(transform, "Age", Translation.GetText("age") + " " + Player.GetAge(playerID, Game.instance.CurrentDate));
            ScreenRows.SetText(transform, "Rating", Translation.GetText("rating") + " " + player.Rating);
            ScreenRows.SetText(transform, "Potential", Translation.GetText("potential") + " " + player.Potential);
        }

        /// <summary>
        /// Empties the attributes panel of the rows drawn before.
        /// </summary>
        public void InitAttributesPanel() {
            ScreenRows.Clear(transform, "Attributes");
        }

        /// <summary>
        /// The playing attributes: Pace, Passing, Finishing, Penalties, Dribbling, Tackling, Control, Composure,
        /// Positioning, AerialAbility, OneOnOnes, SavingPenalties.
        /// </summary>
        public static float[] Attributes(PlayerData player) {
            return new[] { player.Pace, player.Passing, player.Finishing, player.Penalties, player.Dribbling, player.Tackling,
                player.Control, player.Composure, player.Positioning, player.AerialAbility, player.OneOnOnes, player.SavingPenalties };
        }

        // The playing attributes (indexes into Attributes) averaged into each grouped attribute after Overall
        // (the rating).
        static readonly int[][] OutfieldGroups = { null, new[] { 5, 8, 9 }, new[] { 2, 4, 7 }, new[] { 5 }, new[] { 2, 3 },
            new[] { 1 }, new[] { 4, 6 }, new[] { 9 }, new[] { 0 } };
        static readonly int[][] GKGroups = { null, new[] { 8, 9, 10 }, new[] { 1, 6 }, new[] { 8, 11 }, new[] { 1 }, new[] { 10 }, new[] { 9 } };

        /// <summary>
        /// A row a grouped attribute (GroupedGKAttributes for a goalkeeper, else GroupedOutfieldAttributes)
        /// with its value out of 100; compare puts the values in the drawn rows' Compare column instead.
        /// </summary>
        public void DrawPlayerMiniAttributes(int playerID, bool compare) {
            PlayerData player = Game.instance.g_PlayerData[playerID];
            float[] attributes = Attributes(player);
            bool keeper = player.Position == 1;
            string[] names = Enum.GetNames(keeper ? typeof(GroupedGKAttributes) : typeof(GroupedOutfieldAttributes));
            int[][] groups = keeper ? GKGroups : OutfieldGroups;
            Transform panel = transform.Find("Attributes");
            for (int i = 0; i < names.Length; i++) {
                string value = (i == 0 ? player.Rating : Mathf.RoundToInt(groups[i].Average(index => attributes[index]) * 100)).ToString();
                if (compare) ScreenRows.SetText(panel.Find("Row" + i), "Compare", value);
                else ScreenRows.AddRow(panel, new[] { "Name", "Value" }, Translation.GetText("attr-" + names[i].ToLower()), value);
            }
        }
    }
}
