/*
 * Handles real-money purchases and items bought with credits. A store purchase starts in
 * PurchaseInAppProduct. VerifyWithServerInAppProduct then posts the receipt to the server, and its
 * callback records a pending purchase ID and grants the product through GivePurchasedProduct.
 * Items bought with credits (club points, cash injections, a facilities reset) post a "sync"
 * request, and their callbacks apply the credit balance the server sends back. Static fields carry
 * each item's name, cost, amount and animation source from the request to its callback, so a
 * second request sent before the first reply overwrites them. Bundle cash amounts scale with squad
 * strength through GetCashAmount.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using SimpleJSON;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Analytics;

namespace cyberio
{
    /// <summary>
    /// Holds a list of prices and one currency code that applies to all of them; no code in this
    /// class reads or fills it.
    /// </summary>
    [Serializable]
    public class ShopPricesData
    {
        public List<float> prices;
        public string currencyCode;
    }


    /// <summary>
    /// All members are static, so the purchase state is shared across the game rather than held per
    /// scene object.
    /// </summary>
    public class Shop : MonoBehaviour
    {
        /// <summary>
        /// Created by Initialise, or lazily by GetShopPrices; PurchaseInAppProduct uses it without
        /// a null check, so one of those two must run first on builds other than the China build.
        /// </summary>
        private static ShopPurchaseManager shopPurchaseManager;
        /// <summary>
        /// Set by GiveClubPoints just before its request and read by GiveClubPointsCallback as the
        /// analytics "Type".
        /// </summary>
        public static String buyClubPointsProductName = string.Empty;
        public static String buyCashInjectionProductName = string.Empty;
        /// <summary>
        /// The object that started the last store purchase; GivePurchasedProduct later hands it to
        /// the granting methods as the target of the reward animation.
        /// </summary>
        public static GameObject buttonSource;
        /// <summary>
        /// Animation source for club points. It stays set after a purchase, so a later bundle grant
        /// through updateClubPoints also animates from it.
        /// </summary>
        public static GameObject giveClubPointsSource;
        public static int buyClubPointsCost;
        public static int buyClubPointsAmount;
        public static GameObject giveCashInjectionSource;
        public static int buyCashInjectionCost;
        /// <summary>
        /// A double because it is posted to the server and added straight onto the balance sheet's
        /// CashInjection.
        /// </summary>
        public static double buyCashInjectionAmount;
        // The international pass's expiry as kept in PlayerPrefs "prefinterpassexpire".
        const string PassExpiryFormat = "MM/dd/yyyy HH:mm:ss";

        /// <summary>
        /// Must run before the first PurchaseInAppProduct call on builds other than the China
        /// build.
        /// </summary>
        public static void Initialise()
        {
            shopPurchaseManager = new ShopPurchaseManager();
        }

        /// <summary>
        /// Creates the purchase manager on first use, so prices can be read even when Initialise
        /// has not run.
        /// </summary>
        public static Dictionary<string, string> GetShopPrices()
        {
            if(shopPurchaseManager != null)
            {
                return shopPurchaseManager.GetShopPrices();
            }
            else
            {
                shopPurchaseManager = new ShopPurchaseManager();
                return shopPurchaseManager.GetShopPrices();
            }
        }

        /// <summary>
        /// The China build sends the product ID to a separate payment call instead of the purchase
        /// manager. Either way, source is stored for the grant that follows.
        /// </summary>
        public static void PurchaseInAppProduct(string id, GameObject source)
        {
            if (Game.instance.IsChinaBuild)
            {
                Game.instance.WanCMSPaymentInitAndroid(id);
            }
            else
            {
                shopPurchaseManager.PurchaseInAppProduct(id);
            }
            buttonSource = source;
        }

        /// <summary>
        /// A non-empty "pendingpurchase" key means a verified purchase was recorded but the bundle
        /// grant that clears the key did not finish. The server is then asked which item that
        /// purchase was for, and StartReimburseCallback grants it.
        /// </summary>
        public static void CheckAndUpdatePaymentError(string customerID, string platformUser)
        {
            string pendingPurchaseID = PlayerPrefs.GetString("pendingpurchase");
            if (pendingPurchaseID.Length > 0)
            {
                print("PAYMENT REMIMBURSE: ERROR DETECTED FOR " + pendingPurchaseID);
                AjaxRequest request = new AjaxRequest();
                Dictionary<string, string> post = new Dictionary<string, string>();
                post.Add("action", "getPaymentError");
                post.Add("purchaseid", pendingPurchaseID);
                post.Add("saveslot", Save.currentSlot.ToString());
                // The reply is handled by StartReimburseCallback, which grants the item with error
                // set to true.
                request.Post(post, StartReimburseCallback);
            }
        }

        /// <summary>
        /// An empty "item" value grants nothing. A named item goes through GivePurchasedProduct
        /// with error set to true, so bundles give their cash and club points but no credits.
        /// </summary>
        public static void StartReimburseCallback(WWW response)
        {
            JSONNode json = JSON.Parse(response.text);
            if (json["item"].Value != string.Empty)
            {
                print("PAYMENT REMIMBURSE: Giving remimbusement for item - " + json["item"].Value);
                GivePurchasedProduct(json["item"].Value, true);
            }
        }

        public static void StartPaymentErrorUpdateCallback(WWW repsonse)
        {
        }

        /// <summary>
        /// Shows the loading overlay, which the callback hides again. The store receipt, order ID,
        /// local price and currency code go to the server, which decides whether the purchase is
        /// valid. userID is posted only when one is given.
        /// </summary>
        public static void VerifyWithServerInAppProduct(Product product, string purchaseToken, string userID = null)
        {
            UI.GetInstance().ShowGenericLoading();
            AjaxRequest request = new AjaxRequest();
            Dictionary<string, string> post = new Dictionary<string, string>();
            post.Add("action", "buycredits");
            post.Add("productid", product.definition.id);
            post.Add("transactionid", purchaseToken);
            post.Add("localprice", product.metadata.localizedPrice.ToString());
            post.Add("currencycode", product.metadata.isoCurrencyCode);
            post.Add("orderid", product.transactionID);
            post.Add("receipt", product.receipt);
            post.Add("saveslot", Save.currentSlot.ToString());
            if (userID != null)
            {
                post.Add("userid", userID);
            }
            request.Post(post, VerifyWithServerInAppProductCallback);
        }

        /// <summary>
        /// The product granted is the "productid" from the server reply, not the one that was sent.
        /// The purchase ID is saved and flushed to PlayerPrefs before granting, so a crash during
        /// the grant leaves a pending purchase for CheckAndUpdatePaymentError to find on the next
        /// run.
        /// </summary>
        public static void VerifyWithServerInAppProductCallback(WWW response)
        {
            UI.GetInstance().HideGenericLoading();
            JSONNode json = JSON.Parse(response.text);
            bool verified = json["verified"].AsBool;
            if (verified)
            {
                string productID = json["productid"].Value;
                string af_currency = json["af_currency"].Value;
                string af_revenue = json["af_revenue"].Value;
                string purchaseid = json["purchaseid"].Value;
                PlayerPrefs.SetString("pendingpurchase", purchaseid);
				PlayerPrefs.Save();
                string debugcode = PlayerPrefs.GetString("pendingpurchase");
                GivePurchasedProduct(productID);
                //sort appsflyer and other analytics things
                if (!PlayerPrefs.HasKey("prefhasmadefirstpurchase"))
                {
                    AppsFlyerPluginWrapper.TrackEvent("FirstPurchase", "true");
                    Analytics.CustomEvent("FirstPurchase");
                    FacebookManager.CustomEvent("FirstPurchase");
                    PlayerPrefs.SetInt("prefhasmadefirstpurchase", 1);
                }
                Dictionary<string, string> rev_dict = new Dictionary<string, string>();
                rev_dict.Add("af_content_id", productID);
                rev_dict.Add("af_currency", af_currency);
                rev_dict.Add("af_revenue", af_revenue);
                // Revenue and currency come from the server reply, not from local store metadata.
                AppsFlyerPluginWrapper.TrackRichEvent("af_purchase", rev_dict); //track revenue
                Analytics.CustomEvent("Purchase", new Dictionary<string, object>
                {
                    { "Type", productID },
                    { "CurrencyCode", af_currency },
                    { "Revenue", af_revenue }
                });
            }
            else
            {
                // An unverified purchase grants nothing; the player only sees a toast.
                Helpers.ShowToast(Translation.GetText("purchase-could-not-be-verified") + ".");
            }
        }

        /// <summary>
        /// Maps a store product ID to its reward. With error set, every bundle case grants 0
        /// credits but still its cash and club points; plain credit packs ignore error. save is
        /// passed only to the bundle cases. IDs not listed here fall through and grant nothing.
        /// </summary>
        public static void GivePurchasedProduct(string productID, bool error = false, bool save = true)
        {
			switch (productID)
			{
				case "cyberio_vip":
					Game.instance.AddVIP(buttonSource);
					break;
				case "cyberio_bundle_1":
					// Bundle cash is not fixed: GetCashAmount scales the base figure by squad
					// rating, so the same bundle pays more to a stronger squad.
					GiveBundle(error ? 0 : 250, Shop.GetCashAmount(220000000), 2, buttonSource, save);
					break;
                // The IDs ending in "_0" give the same reward as their plain counterparts and also
                // update the shop offer date.
                case "cyberio_bundle_1_0":
                    GiveBundle(error ? 0 : 250, Shop.GetCashAmount(220000000), 2, buttonSource, save);
                    ModalController.Instance().updateShopOfferDateAfterPurchase();
                    break;
                case "cyberio_credits_1_0":
					GiveBundle(error ? 0 : 2750, Shop.GetCashAmount(460000000), 5, buttonSource, save);
					ModalController.Instance().updateShopOfferDateAfterPurchase();
					break;
				case "cyberio_bundle_2":
					GiveBundle(error ? 0 : 2750, Shop.GetCashAmount(460000000), 5, buttonSource, save);
					break;
                case "cyberio_bundle_3_0":
					GiveBundle(error ? 0 : 6000, Shop.GetCashAmount(1000000000), 50, buttonSource, save);
					ModalController.Instance().updateShopOfferDateAfterPurchase();
					break;
				case "cyberio_bundle_3":
					GiveBundle(error ? 0 : 6000, Shop.GetCashAmount(1000000000), 50, buttonSource, save);
					break;
                case "cyberio_bundle_4_0":
					GiveBundle(error ? 0 : 13000, Shop.GetCashAmount(3000000000), 100, buttonSource, save);
					ModalController.Instance().updateShopOfferDateAfterPurchase();
					break;
				case "cyberio_bundle_4":
					GiveBundle(error ? 0 : 13000, Shop.GetCashAmount(3000000000), 100, buttonSource, save);
					break;
				case "cyberio_credits_1":
					Game.instance.AddSMCredits(250, buttonSource);
					break;
				case "cyberio_credits_2":
					Game.instance.AddSMCredits(1325, buttonSource);
					break;
				case "cyberio_credits_3":
					Game.instance.AddSMCredits(2750, buttonSource);
					break;
				case "cyberio_credits_4":
					Game.instance.AddSMCredits(6000, buttonSource);
					break;
				case "cyberio_credits_5":
					Game.instance.AddSMCredits(13000, buttonSource);
					break;
				case "cyberio_credits_6":
					Game.instance.AddSMCredits(22500, buttonSource);
					break;
				// Each entry-fee purchase adds one to the stored ticket count, starting from 0
				// when the key is missing.
				case "sm_int_entry_fee":
					int ntix = PlayerPrefs.GetInt("prefnumintertickets");
					PlayerPrefs.SetInt("prefnumintertickets", ntix + 1);
					ModalController.Instance().CloseAllModals();
					break;
				// Both pass lengths share this code; only the day count differs.
				case "sm_int_7_day_pass":
				case "sm_int_30_day_pass":
					int ndays = 7;
					if (productID == "sm_int_30_day_pass")
						ndays = 30;
					string expstr = PlayerPrefs.GetString("prefinterpassexpire");
					DateTime exp = DateTime.MinValue;
					// An empty string or the all-zero date string counts as having no pass, so the
					// expiry starts now.
					if (expstr == "0000-00-00 00:00:00" || expstr == string.Empty)
					{
						exp = DateTime.Now.AddDays(ndays);
						PlayerPrefs.SetString("prefinterpassexpire", exp.ToString(PassExpiryFormat, CultureInfo.InvariantCulture));
					}
					else
					{
						// Parsing uses the invariant culture, matching the way the value is
						// written. A string stored in another format makes ParseExact throw.
						exp = DateTime.ParseExact(expstr, PassExpiryFormat, CultureInfo.InvariantCulture);
						// An expired pass restarts from now. A live one is extended: with 3 days
						// left, a 7-day pass sets the expiry 10 days from now.
						if (exp < DateTime.Now)
						{
							exp = DateTime.Now.AddDays(ndays);
							PlayerPrefs.SetString("prefinterpassexpire", exp.ToString(PassExpiryFormat, CultureInfo.InvariantCulture));
						}
						else
						{
							exp = exp.AddDays(ndays);
							PlayerPrefs.SetString("prefinterpassexpire", exp.ToString(PassExpiryFormat, CultureInfo.InvariantCulture));
						}
					}
					ModalController.Instance().CloseAllModals();
					break;
				case "smc_fb_bundle_1":
					// This case always grants 0 credits and calls GiveBundle without a save
					// argument, so it uses GiveBundle's default.
					GiveBundle(0, Shop.GetCashAmount(84000000), 2, buttonSource);
					break;
			}
        }

        /// <summary>
        /// Scales a base cash figure by ((avg + 7) / 100)^15, where avg is the truncated average
        /// rating of the strongest 15 players. For example, avg 83 gives 0.9^15 ≈ 0.2059, and
        /// 220,000,000 × 0.2059 ≈ 45,296,000, which rounds to 45,250,000.
        /// </summary>
        public static float GetCashAmount(long cashAmount)
        {
            int topcurrentform = Game.instance.ManagedClub[Game.instance.g_currUser].currentTactics.inst.formationid;
            Team clubandformation = new Team();
            clubandformation.clubid = Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;
            int avg = (int)AverageTeamRatingForShopPrices();
            
            // The power of 15 makes the result very sensitive to rating: each point of average
            // rating changes the amount by a large fraction.
            float amount = (cashAmount * (Mathf.Pow((avg + 7f) / 100f, 15f)));
            // Rounds to the nearest multiple of 250,000. The arithmetic is in float, so very large
            // results carry float precision.
            double rounded = Math.Round(amount / 250000d) * 250000d;
            amount = (float)rounded;

            // Sets a minimum of 500,000. For example, avg 33 gives 0.4^15 ≈ 1.07e-6, so
            // 220,000,000 becomes about 236, which rounds to 0 and is then raised to 500,000.
            if (rounded < 500000)
            {
                rounded = 500000;
                amount = (float)rounded;
            }
            return amount;
        }

        public static void UseCoinsProduct(string action, int id)
        {
            UseCoinsProduct(action, id.ToString());
        }

        public static void UseCoinsProduct(String action, String id)
        {
            Helpers.NotImplemented();
        }

        public static void UseCoinsProductFire(string action, int id)
        {
            UseCoinsProductFire(action, id.ToString());
        }

        public static bool UseCoinsProductFire(string action, String id)
        {
            Helpers.NotImplemented();
            return true;
        }

        public static void DownloadShopItem(int product)
        {
            Helpers.NotImplemented();
        }

        public static void ShopItemDraw()
        {
            Helpers.NotImplemented();
        }

        /// <summary>
        /// Only the six listed credit costs have a product name. Any other cost leaves the name
        /// empty and shows the not-enough-credits modal, even when the player has the credits.
        /// </summary>
        public static void GiveClubPoints(int clubPoints, int creditsToTake, GameObject source)
        {
            string productName = string.Empty;
            switch (creditsToTake)
            {
                case 125:
                    productName = "clubpoints1";
                    break;
                case 275:
                    productName = "clubpoints2";
                    break;
                case 500:
                    productName = "clubpoints3";
                    break;
                case 875:
                    productName = "clubpoints4";
                    break;
                case 1875:
                    productName = "clubpoints5";
                    break;
                case 2500:
                    productName = "clubpoints6";
                    break;
            }
            // The local balance check only decides whether to ask the server; the server reply
            // decides the outcome, and the callback applies the balance it returns.
            if (Game.instance.SMCredits - creditsToTake >= 0 && productName.Length > 0)
            {
                // Stored before the request so the callback can report and animate the same item.
                giveClubPointsSource = source;
                buyClubPointsProductName = productName;
                buyClubPointsCost = creditsToTake;
                buyClubPointsAmount = clubPoints;
                UI.GetInstance().ShowGenericLoading();
                AjaxRequest request = new AjaxRequest();
                Dictionary<string, string> post = new Dictionary<string, string>();
                post.Add("action", "sync");
                post.Add("productname", productName);
                post.Add("credits", creditsToTake.ToString());
                post.Add("points", clubPoints.ToString());
                // Uses the first managed club's ID, not the current user's club.
                post.Add("clubdataid", Club.GetClubDataID(Game.instance.ManagedClub[0].ClubID).ToString());
                request.Post(post, GiveClubPointsCallback);
            }
            else
            {
                ShowNotEnoughCreditsModal();
            }
        }

        public static void GiveClubPointsCallback(WWW response)
        {
            UI.GetInstance().HideGenericLoading();
            JSONNode json = JSON.Parse(response.text);
            // Any reply without success set, whatever the reason, shows the not-enough-credits
            // modal.
            bool playstatus = json["success"].AsBool;
            if (playstatus)
            {
                AppsFlyerPluginWrapper.TrackRichEvent(
                    "InGamePurchase",
                    new Dictionary<string, string> { 
                        { "Type", buyClubPointsProductName },
                        { "Amount", buyClubPointsCost.ToString() } });
                Analytics.CustomEvent("InGamePurchase", new Dictionary<string, object>{
                        { "Type", buyClubPointsProductName },
                        { "Amount", buyClubPointsCost } });
                FacebookManager.CustomEvent("InGamePurchase", new Dictionary<string, object>{
                        { "Type", buyClubPointsProductName },
                        { "Amount", buyClubPointsCost } });
                // Both the new credit balance and the number of points come from the server reply
                // ("balance" and "posted.points"), not from the values sent.
                updateClubPoints(json["balance"].AsInt, json["posted"]["points"].AsInt);
            }
            else
            {
                ShowNotEnoughCreditsModal();
            }
        }

        /// <summary>
        /// Replaces the stored credit balance with balance rather than subtracting a cost, then
        /// adds points. Pass save as false when the caller saves once itself, as GiveBundle does.
        /// </summary>
        public static void updateClubPoints(int balance, int points, bool save = true)
        {
            Game.instance.SaveSMCreditValue(balance);
            Game.instance.AddClubPoints(points);
            UI.GetInstance().UpdateTopBar();
            UI.GetInstance().updateBottomBar();
            if (save)
            {
                Save.SaveData(Save.currentSlot, true);
            }
            // The animation runs only once a club-points purchase has set this source.
            if (giveClubPointsSource != null)
            {
                UI.GetInstance().DrawTokensFlying(giveClubPointsSource);
            }
        }

        /// <summary>
        /// The confirm action opens the credits tab of the shop and closes all open modals.
        /// </summary>
        static void ShowNotEnoughCreditsModal()
        {
            ModalController.Instance().ShowConfirmModal(Translation.GetText("not-enough-credits"), Translation.GetText("not-enough-credits"),
            new Action(() =>
            {
                UI.GetInstance().ChangeScreen(UI.Screens.SHOP, ShopScreen.ScreenTypes.Credits);
                ModalController.Instance().CloseAllModals();
            }), Translation.GetText("go-to-shop"));
        }

        /// <summary>
        /// Adds credits first, then passes the new credit total as the balance to both update
        /// methods, so each one stores the same value again. Both run with saving off, and the data
        /// is saved once at the end. Clearing "pendingpurchase" afterwards marks the verified
        /// purchase as delivered.
        /// </summary>
        public static void GiveBundle(int credits, double cash, int clubPoints, GameObject source, bool save = true)
        {
			Game.instance.AddSMCredits(credits, source);
			updateCashInjection(Game.instance.SMCredits, cash, false);
			updateClubPoints(Game.instance.SMCredits, clubPoints, false);
			if(save)
            {
				Save.SaveData(Save.currentSlot, true);
			}
			// Runs even when save is false, so the pending purchase is cleared whether or not a
			// save was made here.
			PlayerPrefs.DeleteKey("pendingpurchase");
			PlayerPrefs.Save();
		}


        /// <summary>
        /// A cost of zero or less does nothing and shows no message. Otherwise the flow matches
        /// GiveClubPoints, with its own six priced names and static fields.
        /// </summary>
        public static void GiveCashInjection(double amount, GameObject source, int creditsToTake)
        {
            if (creditsToTake > 0)
            {
                string productName = string.Empty;
                switch (creditsToTake)
                {
                    case 250:
                        productName = "cashinjection1";
                        break;
                    case 500:
                        productName = "cashinjection2";
                        break;
                    case 1250:
                        productName = "cashinjection3";
                        break;
                    case 2500:
                        productName = "cashinjection4";
                        break;
                    case 5000:
                        productName = "cashinjection5";
                        break;
                    case 12500:
                        productName = "cashinjection6";
                        break;
                }
                if (Game.instance.SMCredits - creditsToTake >= 0 && productName.Length > 0)
                {
                    giveCashInjectionSource = source;
                    buyCashInjectionProductName = productName;
                    buyCashInjectionCost = creditsToTake;
                    buyCashInjectionAmount = amount;
                    UI.GetInstance().ShowGenericLoading();
                    AjaxRequest request = new AjaxRequest();
                    Dictionary<string, string> post = new Dictionary<string, string>();
                    post.Add("action", "sync");
                    post.Add("productname", productName);
                    post.Add("credits", creditsToTake.ToString());
                    // The amount is sent using the current culture's number format.
                    post.Add("amount", amount.ToString());
                    post.Add("clubdataid", Club.GetClubDataID(Game.instance.ManagedClub[0].ClubID).ToString());
                    request.Post(post, GiveCashInjectionCallback);
                }
                else
                {
                    ShowNotEnoughCreditsModal();
                }
            }
        }

        public static void GiveCashInjectionCallback(WWW response)
        {
            UI.GetInstance().HideGenericLoading();
            JSONNode json = JSON.Parse(response.text);
            bool playstatus = json["success"].AsBool;
            if (playstatus)
            {
                AppsFlyerPluginWrapper.TrackRichEvent(
                    "InGamePurchase",
                    new Dictionary<string, string> { 
                        { "Type", buyCashInjectionProductName },
                        { "Amount", buyCashInjectionCost.ToString() } });

                Analytics.CustomEvent("InGamePurchase", new Dictionary<string, object>{
                        { "Type", buyCashInjectionProductName },
                        { "Amount", buyCashInjectionCost } });

                FacebookManager.CustomEvent("InGamePurchase", new Dictionary<string, object>{
                        { "Type", buyCashInjectionProductName },
                        { "Amount", buyCashInjectionCost } });
                // The cash added is the server's "posted.amount", and the credit balance is the
                // server's "balance".
                updateCashInjection(json["balance"].AsInt, json["posted"]["amount"].AsDouble);
            }
            else
            {
                ShowNotEnoughCreditsModal();
            }
        }

        /// <summary>
        /// Adds the cash to the CashInjection entry of the current user's current balance sheet and
        /// also passes it to the budgets, then replaces the stored credit balance.
        /// </summary>
        public static void updateCashInjection(int balance, double amount, bool save = true)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].BalanceSheet[Game.instance.ManagedClub[Game.instance.g_currUser].CurrentBalanceSheet].CashInjection += amount;
            Helpers.AddToBudgets(amount);
            Game.instance.SaveSMCreditValue(balance);
            UI.GetInstance().UpdateTopBar();
            UI.GetInstance().updateBottomBar();
            if (save)
            {
                Save.SaveData(Save.currentSlot, true);
            }
            if (giveCashInjectionSource != null)
            {
                UI.GetInstance().DrawCashFlying(giveCashInjectionSource);
            }
        }

        /// <summary>
        /// Sorts all player ratings from highest to lowest and averages the top numPlayers. A squad
        /// smaller than that averages everyone, and an empty squad makes LINQ's Average throw.
        /// </summary>
        public static double AverageTeamRatingForShopPrices(int numPlayers = 15)
        {
            List<int> squadid = new List<int>();
            List<int> ratings = new List<int>();
            // Reads the first managed club's squad, whatever the current user index is.
            squadid = ClubPlayer.GetPlayers(Game.instance.ManagedClub[0].ClubID).ToList();
            for (int i = 0; i < squadid.Count; i++)
            {
                int rating = Player.GetRating(squadid[i]);
                ratings.Add(rating);
            }
            ratings.Sort();
            ratings.Reverse();
            return ratings.Take(numPlayers).Average();
        }


        /// <summary>
        /// Below 500 credits nothing happens and no message is shown.
        /// </summary>
        public static void ResetFacilities()
        {
            if(Game.instance.SMCredits >= 500)
            {
                UI.GetInstance().ShowGenericLoading();
                AjaxRequest request = new AjaxRequest();
				Dictionary<string, string> post = new Dictionary<string, string>();
				post.Add("action", "sync");
				post.Add("productname", "resetfacilities");
				post.Add("credits", "500");
				post.Add("clubdataid", Club.GetClubDataID(Game.instance.ManagedClub[0].ClubID).ToString());
				request.Post (post, ResetFacilitiesCallback);

                // The grass-cut state, saved per save slot, is reset as soon as the request is
                // sent. The other resets wait for a successful reply in ResetFacilitiesCallback.
                Stadium.yourGrassCut = 0;
                PlayerPrefs.SetInt("GrassCutType" + Save.currentSlot, 0);
            }
        }

        /// <summary>
        /// On success, stores the server's credit balance, resets facilities, scouts and training,
        /// redraws the facilities overview and opens it, then saves. A failed reply only hides the
        /// loading overlay.
        /// </summary>
        public static void ResetFacilitiesCallback(WWW response)
        {
            UI.GetInstance().HideGenericLoading();
            JSONNode json = JSON.Parse(response.text);
            bool playstatus = json["success"].AsBool;
            if (playstatus)
            {
                AppsFlyerPluginWrapper.TrackRichEvent(
                    "InGamePurchase",
                    new Dictionary<string, string> { 
                            { "Type", "resetfacilities" },
                            { "Amount", "500" } });

                Analytics.CustomEvent("InGamePurchase", new Dictionary<string, object>{
                        { "Type", "resetfacilities" },
                        { "Amount", (short)500 } });

                FacebookManager.CustomEvent("InGamePurchase", new Dictionary<string, object>{
                        { "Type", "resetfacilities" },
                        { "Amount", (short)500 } });
                int balance = json["balance"].AsInt;
                Game.instance.SaveSMCreditValue(balance);
                Facilities.ResetFacilities();
                Scouting.ResetScouts(false);
                Training.ResetTraining();
                ModalController.Instance().CloseAllModals();
                // The overview screen is created if needed before it is drawn, so the draw call
                // below has a screen to work on.
                UI.GetInstance().CheckForAndCreateScreenIfNeeded(UI.Screens.FacilitiesOverviewScreen);
                UI.GetInstance().faciltiiesOverviewScreen.DrawFacilitiesOverviewScreen();
                UI.GetInstance().UpdateTopBar();
                UI.GetInstance().updateBottomBar();
                UI.GetInstance().ChangeScreen(UI.Screens.FacilitiesOverviewScreen);
                Save.SaveData(Save.currentSlot, true);
            }
        }
    }
}
