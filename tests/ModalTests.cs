/*
 * Drives the game's modal screens end to end through the running engine. Each test starts a game,
 * opens a modal either by invoking a button's onClick or by calling ModalController directly,
 * advances frames with EngineHost so deferred work can finish, and then reads the resulting Unity
 * hierarchy by transform path. The helpers At and TextAt resolve those paths under a root, and
 * ToastText reports the visible toast. State lives in static singletons (GameServer, FB,
 * PlayerPrefs, Game.instance), so tests call TestGame.Start and reset the server or Facebook first
 * when they depend on them. Sharing the "Engine" collection keeps xUnit from running these tests
 * in parallel with each other.
 */
using System.IO;
using System.Linq;
using cyberio;
using Facebook.Unity;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests {
    // The modals, the Facebook friends leaderboard and gifts, the free bonus and the save slots.
    [Collection("Engine")]
    public class ModalTests {
        /// <summary>
        /// Looked up on every access rather than stored, so each use sees whatever instance
        /// ModalController.Instance returns at that moment.
        /// </summary>
        static ModalController Modals {
            get { return ModalController.Instance(); }
        }

        /// <summary>
        /// Transform.Find walks a slash-separated child path and returns null on any missing
        /// segment, so a wrong path fails the test with a NullReferenceException rather than a
        /// false assertion.
        /// </summary>
        static string TextAt(GameObject root, string path) {
            return root.transform.Find(path).GetComponent<Text>().text;
        }

        static GameObject At(GameObject root, string path) {
            return root.transform.Find(path).gameObject;
        }

        /// <summary>
        /// Returns null while the toast object is inactive, so asserting an expected string fails
        /// both on wrong text and on no toast at all.
        /// </summary>
        static string ToastText() {
            Toast toast = UI.GetInstance().getToast();
            return toast.gameObject.activeSelf ? TextAt(toast.gameObject, "Text") : null;
        }

        // The player (20 weekly points), friends Ann (VIP, 50, sent the player a gift) and Bob (10), and a
        // customer who is no friend; the leaderboard opened with the Facebook stand-in logged in.
        static GameObject OpenLeaderboard() {
            TestGame.Start();
            GameServer.Reset();
            FB.TestReset();
            // GameServer.Reset comes first so customer ids restart: Me is 1, Ann 2, Bob 3 and
            // Stranger 4, which the row names PlayerRow1 to PlayerRow3 and the later checks on
            // customer 1 and 3 rely on.
            Customer me = GameServer.CreateCustomer("Me");
            me.WeeklyManagerPoints = 20;
            Customer ann = GameServer.CreateCustomer("Ann", "201");
            ann.VIP = true;
            ann.WeeklyManagerPoints = 50;
            GameServer.CreateCustomer("Bob", "202").WeeklyManagerPoints = 10;
            GameServer.CreateCustomer("Stranger", "999").WeeklyManagerPoints = 99;
            // A gift from Ann to the player, which is what later shows the ReceiveBox on Ann's
            // row.
            GameServer.SendGift(ann.Id, me.Id);
            // The Facebook ids "201" and "202" match the second argument given to CreateCustomer,
            // linking these friends to server customers; "999" is in no friend list, so the
            // stranger never gets a row despite the top score.
            FB.TestFriends.Add(new FBTestUser("201", "Ann Friend"));
            FB.TestFriends.Add(new FBTestUser("202", "Bob Friend"));
            FB.Init();
            FB.TestLogIn();
            // These prefs tie the running game to customer Me and the logged-in Facebook user; the
            // player's own row is named after prefservercid.
            PlayerPrefs.SetString("prefservercid", me.Id.ToString());
            PlayerPrefs.SetString("preffacebookid", FB.TestUser.Id);
            UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
            // The AddFriends slot on the club overview is what opens the friends leaderboard.
            GameObject.Find("GameCanvas/overviewScreen/Rewards/Slots/AddFriends").GetComponent<Button>().onClick.Invoke();
            // The rows are only looked up after three frames, once the modal has had time to fill
            // its panel.
            EngineHost.Frames(3);
            // Returns the panel whose children are the rows, each named "PlayerRow" plus a
            // customer id, after an unnumbered first child.
            return GameObject.Find("FriendsLeaderboardModal(Clone)/BottomPanel/LeaderboardContainer/ScrollView/UserPanel");
        }

        [Fact]
        public void LeaderboardShowsARowPerFriendWithTheirGiftsAndVip() {
            GameObject rows = OpenLeaderboard();
            // Children in order: the plain "PlayerRow" first, then by weekly points descending:
            // Ann (id 2, 50), Me (id 1, 20), Bob (id 3, 10).
            Assert.Equal(new[] { "PlayerRow", "PlayerRow2", "PlayerRow1", "PlayerRow3" },
                Enumerable.Range(0, rows.transform.childCount).Select(i => rows.transform.GetChild(i).name));
            // Ann is shown at position 1 under her Facebook name, not her server name "Ann".
            Assert.Equal(new[] { "1", "Ann Friend", "50" }, new[] { "Pos", "Name", "WeeklyPoints" }.Select(p => TextAt(rows, "PlayerRow2/PlayerContent/" + p)));
            // The player's own row takes the logged-in Facebook user's name.
            Assert.Equal("Test User", TextAt(rows, "PlayerRow1/PlayerContent/Name"));
            Assert.Equal("3", TextAt(rows, "PlayerRow3/PlayerContent/Pos"));
            // A profile picture sprite has been assigned to Ann's row.
            Assert.NotNull(rows.transform.Find("PlayerRow2/PlayerContent/Profilepic/Box/PlayerImage").GetComponent<Image>().sprite);

            // Own row: highlighted, no gift boxes. Ann sent a gift: open it, nothing to send. Bob: send one.
            Assert.True(At(rows, "PlayerRow1/PlayerContent/PlayerHighlight").activeSelf);
            Assert.False(At(rows, "PlayerRow1/PlayerContent/Gift/SendBox").activeSelf);
            Assert.False(At(rows, "PlayerRow1/PlayerContent/Gift/ReceiveBox").activeSelf);
            Assert.True(At(rows, "PlayerRow2/PlayerContent/Gift/ReceiveBox").activeSelf);
            Assert.False(At(rows, "PlayerRow2/PlayerContent/Gift/SendBox").activeSelf);
            Assert.True(At(rows, "PlayerRow3/PlayerContent/Gift/SendBox").activeSelf);
            Assert.False(At(rows, "PlayerRow3/PlayerContent/Gift/ReceiveBox").activeSelf);
            // The VIP badge only on Ann's row.
            Assert.True(At(rows, "PlayerRow2/PlayerContent/vip/Box").activeSelf);
            Assert.False(At(rows, "PlayerRow3/PlayerContent/vip/Box").activeSelf);
            Assert.False(At(rows, "PlayerRow1/PlayerContent/vip/Box").activeSelf);
        }

        [Fact]
        public void GiftsAreSentAndClaimedFromTheLeaderboard() {
            GameObject rows = OpenLeaderboard();
            // Sending to Bob (customer 3) should hide his SendBox, show a toast and queue one push
            // notification.
            At(rows, "PlayerRow3/PlayerContent/Gift/SendBox").GetComponent<Button>().onClick.Invoke();
            EngineHost.Frames(2);
            Assert.False(At(rows, "PlayerRow3/PlayerContent/Gift/SendBox").activeSelf);
            Assert.Equal("Gift sent", ToastText());
            // Single also proves exactly one notification was queued, and it is addressed to Bob's
            // id 3.
            Assert.Equal(3, Game.instance.pushNotifications.queue.Single().customerID);

            // Claiming Ann's gift opens the bonus modal, which shows 1 club point and 5 credits.
            At(rows, "PlayerRow2/PlayerContent/Gift/ReceiveBox").GetComponent<Button>().onClick.Invoke();
            EngineHost.Frames(2);
            GameObject bonus = GameObject.Find("BonusModal(Clone)");
            Assert.Equal("Free Bonus", TextAt(bonus, "TopPanel/Title"));
            Assert.Equal("1", TextAt(bonus, "BottomPanel/Panel/ClubPoints/Text"));
            Assert.Equal("5", TextAt(bonus, "BottomPanel/Panel/Credits/Text"));
            Assert.Equal(5, Game.instance.SMCredits);
            // The local credits must also match the server's record for customer 1, the player, so
            // the claim is stored on both sides.
            Assert.Equal(GameServer.GetCustomer(1).Credits, Game.instance.SMCredits);
            Assert.Equal(1, Game.instance.ClubPoints);
            // The controller must no longer be waiting on its request once the claim is done.
            Assert.False(Modals.waitingForAjaxRequest);
            // Claiming the gift writes the current save slot to disk.
            Assert.True(File.Exists(Save.GetSlotFile(Save.currentSlot)));
        }

        [Fact]
        public void InviteRewardGivesTheBundleAndTellsTheServer() {
            Game game = TestGame.Start();
            GameServer.Reset();
            // The invite data is set before the modal opens; the modal shows numOfAcceptedInvites,
            // here "3".
            game.acceptInviteData = new Game.AcceptInviteData { numOfAcceptedInvites = 3, requestID = "req7" };
            Modals.ShowClaimFBInviteRewardModal();
            GameObject panel = GameObject.Find("ClaimFBInviteRewardModal(Clone)/BottomPanel/InfoPanel/Panel");
            Assert.Equal("3", TextAt(panel, "numofreq"));
            GameObject claim = At(panel, "FacebookClaim");
            claim.GetComponent<Button>().onClick.Invoke();
            EngineHost.Frames(2);
            // the modal closes with its button, so the bundle is claimed once
            Assert.True(claim == null);
            // The bundle adds 2 club points and at least 500000 to the managed club's balance.
            Assert.Equal(2, game.ClubPoints);
            Assert.True(game.ManagedClub[0].Balance >= 500000);
            // Single also fails if the claim request was sent more than once; it must carry the
            // request id "req7".
            Assert.Equal("req7", GameServer.Requests.Single(r => r["action"] == "setFBInviteRewardClaimed")["requestid"]);
        }

        [Fact]
        public void LeaderboardNeedsAConnection() {
            TestGame.Start();
            GameServer.Reset();
            // With no reachability the modal must not open (the controller has no children), no
            // request reaches the server, and the server error toast is shown.
            Application.internetReachability = NetworkReachability.NotReachable;
            Modals.FacebookInviteModal();
            EngineHost.Frames(2);
            Assert.Equal(0, Modals.transform.childCount);
            Assert.Empty(GameServer.Requests);
            Assert.Equal(Translation.GetText("error-server"), ToastText());
        }

        [Fact]
        public void ANewPlayerOpensTheFreeBonusOnceEveryFourHours() {
            Game game = TestGame.Start();
            double balance = game.ManagedClub[0].Balance;
            TestGame.Click("GameCanvas/overviewScreen/Rewards/Slots/FreeBonus");
            EngineHost.Frames(2);
            // The first claim adds one club point and GameServer.FreePackCash to the balance.
            Assert.Equal("1", TestGame.Text("OverlayCanvas/BottomBar/ClubPoints/Text"));
            Assert.Equal(balance + GameServer.FreePackCash, game.ManagedClub[0].Balance);
            // Server time in seconds, computed the same way as freePackDate: seconds since
            // epochStart plus serverTimeDifference; the 0 to 5 range allows for time passing
            // between the claim and this check.
            int now = (int)(System.DateTime.UtcNow - game.epochStart).TotalSeconds + game.serverTimeDifference;
            Assert.InRange(now - game.freePackDate, 0, 5);
            Assert.True(GameObject.Find("GameCanvas/overviewScreen/Rewards/Slots/FreeBonus/Image/hmTimer").activeSelf);

            // Modals are closed first so the second click reaches the slot; an immediate second
            // claim adds no points and shows the wait toast instead.
            Modals.CloseAllModals();
            TestGame.Click("GameCanvas/overviewScreen/Rewards/Slots/FreeBonus");
            EngineHost.Frames(2);
            Assert.Equal(1, game.ClubPoints);
            Assert.Equal(Translation.GetText("free-bonus-wait"), ToastText());
        }

        [Fact]
        public void SaveAndLoadASlot() {
            Game game = TestGame.Start();
            System.DateTime date = game.CurrentDate;
            Modals.ShowSaveLoadModal();
            // In save mode the Slot1 button writes slot file 1; its text is kept to compare with a
            // later save.
            GameObject.Find("SaveLoadModal(Clone)/BottomPanel/Slots/Slot1").GetComponent<Button>().onClick.Invoke();
            EngineHost.Frame();
            string saved = File.ReadAllText(Save.GetSlotFile(1));
            // The date is moved three days on and the season dropped, so a successful load shows
            // up as the saved date coming back.
            game.CurrentDate = date.AddDays(3);
            game.g_season = null;

            // Passing true opens the modal for loading; the Slot1 button is labelled "Slot 2:"
            // with the club name and the saved date, and Slot2 is not interactable.
            Modals.ShowSaveLoadModal(true);
            Assert.Equal("Slot 2: " + Club.GetName(Game.GetCurrentUserClubID()) + ", " + Helpers.FormatShortDateForVersion(date),
                TextAt(GameObject.Find("SaveLoadModal(Clone)"), "BottomPanel/Slots/Slot1/Text"));
            Assert.False(GameObject.Find("SaveLoadModal(Clone)/BottomPanel/Slots/Slot2").GetComponent<Button>().interactable);
            GameObject.Find("SaveLoadModal(Clone)/BottomPanel/Slots/Slot1").GetComponent<Button>().onClick.Invoke();
            EngineHost.Frame();
            Assert.Equal(date, game.CurrentDate);
            // Saving the loaded game to slot 2 and comparing its text with slot 1's file checks
            // that loading restored exactly the state that was saved.
            Save.SaveData(2, false);
            Assert.Equal(saved, File.ReadAllText(Save.GetSlotFile(2)));
        }

        [Fact]
        public void PlayerProfileShowsThePlayer() {
            Game game = TestGame.Start();
            int playerID = Club.GetPlayers(Game.GetCurrentUserClubID())[0];
            UI.GetInstance().ShowPlayerPage(playerID);
            GameObject modal = GameObject.Find("PlayerProfileModal(Clone)");
            Assert.Equal(Player.GetName(playerID, false), TextAt(modal, "TopPanel/Title"));
            Assert.Equal(Club.GetName(Game.GetCurrentUserClubID()), TextAt(modal, "BottomPanel/Club"));
            // The title is the player's name from Player.GetName with false, and the rating line
            // is "Rating " followed by the player's rating.
            Assert.Equal("Rating " + game.g_PlayerData[playerID].Rating, TextAt(modal, "BottomPanel/Rating"));
        }

        [Fact]
        public void MatchReportShowsTheResult() {
            Game game = TestGame.Start();
            Fixture fixture = game.g_season.Schedule.schedule[0].Fixtures[0];
            // Score and possession are set by hand on the first scheduled fixture; the report
            // shows "2 - 1" and the home club from clubid[0].
            fixture.score = new[] { 2, 1 };
            fixture.possession = new byte[] { 55, 45 };
            Modals.ShowMatchReportModal(new MatchReportScreenStackOpts { fixture = fixture });
            GameObject modal = GameObject.Find("MatchReportModal(Clone)");
            Assert.Equal("Match Report", TextAt(modal, "TopPanel/Title"));
            Assert.Equal(Club.GetName(fixture.clubid[0]), TextAt(modal, "HomeTeamName"));
            Assert.Equal("2 - 1", TextAt(modal, "Score"));
        }

        [Fact]
        public void XpToastOffersTheVideoOnlyWithoutVipAndWithAnAd() {
            Game game = TestGame.Start();
            // Runs once without VIP and once with it: the video button and the "No Thanks" label
            // appear only without VIP, and "Continue" is shown with it.
            foreach (bool vip in new[] { false, true }) {
                game.VIP = vip ? 1 : 0;
                Modals.showXPToast("win", 10);
                GameObject modal = GameObject.Find("XpRewardModal(Clone)");
                Assert.Equal(!vip, At(modal, "BottomPanel/Panel/WatchVideo").activeSelf);
                Assert.Equal(vip ? "Continue" : "No Thanks", TextAt(modal, "BottomPanel/Panel/Close/Text"));
                At(modal, "BottomPanel/Panel/Close").GetComponent<Button>().onClick.Invoke();
                // Destroy takes effect at the end of a frame, so without this frame the next
                // GameObject.Find could return the modal just closed.
                EngineHost.Frame();
            }
            game.VIP = 0;
            // With the reward ad marked as failed to load, even a player without VIP gets no video
            // button.
            Modals.rewardAdFailedToLoad = true;
            Modals.showXPToast("win", 10);
            Assert.False(At(GameObject.Find("XpRewardModal(Clone)"), "BottomPanel/Panel/WatchVideo").activeSelf);
        }

        [Fact]
        public void ConnectingToFacebookSwapsTheSlotForTheLeaderboardWithThePlayersRow() {
            // The Facebook state is reset before the game starts, so the overview shows the
            // Facebook slot rather than AddFriends.
            FB.TestReset();
            TestGame.Start();
            GameObject slots = GameObject.Find("GameCanvas/overviewScreen/Rewards/Slots");
            At(slots, "Facebook").GetComponent<Button>().onClick.Invoke();
            GameObject.Find("ConnectToFacebookModal(Clone)/BottomPanel/Connect").GetComponent<Button>().onClick.Invoke();
            // Connecting writes the Facebook user's id into prefs and swaps the Facebook slot for
            // AddFriends.
            Assert.Equal(FB.TestUser.Id, PlayerPrefs.GetString("preffacebookid"));
            Assert.True(At(slots, "AddFriends").activeSelf);
            Assert.False(At(slots, "Facebook").activeSelf);

            At(slots, "AddFriends").GetComponent<Button>().onClick.Invoke();
            EngineHost.Frames(3);
            // The player's row is found by "PlayerRow" plus the server customer id kept in prefs.
            GameObject row = GameObject.Find("FriendsLeaderboardModal(Clone)/BottomPanel/LeaderboardContainer/ScrollView/UserPanel/PlayerRow" + PlayerPrefs.GetString("prefservercid"));
            Assert.Equal(FB.TestUser.Name, TextAt(row, "PlayerContent/Name"));
            Assert.True(At(row, "PlayerContent/PlayerHighlight").activeSelf);
        }

        [Fact]
        public void SettingsSwitchTheMusic() {
            TestGame.Start();
            GameObject.Find("OverlayCanvas/SideBar/Menu/Settings").GetComponent<Button>().onClick.Invoke();
            GameObject music = GameObject.Find("SettingsModal(Clone)/BottomPanel/Music");
            // A fresh game starts with music off; one click flips both the label and
            // AudioController's flag.
            Assert.Equal("Off", TextAt(music, "Text"));
            music.GetComponent<Button>().onClick.Invoke();
            Assert.Equal("On", TextAt(music, "Text"));
            Assert.True(AudioController.Instance.musicOn);
        }

        // From the settings: the host's pack renames the club, the bundled one brings the name back; the list
        // marks the current pack, and the choice is kept and told to the server.
        [Fact]
        public void SettingsChooseTheNamePack() {
            TestGame.Start();
            // Two passes: choose pack 20 while 16 is current, then 16 while 20 is current; each
            // pass reopens Settings and the pack list because choosing a pack closes every modal,
            // as the last check in the loop shows.
            foreach (var (pack, current, team) in new[] { (20, 16, "Nethholt Rovers"), (16, 20, "Nethholt United") }) {
                TestGame.Click("OverlayCanvas/SideBar/Menu/Settings");
                TestGame.Click("SettingsModal(Clone)/BottomPanel/NamePack");
                EngineHost.Frames(2);
                GameObject packs = GameObject.Find("NamePackModal(Clone)/BottomPanel/Packs");
                // Pack20 carries the label "Shield Pack" on both passes.
                Assert.Equal("Shield Pack", TextAt(packs, "Pack20/Text"));
                Assert.True(At(packs, "Pack" + current + "/Selected").activeSelf);
                Assert.False(At(packs, "Pack" + pack + "/Selected").activeSelf);
                At(packs, "Pack" + pack).GetComponent<Button>().onClick.Invoke();
                EngineHost.Frames(3);
                Assert.Equal(team, TestGame.Text("OverlayCanvas/TopBar/TeamName"));
                Assert.Equal(pack, PlayerPrefs.GetInt("selectednamepackid"));
                // The choice is kept in the "selectednamepackid" pref and in the server record of
                // the customer whose id is in prefs.
                Assert.Equal(pack, GameServer.GetCustomer(int.Parse(PlayerPrefs.GetString("prefservercid"))).DataPackId);
                Assert.Equal(0, Modals.transform.childCount);
            }
        }

        [Fact]
        public void NewsFeedAndScoutReportShowTheirContents() {
            Game game = TestGame.Start();
            // The article is added before the modal opens, so it becomes Article0.
            game.NewsFeedData.Add(new System.Collections.Generic.Dictionary<string, string> { { "title", "Cup draw" }, { "text", "Tonight" } });
            Modals.showNewsFeedModal();
            Assert.Equal("Cup draw", TextAt(GameObject.Find("NewsFeedModal(Clone)"), "BottomPanel/Articles/Article0/Title"));

            const short opp = 2;
            // The preview is opened for club 2 with null as the second argument.
            Modals.ShowNextMatchPreviewModal(opp, null);
            GameObject report = GameObject.Find("Opposition_Report_Modal(Clone)");
            Assert.Equal(Club.GetName(opp), TextAt(report, "BottomPanel/ClubName"));
            int best = Club.GetPlayers(opp).Max(p => Player.GetRating(p));
            // The first key player's text must end with the highest rating among the opponent's
            // players.
            Assert.EndsWith(" " + best, TextAt(report, "BottomPanel/KeyPlayers/Player0"));
        }

        [Fact]
        public void ExitAsksFirst() {
            TestGame.Start();
            // Cancel must not request quit; the frame lets the first confirm modal be destroyed so
            // the second Find gets the new one, and only Confirm sets QuitRequested.
            Modals.ExitGame();
            GameObject.Find("ConfirmModal(Clone)/BottomPanel/Cancel").GetComponent<Button>().onClick.Invoke();
            EngineHost.Frame();
            Assert.False(EngineHost.QuitRequested);
            Modals.ExitGame();
            GameObject.Find("ConfirmModal(Clone)/BottomPanel/Confirm").GetComponent<Button>().onClick.Invoke();
            Assert.True(EngineHost.QuitRequested);
        }
    }
}
