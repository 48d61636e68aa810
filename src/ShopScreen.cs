using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The shop (screen SHOP). The values of ScreenTypes are the indexes of the shop tabs.
    /// </summary>
    public class ShopScreen : MonoBehaviour {
        public enum ScreenTypes {
            Bundles,
            Cash,
            Front,
            Points,
            Credits,
            Spotlight
        }

        public void DrawShopScreen(ScreenTypes type) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Shows the spotlight's cards in that screen's spotlight slot (visual; the offers behind
        /// them are the shop's).
        /// </summary>
        public void ShowSpotlight(int slot, GameObject screen) {
            screen.transform.Find("Rewards/Slots/Spotlight/cards").gameObject.SetActive(true);
        }
    }
}
