using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace cyberio {
    /// <summary>
    /// The shop (screen SHOP). The values of ScreenTypes are the indexes of the shop tabs. Each tab is the
    /// child named after it, with an item (a button named after its product) a product: "Name" what it
    /// gives, "Price" the store's price or the credits it costs.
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

        const string VipProduct = "cyberio_vip";
        // The special offers: on the front while Game.CanHaveSpecialOffer(), and one an hour in the spotlight.
        static readonly string[] Offers = { "cyberio_bundle_1_0", "cyberio_credits_1_0", "cyberio_bundle_3_0", "cyberio_bundle_4_0" };
        static readonly string[] Bundles = { "cyberio_bundle_1", "cyberio_bundle_2", "cyberio_bundle_3", "cyberio_bundle_4" };
        static readonly string[] CreditProducts = {
            "cyberio_credits_1", "cyberio_credits_2", "cyberio_credits_3", "cyberio_credits_4", "cyberio_credits_5", "cyberio_credits_6"
        };
        // What a store product gives (as Shop.GivePurchasedProduct): credits, the cash Shop.GetCashAmount scales, club points.
        static readonly Dictionary<string, long[]> Contents = new Dictionary<string, long[]> {
            { "cyberio_bundle_1", new long[] { 250, 220000000, 2 } }, { "cyberio_bundle_1_0", new long[] { 250, 220000000, 2 } },
            { "cyberio_bundle_2", new long[] { 2750, 460000000, 5 } }, { "cyberio_credits_1_0", new long[] { 2750, 460000000, 5 } },
            { "cyberio_bundle_3", new long[] { 6000, 1000000000, 50 } }, { "cyberio_bundle_3_0", new long[] { 6000, 1000000000, 50 } },
            { "cyberio_bundle_4", new long[] { 13000, 3000000000, 100 } }, { "cyberio_bundle_4_0", new long[] { 13000, 3000000000, 100 } },
            { "cyberio_credits_1", new long[] { 250, 0, 0 } }, { "cyberio_credits_2", new long[] { 1325, 0, 0 } },
            { "cyberio_credits_3", new long[] { 2750, 0, 0 } }, { "cyberio_credits_4", new long[] { 6000, 0, 0 } },
            { "cyberio_credits_5", new long[] { 13000, 0, 0 } }, { "cyberio_credits_6", new long[] { 22500, 0, 0 } }
        };
        // Club points for credits, {credits, points}, and cash for credits (CashPerCredit a credit, scaled by
        // Shop.GetCashAmount): the price tiers Shop.GiveClubPoints and Shop.GiveCashInjection know.
        static readonly int[,] ClubPointOffers = { { 125, 1 }, { 275, 3 }, { 500, 6 }, { 875, 12 }, { 1875, 30 }, { 2500, 50 } };
        static readonly int[] CashInjectionCredits = { 250, 500, 1250, 2500, 5000, 12500 };
        const long CashPerCredit = 800000;
        const int ResetFacilitiesCredits = 500;

        public void DrawShopScreen(ScreenTypes type) {
            foreach (ScreenTypes tab in Enum.GetValues(typeof(ScreenTypes)))
                transform.Find(tab.ToString()).gameObject.SetActive(tab == type);
            Transform items = transform.Find(type.ToString());
            Dictionary<string, string> prices = Shop.GetShopPrices();
            switch (type) {
                case ScreenTypes.Front:
                    StoreItem(items, prices, VipProduct, Game.instance.VIP == 0);
                    foreach (string id in Offers) StoreItem(items, prices, id, Game.CanHaveSpecialOffer());
                    break;
                case ScreenTypes.Bundles:
                    foreach (string id in Bundles) StoreItem(items, prices, id, true);
                    break;
                case ScreenTypes.Credits:
                    foreach (string id in CreditProducts) StoreItem(items, prices, id, true);
                    break;
                case ScreenTypes.Spotlight:
                    foreach (string id in Offers) StoreItem(items, prices, id, id == SpotlightOffer());
                    break;
                case ScreenTypes.Points:
                    for (int i = 0; i < ClubPointOffers.GetLength(0); i++) {
                        int credits = ClubPointOffers[i, 0], points = ClubPointOffers[i, 1];
                        CreditsItem(items, "clubpoints" + (i + 1), points + " " + Translation.GetText("club-points"), credits,
                            source => Shop.GiveClubPoints(points, credits, source));
                    }
                    CreditsItem(items, "resetfacilities", Translation.GetText("reset-facilities"), ResetFacilitiesCredits, source => Shop.ResetFacilities());
                    break;
                case ScreenTypes.Cash:
                    for (int i = 0; i < CashInjectionCredits.Length; i++) {
                        int credits = CashInjectionCredits[i];
                        double cash = Shop.GetCashAmount(credits * CashPerCredit);
                        CreditsItem(items, "cashinjection" + (i + 1), Helpers.GetValueText((int)cash, true), credits,
                            source => Shop.GiveCashInjection(cash, source, credits));
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows the spotlight's cards in that screen's spotlight slot: the card of the hour's offer ("card",
        /// "card (1)" ... in the order of the offers), none once an offer was bought this hour.
        /// </summary>
        public void ShowSpotlight(int slot, GameObject screen) {
            Transform cards = screen.transform.Find("Rewards/Slots/Spotlight/cards");
            cards.gameObject.SetActive(true);
            for (int i = 0; i < Offers.Length; i++)
                cards.Find(i == 0 ? "card" : "card (" + i + ")").gameObject.SetActive(Offers[i] == SpotlightOffer());
        }

        /// <summary>
        /// Whole hours since 1970 (UTC), the spotlight's clock.
        /// </summary>
        public static int CurrentHour() {
            return (int)(DateTime.UtcNow - Game.instance.epochStart).TotalHours;
        }

        // The hour's offer, null when one was bought this hour (PlayerPrefs "prefshopofferdate").
        static string SpotlightOffer() {
            int hour = CurrentHour();
            return PlayerPrefs.GetInt("prefshopofferdate", -1) == hour ? null : Offers[hour % Offers.Length];
        }

        // A product of the store, shown where the store sells it.
        static void StoreItem(Transform items, Dictionary<string, string> prices, string id, bool shown) {
            string price;
            bool sold = prices.TryGetValue(id, out price);
            Item(items, id, Describe(id), price, source => Shop.PurchaseInAppProduct(id, source), shown && sold);
        }

        static void CreditsItem(Transform items, string name, string label, int credits, Action<GameObject> buy) {
            Item(items, name, label, credits + " " + Translation.GetText("credits"), buy, true);
        }

        static void Item(Transform items, string name, string label, string price, Action<GameObject> buy, bool shown) {
            Transform item = items.Find(name);
            ScreenRows.SetText(item, "Name", label);
            ScreenRows.SetText(item, "Price", price ?? string.Empty);
            Button button = item.GetComponent<Button>();
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => buy(item.gameObject));
            item.gameObject.SetActive(shown);
        }

        // "250 Credits, $500K, 2 Club Points": what the product gives.
        static string Describe(string id) {
            if (id == VipProduct) return Translation.GetText("vip");
            long[] gives = Contents[id];
            List<string> parts = new List<string> { gives[0] + " " + Translation.GetText("credits") };
            if (gives[1] > 0) parts.Add(Helpers.GetValueText((int)Shop.GetCashAmount(gives[1]), true));
            if (gives[2] > 0) parts.Add(gives[2] + " " + Translation.GetText("club-points"));
            return string.Join(", ", parts);
        }
    }
}
