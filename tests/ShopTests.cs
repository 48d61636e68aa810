using System.Globalization;
using System.IO;
using System.Linq;
using cyberio;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Tests {
    // The shop and the club takeover.
    public class ShopTests {
        /// <summary>
        /// Path prefix of the shop screen's product buttons; because this constant is named Shop,
        /// it hides the cyberio.Shop type inside the class, so calls to that type are written with
        /// the namespace.
        /// </summary>
        const string Shop = "GameCanvas/shopScreen/";

        /// <summary>
        /// The two frames after the click let server replies and screen changes it set off arrive
        /// before the caller asserts.
        /// </summary>
        static void Click(string path) {
            TestGame.Click(path);
            EngineHost.Frames(2);
        }

        static Customer Me() {
            GameServer.Reset();
            Customer me = GameServer.CreateCustomer("Me");
            PlayerPrefs.SetString("prefservercid", me.Id.ToString());
            return me;
        }

        // The server holds that balance; the game learns it from the free pack's answer.
        static Game WithCredits(int credits, Game game = null) {
            // The optional game lets a test start the game itself and read club data before the
            // credits are set, as the takeover test does.
            game = game ?? TestGame.Start();
            GameServer.SetCredits(Me().Id, credits);
            // Two frames let the free-pack reply land before the modals close, and the assert
            // stops a test early if the game's balance did not follow the server.
            ModalController.Instance().ShowFreeBonusModal(1);
            EngineHost.Frames(2);
            ModalController.Instance().CloseAllModals();
            Assert.Equal(credits, game.SMCredits);
            return game;
        }

        static void Report(string product, string transaction) {
            StandInStore.ReportPurchase(product, transaction);
            EngineHost.Frames(2);
        }

        /// <summary>
        /// Reads the title of the open confirm modal, so it throws rather than returning false when
        /// no confirm modal is showing.
        /// </summary>
        static bool NotEnoughCredits() {
            GameObject title = GameObject.Find("ConfirmModal(Clone)/TopPanel/Title");
            return title.GetComponent<Text>().text == Translation.GetText("not-enough-credits");
        }

        [Fact]
        public void AShopProductIsUnpaidAndGivesNothing() {
            Game game = TestGame.Start();
            Me();
            UI.GetInstance().ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Credits);
            // The product button shows its store price, yet clicking it alone adds no credits and
            // sends no request to the server.
            Assert.Equal("$9.99", GameObject.Find(Shop + "Credits/cyberio_credits_3/Price").GetComponent<Text>().text);
            Click(Shop + "Credits/cyberio_credits_3");
            Assert.Equal(0, game.SMCredits);
            Assert.Empty(GameServer.Requests);
        }

        [Fact]
        public void AVerifiedBundleIsGiven() {
            Game game = TestGame.Start();
            Customer me = Me();
            // The server must know the transaction before the store reports it.
            GameServer.RegisterSale("cyberio_bundle_2", "t1");
            Report("cyberio_bundle_2", "t1");
            // The reported bundle yields 2750 credits matching the server's record, 5 club points
            // and a club balance equal to the shop's cash amount for 460000000; the pending
            // purchase key is then removed and the save slot written.
            Assert.Equal(2750, game.SMCredits);
            Assert.Equal(me.Credits, game.SMCredits);
            Assert.Equal(5, game.ClubPoints);
            Assert.Equal(cyberio.Shop.GetCashAmount(460000000), game.ManagedClub[0].Balance);
            Assert.False(PlayerPrefs.HasKey("pendingpurchase"));
            Assert.True(File.Exists(Save.GetSlotFile(Save.currentSlot)));
        }

        [Fact]
        public void APurchaseNeverVerifiedIsNeverGiven() {
            Game game = TestGame.Start();
            Me();
            // A transaction the server never sold adds nothing, and the toast shows the
            // verification failure text with a full stop appended.
            Report("cyberio_credits_6", "unsold");
            Assert.Equal(0, game.SMCredits);
            Assert.Equal(Translation.GetText("purchase-could-not-be-verified") + ".",
                UI.GetInstance().getToast().transform.Find("Text").GetComponent<Text>().text);

            GameServer.RegisterSale("cyberio_credits_1", "t2");
            Report("cyberio_credits_1", "t2");
            // Reporting the same transaction twice credits it once: 250, not 500, on both the game
            // and the server.
            Report("cyberio_credits_1", "t2");
            Assert.Equal(250, game.SMCredits);
            Assert.Equal(250, GameServer.GetCustomer(1).Credits);
        }

        [Fact]
        public void ClubPointsAreBoughtWithCredits() {
            Game game = WithCredits(300);
            int points = game.ClubPoints;
            UI.GetInstance().ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Points);
            // 300 credits minus the price of clubpoints2 leaves 25, so that package costs 275
            // credits and gives 3 club points.
            Click(Shop + "Points/clubpoints2");
            Assert.Equal(points + 3, game.ClubPoints);
            Assert.Equal(25, game.SMCredits);
            Assert.Equal(25, GameServer.GetCustomer(1).Credits);
        }

        [Fact]
        public void ACashInjectionIsBoughtWithCredits() {
            Game game = WithCredits(600);
            ManagedClub club = game.ManagedClub[0];
            double balance = club.Balance, budget = club.TransferBudget, injected = club.BalanceSheet[club.CurrentBalanceSheet].CashInjection;
            UI.GetInstance().ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Cash);
            // From 600 credits, cashinjection2 leaves 100, a cost of 500.
            Click(Shop + "Cash/cashinjection2");
            // The added cash equals GetCashAmount of 500 × 800000 = 400000000 and goes into the
            // balance, the transfer budget and the current balance sheet's cash injection alike.
            double cash = cyberio.Shop.GetCashAmount(500 * 800000L);
            Assert.Equal(balance + cash, club.Balance);
            Assert.Equal(budget + cash, club.TransferBudget);
            Assert.Equal(injected + cash, club.BalanceSheet[club.CurrentBalanceSheet].CashInjection);
            Assert.Equal(100, game.SMCredits);
        }

        [Fact]
        public void ResetFacilitiesGivesTheClubPointsBack() {
            Game game = WithCredits(500);
            // With one facility at level 2 and three unread scout reports, the reset spends all
            // 500 credits, empties the level table, gives the 2 points back, zeroes the unread
            // reports and shows the facilities overview.
            game.ManagedClub[0].FacilityLevels[38] = 2;
            game.ManagedClub[0].UnreadScoutReports = 3;
            int points = game.ClubPoints;
            UI.GetInstance().ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Points);
            Click(Shop + "Points/resetfacilities");
            Assert.Empty(game.ManagedClub[0].FacilityLevels);
            Assert.Equal(points + 2, game.ClubPoints);
            Assert.Equal(0, game.ManagedClub[0].UnreadScoutReports);
            Assert.Equal(0, game.SMCredits);
            Assert.True(UI.screens[UI.Screens.FacilitiesOverviewScreen].activeSelf);
        }

        [Fact]
        public void AClubIsTakenOverWithCredits() {
            Game game = TestGame.Start();
            short old = Game.GetCurrentUserClubID();
            // The target is the second club of the managed country's top division; funding its
            // price plus 100 means the 100 left afterwards shows the tab charged exactly that
            // price.
            short target = Association.GetTopDivision(game.ManagedCountry).ClubIDs[1];
            WithCredits(Club.GetTakeoverPrice(target) + 100, game);
            UI.GetInstance().DrawClubScreen(target);
            const string tab = "OverlayCanvas/SideBar/OppClubTabs/TakeoverTab";
            Assert.Equal(Club.GetTakeoverPrice(target).ToString(), GameObject.Find(tab + "/CreditText").GetComponent<Text>().text);
            // The tab opens a confirm modal, and only its Confirm button makes the switch to the
            // target club.
            Click(tab);
            Click("ConfirmModal(Clone)/BottomPanel/Confirm");
            Assert.Equal(target, Game.GetCurrentUserClubID());
            Assert.True(game.ManagedProfile.CareerHistory.ContainsKey(target));
            Assert.Equal(100, game.SMCredits);
            Assert.Equal(100, GameServer.GetCustomer(1).Credits);
            Assert.True(File.Exists(Save.GetSlotFile(Save.currentSlot)));

            // Drawing the formerly managed club afterwards hides the takeover tab for it.
            UI.GetInstance().DrawClubScreen(old);
            Assert.False(GameObject.Find(tab).activeSelf);
        }

        [Fact]
        public void CreditsAreDebitedOnceThenNotEnoughLeadsToTheShop() {
            Game game = WithCredits(600);
            UI.GetInstance().ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Points);
            // clubpoints3 costs 500 of the 600, leaving 100, so the second click cannot be paid:
            // it opens the not-enough-credits modal and the server sees a single sync request.
            Click(Shop + "Points/clubpoints3");
            Click(Shop + "Points/clubpoints3");
            Assert.True(NotEnoughCredits());
            Assert.Single(GameServer.Requests, r => r["action"] == "sync");
            Assert.Equal(100, game.SMCredits);
            Assert.Equal(100, GameServer.GetCustomer(1).Credits);

            short target = Association.GetTopDivision(game.ManagedCountry).ClubIDs[1];
            ModalController.Instance().CloseAllModals();
            // A takeover on those 100 credits is refused too: confirming opens the shop screen and
            // the managed club stays the same.
            UI.GetInstance().DrawClubScreen(target);
            Click("OverlayCanvas/SideBar/OppClubTabs/TakeoverTab");
            Click("ConfirmModal(Clone)/BottomPanel/Confirm");
            Assert.True(UI.screens[Constants.Screens.SHOP].activeSelf);
            Assert.Equal(game.ManagedClub[0].ClubID, Game.GetCurrentUserClubID());
        }

        [Fact]
        public void TheCashIsRoundedTo250000AndAtLeast500000() {
            Game game = TestGame.Start();
            foreach (int player in ClubPlayer.GetPlayers(Game.GetCurrentUserClubID())) game.g_PlayerData[player].Rating = 93;
            // GetCashAmount rounds to the nearest 250000 with a floor of 500000: 1130000 is 4.52
            // steps and becomes 1250000, 1120000 is 4.48 steps and becomes 1000000, and 300000
            // rounds to 250000, under the floor, so 500000.
            Assert.Equal(1250000f, cyberio.Shop.GetCashAmount(1130000));
            Assert.Equal(1000000f, cyberio.Shop.GetCashAmount(1120000));
            Assert.Equal(500000f, cyberio.Shop.GetCashAmount(300000));
        }

        [Fact]
        public void AFailedDeliveryIsReimbursedWithoutItsCredits() {
            Game game = TestGame.Start();
            Me();
            GameServer.RegisterSale("cyberio_bundle_1", "t3");
            Report("cyberio_bundle_1", "t3");
            // After the bundle is delivered, the server marks purchase 1 as failed and the game
            // holds it as pending; checking the payment error then leaves 4 club points and 250
            // credits.
            GameServer.SetDeliveryFailed("1");
            PlayerPrefs.SetString("pendingpurchase", "1");
            cyberio.Shop.CheckAndUpdatePaymentError("1", "");
            EngineHost.Frames(2);
            Assert.Equal(4, game.ClubPoints);
            Assert.Equal(250, game.SMCredits);
        }

        [Fact]
        public void PassesAddUpWhateverTheCulture() {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // A German culture formats dates and numbers differently from the invariant one; the
            // finally block restores the old culture because all tests share the process.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try {
                TestGame.Start();
                Me();
                GameServer.RegisterSale("sm_int_7_day_pass", "p1");
                GameServer.RegisterSale("sm_int_7_day_pass", "p2");
                Report("sm_int_7_day_pass", "p1");
                Report("sm_int_7_day_pass", "p2");
                // The expiry preference is parsed in the invariant MM/dd/yyyy HH:mm:ss format; two
                // 7-day passes must add up to 14 days ahead, less the time the test itself took,
                // hence the 13.9 to 14 window.
                System.DateTime expiry = System.DateTime.ParseExact(PlayerPrefs.GetString("prefinterpassexpire"), "MM/dd/yyyy HH:mm:ss",
                    CultureInfo.InvariantCulture);
                Assert.InRange((expiry - System.DateTime.Now).TotalDays, 13.9, 14);
            }
            finally {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
