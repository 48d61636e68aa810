// Stand-in for the game's own web server (POST https://api.cyberio.example/ajax.php, reached through
// Web.Fetch). It keeps its customers, the gifts between them, the store sales it was told of and the
// purchases it verified in memory, and answers every action from them; there are no canned replies.
// The caller is the customer in the posted "custid" (the game's AjaxRequest adds it to every post).
//
// Actions and answers (JSON):
//   newcustomer                                         a new customer with no credits: {"success":true,"custid":N}
//   setdatapack        datapackid                       {"success":true,"datapackid":N}; records the pack id
//   getPaymentError    purchaseid                       {"item":"<product id>"} when that purchase of the caller
//                                                       failed to deliver (then cleared), else {}
//   buycredits         productid, transactionid ...
//                                                       {"verified":true,"productid","af_currency","af_revenue",
//                                                       "purchaseid"} for a sale it was told of (RegisterSale),
//                                                       not verified before, of that product; the product's
//                                                       credits go onto the caller's balance (VIP for
//                                                       cyberio_vip). Anything else: {"verified":false,...}
//   sync               productname, credits (+ points / amount / clubid), clubdataid
//                                                       checks the price of clubpoints1..6, cashinjection1..6,
//                                                       resetfacilities (clubtakeover: the posted price, > 0)
//                                                       and the caller's balance; debits it:
//                                                       {"success":true,"balance":B,"posted":{the posted fields}}
//                                                       else {"success":false,"balance":B,"error":...}
//   facebookleaderboard facebookuserid, accesstokenfb, friendsdata (JSON array of {id,...})
//                                                       links the caller to facebookuserid and answers
//                                                       {"FacebookLeaderboardData":[{CustomerID, ManagerName,
//                                                       WeeklyManagerPoints, TotalManagerPoints, FacebookID,
//                                                       VIP, GiftSent, GiftReceived}]} for the caller and every
//                                                       customer whose Facebook id is among the friends, by
//                                                       weekly points, then total points, then id.
//                                                       GiftSent: the caller sent them a gift in the last 24 h;
//                                                       GiftReceived: they sent the caller a gift not yet claimed.
//   sendGift           sendtoID                         one gift a sender and receiver every 24 h:
//                                                       {"success":true,"customerToID":N}, else an error
//   claimGift          sendfromID                       claims the oldest unclaimed gift from that customer:
//                                                       {"success":true,"packid":"gift","cash":500000,
//                                                       "clubpoints":1,"credits":5,"balance":B} (the credits are
//                                                       already on the balance B), else an error
//   setFBInviteRewardClaimed requestid, inviterid       {"success":true} once per request id, else an error
//   openFreePack       packid                           one free pack every 4 hours (FreePackInterval) a customer:
//                                                       {"success":true,"packid":"free","cash":250000,"clubpoints":1,
//                                                       "credits":0,"balance":B,"freepackdate":T,"servertime":T}, else
//                                                       {"success":false,"error":..,"freepackdate":T0,"servertime":T}
//                                                       (T0: when the last pack was opened; times in Unix seconds)
//   addManagerPoints   points, credits                  adds the points to the caller's weekly and total manager points
//                                                       and the credits (a manager level's reward) to the balance:
//                                                       {"success":true,"balance":B}, else an error
//   anything else                                       status 400 {"success":false,"error":"unknown action: X"}
// Errors are {"success":false,"error":"..."}.
//
// Stand-in-only calls for tests and the host: Reset, CreateCustomer, GetCustomer, SetCredits, RegisterSale,
// SetDeliveryFailed, SendGift, and Requests (every posted form, in order).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace StandIn {
    public class Customer {
        public int Id { get; internal set; }
        public string ManagerName;
        public string FacebookId;
        public bool VIP;
        public int WeeklyManagerPoints;
        public int TotalManagerPoints;
        /// <summary>The credit balance; customers start with none.</summary>
        public int Credits;
        /// <summary>The name pack the customer last chose, -1 before any.</summary>
        public int DataPackId = -1;
        /// <summary>When the customer last opened a free pack, in Unix seconds; 0 before any.</summary>
        public long LastFreePack;
    }

    public static class GameServer {
        public const string Host = "api.cyberio.example";

        /// <summary>A sender may send the same customer one gift in this time.</summary>
        public static readonly TimeSpan GiftInterval = TimeSpan.FromHours(24);

        /// <summary>What a claimed gift gives.</summary>
        public const int GiftPackCash = 500000;
        public const int GiftPackClubPoints = 1;
        public const int GiftPackCredits = 5;

        /// <summary>What a free pack gives, and the wait between two.</summary>
        public const int FreePackCash = 250000;
        public const int FreePackClubPoints = 1;
        public const int FreePackInterval = 14400;

        /// <summary>Credits a sync product costs (clubtakeover is priced by the game: the posted credits).</summary>
        private static readonly Dictionary<string, int> SyncPrices = new Dictionary<string, int> {
            { "clubpoints1", 125 }, { "clubpoints2", 275 }, { "clubpoints3", 500 },
            { "clubpoints4", 875 }, { "clubpoints5", 1875 }, { "clubpoints6", 2500 },
            { "cashinjection1", 250 }, { "cashinjection2", 500 }, { "cashinjection3", 1250 },
            { "cashinjection4", 2500 }, { "cashinjection5", 5000 }, { "cashinjection6", 12500 },
            { "resetfacilities", 500 }
        };

        /// <summary>The store products the game sells and the credits each puts on the balance.</summary>
        private static readonly Dictionary<string, int> ProductCredits = new Dictionary<string, int> {
            { "cyberio_vip", 0 },
            { "cyberio_bundle_1", 250 }, { "cyberio_bundle_1_0", 250 },
            { "cyberio_credits_1_0", 2750 }, { "cyberio_bundle_2", 2750 },
            { "cyberio_bundle_3_0", 6000 }, { "cyberio_bundle_3", 6000 },
            { "cyberio_bundle_4_0", 13000 }, { "cyberio_bundle_4", 13000 },
            { "cyberio_credits_1", 250 }, { "cyberio_credits_2", 1325 }, { "cyberio_credits_3", 2750 },
            { "cyberio_credits_4", 6000 }, { "cyberio_credits_5", 13000 }, { "cyberio_credits_6", 22500 },
            { "sm_int_entry_fee", 0 }, { "sm_int_7_day_pass", 0 }, { "sm_int_30_day_pass", 0 }
        };

        private const string VipProduct = "cyberio_vip";

        private class Gift {
            public int FromId;
            public int ToId;
            public DateTime SentAt;
            public bool Claimed;
        }

        private class Sale {
            public string ProductId;
            public string TransactionId;
            public string Price;
            public bool Verified;
            public int CustomerId;
            public int PurchaseId;
            public bool DeliveryFailed;
        }

        private static readonly Dictionary<int, Customer> customers = new Dictionary<int, Customer>();
        private static readonly List<Gift> gifts = new List<Gift>();
        private static readonly List<Sale> sales = new List<Sale>();
        private static readonly HashSet<string> claimedInviteRequests = new HashSet<string>();
        private static int nextCustomerId = 1;
        private static int nextPurchaseId = 1;

        /// <summary>Stand-in only: every form posted to the server, in order.</summary>
        public static readonly List<Dictionary<string, string>> Requests = new List<Dictionary<string, string>>();

        /// <summary>Stand-in only: forgets every customer, gift, sale and request.</summary>
        public static void Reset() {
            customers.Clear();
            gifts.Clear();
            sales.Clear();
            claimedInviteRequests.Clear();
            Requests.Clear();
            nextCustomerId = 1;
            nextPurchaseId = 1;
        }

        /// <summary>A new customer with no credits, as the newcustomer action makes one; the game knows it by PlayerPrefs "prefservercid" = its Id.</summary>
        public static Customer CreateCustomer(string managerName, string facebookId = null) {
            Customer customer = new Customer { Id = nextCustomerId++, ManagerName = managerName, FacebookId = facebookId };
            customers[customer.Id] = customer;
            return customer;
        }

        /// <summary>Stand-in only: the customer with that id, null when there is none.</summary>
        public static Customer GetCustomer(int id) {
            Customer customer;
            return customers.TryGetValue(id, out customer) ? customer : null;
        }

        /// <summary>Stand-in only: sets a customer's credit balance.</summary>
        public static void SetCredits(int customerId, int credits) {
            Existing(customerId).Credits = credits;
        }

        /// <summary>Stand-in only: the store tells the server it sold productId in transactionId at the store
        /// stand-in's catalogue price (USD). Only a sale registered here can ever be verified.</summary>
        public static void RegisterSale(string productId, string transactionId) {
            if (!ProductCredits.ContainsKey(productId)) {
                throw new ArgumentException("The game does not sell " + productId);
            }
            string price = UnityEngine.Purchasing.StandInStore.Catalogue[productId].ToString(CultureInfo.InvariantCulture);
            sales.Add(new Sale { ProductId = productId, TransactionId = transactionId, Price = price });
        }

        /// <summary>Stand-in only: records that the verified purchase purchaseId failed to deliver, so that
        /// getPaymentError answers its product once.</summary>
        public static void SetDeliveryFailed(string purchaseId) {
            Sale sale = sales.Find(s => s.Verified && s.PurchaseId.ToString(CultureInfo.InvariantCulture) == purchaseId);
            if (sale == null) {
                throw new ArgumentException("No verified purchase " + purchaseId);
            }
            sale.DeliveryFailed = true;
        }

        /// <summary>Stand-in only: customer fromId sends customer toId a gift, as the sendGift action does.</summary>
        public static void SendGift(int fromId, int toId) {
            string error = TrySendGift(Existing(fromId), toId);
            if (error != null) {
                throw new InvalidOperationException(error);
            }
        }

        private static Customer Existing(int id) {
            Customer customer = GetCustomer(id);
            if (customer == null) {
                throw new ArgumentException("No customer " + id);
            }
            return customer;
        }

        /// <summary>Answers one posted form with JSON text and an HTTP status.</summary>
        internal static string Handle(Dictionary<string, string> form, out int status) {
            Requests.Add(new Dictionary<string, string>(form));
            status = 200;
            string action;
            form.TryGetValue("action", out action);
            Customer caller = Caller(form);
            switch (action) {
                case "newcustomer":
                    return Json(new Dictionary<string, object> { { "success", true }, { "custid", CreateCustomer(null).Id } });
                case "setdatapack":
                    return SetDataPack(caller, form);
                case "getPaymentError":
                    return GetPaymentError(caller, form);
                case "buycredits":
                    return BuyCredits(caller, form);
                case "sync":
                    return Sync(caller, form);
                case "facebookleaderboard":
                    return FacebookLeaderboard(caller, form);
                case "sendGift":
                    return SendGiftAction(caller, form);
                case "claimGift":
                    return ClaimGift(caller, form);
                case "setFBInviteRewardClaimed":
                    return SetFBInviteRewardClaimed(form);
                case "openFreePack":
                    return OpenFreePack(caller);
                case "addManagerPoints":
                    return AddManagerPoints(caller, form);
                default:
                    status = 400;
                    return Error("unknown action: " + action);
            }
        }

        private static Customer Caller(Dictionary<string, string> form) {
            int id;
            return TryInt(form, "custid", out id) ? GetCustomer(id) : null;
        }

        private static string SetDataPack(Customer caller, Dictionary<string, string> form) {
            int packId;
            if (caller == null) {
                return Error("unknown customer");
            }
            if (!TryInt(form, "datapackid", out packId)) {
                return Error("datapackid missing");
            }
            caller.DataPackId = packId;
            return Json(new Dictionary<string, object> { { "success", true }, { "datapackid", packId } });
        }

        private static string GetPaymentError(Customer caller, Dictionary<string, string> form) {
            int purchaseId;
            Dictionary<string, object> answer = new Dictionary<string, object>();
            if (caller != null && TryInt(form, "purchaseid", out purchaseId)) {
                Sale sale = sales.Find(s => s.Verified && s.PurchaseId == purchaseId && s.CustomerId == caller.Id && s.DeliveryFailed);
                if (sale != null) {
                    sale.DeliveryFailed = false;
                    answer["item"] = sale.ProductId;
                }
            }
            return Json(answer);
        }

        private static string BuyCredits(Customer caller, Dictionary<string, string> form) {
            string productId = Field(form, "productid");
            string transactionId = Field(form, "transactionid");
            if (caller == null) {
                return NotVerified(productId, "unknown customer");
            }
            Sale sale = sales.Find(s => !s.Verified && s.ProductId == productId && s.TransactionId == transactionId);
            if (sale == null) {
                return NotVerified(productId, "no such sale");
            }
            sale.Verified = true;
            sale.CustomerId = caller.Id;
            sale.PurchaseId = nextPurchaseId++;
            caller.Credits += ProductCredits[productId];
            if (productId == VipProduct) {
                caller.VIP = true;
            }
            return Json(new Dictionary<string, object> {
                { "verified", true },
                { "productid", sale.ProductId },
                { "af_currency", "USD" },
                { "af_revenue", sale.Price },
                { "purchaseid", sale.PurchaseId.ToString(CultureInfo.InvariantCulture) }
            });
        }

        private static string NotVerified(string productId, string error) {
            return Json(new Dictionary<string, object> { { "verified", false }, { "productid", productId }, { "error", error } });
        }

        private static string Sync(Customer caller, Dictionary<string, string> form) {
            string product = Field(form, "productname");
            int credits;
            if (caller == null) {
                return Error("unknown customer");
            }
            if (!TryInt(form, "credits", out credits)) {
                return Error("credits missing");
            }
            int price;
            if (product == "clubtakeover") {
                price = credits;
                if (price <= 0) {
                    return Error("takeover price missing");
                }
            }
            else if (!SyncPrices.TryGetValue(product, out price)) {
                return Error("unknown product: " + product);
            }
            if (credits != price) {
                return Error("price mismatch for " + product);
            }
            if (caller.Credits < price) {
                return Json(new Dictionary<string, object> {
                    { "success", false }, { "balance", caller.Credits }, { "error", "not enough credits" }
                });
            }
            caller.Credits -= price;
            return Json(new Dictionary<string, object> {
                { "success", true }, { "balance", caller.Credits }, { "posted", new Dictionary<string, string>(form) }
            });
        }

        private static string FacebookLeaderboard(Customer caller, Dictionary<string, string> form) {
            if (caller == null) {
                return Error("unknown customer");
            }
            HashSet<string> friendIds = new HashSet<string>();
            using (JsonDocument doc = JsonDocument.Parse(Field(form, "friendsdata"))) {
                foreach (JsonElement friend in doc.RootElement.EnumerateArray()) {
                    friendIds.Add(friend.GetProperty("id").GetString());
                }
            }
            caller.FacebookId = Field(form, "facebookuserid");

            DateTime now = DateTime.UtcNow;
            List<Dictionary<string, object>> rows = customers.Values
                .Where(c => c == caller || (c.FacebookId != null && friendIds.Contains(c.FacebookId)))
                .OrderByDescending(c => c.WeeklyManagerPoints)
                .ThenByDescending(c => c.TotalManagerPoints)
                .ThenBy(c => c.Id)
                .Select(c => new Dictionary<string, object> {
                    { "CustomerID", c.Id },
                    { "ManagerName", c.ManagerName },
                    { "WeeklyManagerPoints", c.WeeklyManagerPoints },
                    { "TotalManagerPoints", c.TotalManagerPoints },
                    { "FacebookID", c.FacebookId },
                    { "VIP", c.VIP ? 1 : 0 },
                    { "GiftSent", gifts.Any(g => g.FromId == caller.Id && g.ToId == c.Id && now - g.SentAt < GiftInterval) ? 1 : 0 },
                    { "GiftReceived", gifts.Any(g => g.FromId == c.Id && g.ToId == caller.Id && !g.Claimed) ? 1 : 0 }
                })
                .ToList();
            return Json(new Dictionary<string, object> { { "FacebookLeaderboardData", rows } });
        }

        private static string SendGiftAction(Customer caller, Dictionary<string, string> form) {
            int toId;
            if (caller == null) {
                return Error("unknown customer");
            }
            if (!TryInt(form, "sendtoID", out toId)) {
                return Error("sendtoID missing");
            }
            string error = TrySendGift(caller, toId);
            if (error != null) {
                return Error(error);
            }
            return Json(new Dictionary<string, object> { { "success", true }, { "customerToID", toId } });
        }

        private static string TrySendGift(Customer from, int toId) {
            if (GetCustomer(toId) == null) {
                return "unknown customer " + toId;
            }
            if (toId == from.Id) {
                return "a gift cannot be sent to oneself";
            }
            DateTime now = DateTime.UtcNow;
            if (gifts.Any(g => g.FromId == from.Id && g.ToId == toId && now - g.SentAt < GiftInterval)) {
                return "a gift was already sent to " + toId + " in the last 24 hours";
            }
            gifts.Add(new Gift { FromId = from.Id, ToId = toId, SentAt = now });
            return null;
        }

        private static string ClaimGift(Customer caller, Dictionary<string, string> form) {
            int fromId;
            if (caller == null) {
                return Error("unknown customer");
            }
            if (!TryInt(form, "sendfromID", out fromId)) {
                return Error("sendfromID missing");
            }
            Gift gift = gifts.Find(g => g.FromId == fromId && g.ToId == caller.Id && !g.Claimed);
            if (gift == null) {
                return Error("no gift from " + fromId + " to claim");
            }
            gift.Claimed = true;
            caller.Credits += GiftPackCredits;
            return Json(new Dictionary<string, object> {
                { "success", true },
                { "packid", "gift" },
                { "cash", GiftPackCash },
                { "clubpoints", GiftPackClubPoints },
                { "credits", GiftPackCredits },
                { "balance", caller.Credits }
            });
        }

        private static string OpenFreePack(Customer caller) {
            if (caller == null) {
                return Error("unknown customer");
            }
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (caller.LastFreePack + FreePackInterval > now) {
                return Json(new Dictionary<string, object> {
                    { "success", false }, { "error", "the next free pack opens at " + (caller.LastFreePack + FreePackInterval) },
                    { "freepackdate", caller.LastFreePack }, { "servertime", now }
                });
            }
            caller.LastFreePack = now;
            return Json(new Dictionary<string, object> {
                { "success", true }, { "packid", "free" }, { "cash", FreePackCash }, { "clubpoints", FreePackClubPoints },
                { "credits", 0 }, { "balance", caller.Credits }, { "freepackdate", now }, { "servertime", now }
            });
        }

        private static string AddManagerPoints(Customer caller, Dictionary<string, string> form) {
            int points, credits;
            if (caller == null) {
                return Error("unknown customer");
            }
            if (!TryInt(form, "points", out points) || !TryInt(form, "credits", out credits)) {
                return Error("points or credits missing");
            }
            caller.WeeklyManagerPoints += points;
            caller.TotalManagerPoints += points;
            caller.Credits += credits;
            return Json(new Dictionary<string, object> { { "success", true }, { "balance", caller.Credits } });
        }

        private static string SetFBInviteRewardClaimed(Dictionary<string, string> form) {
            string requestId = Field(form, "requestid");
            if (requestId.Length == 0) {
                return Error("requestid missing");
            }
            if (!claimedInviteRequests.Add(requestId)) {
                return Error("the reward for request " + requestId + " was already claimed");
            }
            return Json(new Dictionary<string, object> { { "success", true } });
        }

        private static string Field(Dictionary<string, string> form, string key) {
            string value;
            return form.TryGetValue(key, out value) && value != null ? value : "";
        }

        private static bool TryInt(Dictionary<string, string> form, string key, out int value) {
            return int.TryParse(Field(form, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        private static string Error(string message) {
            return Json(new Dictionary<string, object> { { "success", false }, { "error", message } });
        }

        private static string Json(Dictionary<string, object> answer) {
            return JsonSerializer.Serialize(answer);
        }
    }
}
