using System;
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

        public void FillPlayerDetails(int playerID, short? clubID) {
            throw new NotImplementedException();
        }

        public void InitAttributesPanel() {
            throw new NotImplementedException();
        }

        public void DrawPlayerMiniAttributes(int playerID, bool compare) {
            throw new NotImplementedException();
        }
    }
}
