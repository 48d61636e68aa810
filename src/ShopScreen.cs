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

        public void ShowSpotlight(int slot, GameObject screen) {
            throw new NotImplementedException();
        }
    }
}
