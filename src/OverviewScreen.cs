/*
 * Builds and keeps up to date a club overview screen in a Unity UI. DrawOverviewScreen chooses the
 * managed or unmanaged screen object and stores it, together with the club id, in fields. It then
 * fills the reward slots, the facility panel, the next fixture, a left-hand stats panel and the
 * inbox. Update depends on that draw having run, because its half-second refresh reads the stored
 * screen to redraw the free-bonus and spotlight countdowns. The facility panel and the stats panel
 * work as carousels: their scroll buttons call switchFacilitiesScreen or CycleStatViews, which
 * draw the next view and record it in currentFacilityView or currentStatView. The stat views read
 * five dictionaries that populatePlayerStatsData refills on each draw from the season stats of the
 * current league's players.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace cyberio
{
    /// <summary>
    /// Unity component that owns the overview screen's state between draws. Its fields carry
    /// timers, the current carousel views and per-league player stats from one frame or button
    /// click to the next. The scene objects it edits are located by transform path, so a renamed or
    /// moved child in the prefab makes the matching Find return null and the call that uses it
    /// fail.
    /// </summary>
    public class OverviewScreen : MonoBehaviour
    {

        /// <summary>
        /// Sprites set in the Inspector. PopulateIndividualFacility uses them as full, half and
        /// empty stars when it shows a facility's upgrade progress.
        /// </summary>
        public Sprite goldStarImg;
        public Sprite halfGoldStarImg;
        public Sprite noStarImg;

        /// <summary>
        /// Static, so every instance shares it. Awake assigns it on each run from the "UI" object
        /// in the scene.
        /// </summary>
        private static UI ui = null;
        private GameObject overviewScreen;
        private InboxScreen inboxScreen;
        private ShopScreen shopScreen;
        private DateTime currentDateTime;
        /// <summary>
        /// Timestamp in seconds after which the free bonus can be opened: freePackDate plus 14400.
        /// The countdown compares it with a server-adjusted timestamp in the same units.
        /// </summary>
        private int freePackTimer1;

        /// <summary>
        /// Starts true. DrawFreeBonus sets it to false when no free-pack date is known yet, and
        /// updateFreePackCountDown then computes freePackTimer1 on the first tick after a date
        /// arrives and sets it back to true.
        /// </summary>
        private bool freePackTimersInitialised = true;
        /// <summary>
        /// Records which pack the video slot stands for. The countdown switches it between
        /// FreeRetailPack and RewardAdRetailPack, and RewardAdPackBtnHandler reads it to choose
        /// between showing a reward video and opening the bonus modal.
        /// </summary>
        private int PackID = (int)Game.PackIDs.FreeRetailPack;

        /// <summary>
        /// Seconds accumulated since the last timer refresh. Update resets it to 0 on each refresh,
        /// so the countdowns redraw about twice a second instead of every frame.
        /// </summary>
        private float timeSinceLastTimerUpdate;
        private int _newsFeedCount, _messagePanelCount, msgReadCount;

        private DateTime TimerEnd;
        /// <summary>
        /// Working values for updateSpotlightCountdown. updateFreePackCountDown declares locals
        /// with the same names, and those locals hide these fields, so the free-pack countdown
        /// leaves them unchanged.
        /// </summary>
        private float delta, days, hours, minutes, seconds;

        /// <summary>
        /// Club whose overview is drawn. DrawOverviewScreen replaces an argument of 0 with the
        /// current user's managed club, so after a draw this always holds a real club id used by
        /// the fixture, league table and player-stat views.
        /// </summary>
        private short clubID;

        private enum FacilitiesView
        {
            Training,
            Stadium,
            Scout,
            youth
        }

        /// <summary>
        /// updateSpotlight is raised by updateSpotlightCountdown at the turn of the hour and
        /// lowered by Update once the spotlight has been redrawn, so each trigger redraws the
        /// spotlight only once.
        /// </summary>
        private bool updateSpecialOffer, updateSpotlight;
        private DateTime regDate;
        private static bool hasCrossPlatformBeenShown = false;

        /// <summary>
        /// Facility shown in the facility carousel. DrawOverviewScreen resets it to Training,
        /// matching its DrawTrainingView call, and switchFacilitiesScreen advances it.
        /// </summary>
        private OverviewScreen.FacilitiesView currentFacilityView;

        /// <summary>
        /// True only when the last DrawTransferOverview drew at least one row. DrawOverviewScreen
        /// and CycleStatViews use it to skip the transfers view and go to the league table when
        /// there is nothing to show.
        /// </summary>
        private bool drawnTransferOverview = false;
        /// <summary>
        /// Makes sure the free-bonus ball's animator Offset is written only once for the lifetime
        /// of this component.
        /// </summary>
        private bool offsetSet = false;
        /// <summary>
        /// lastPulsing1 holds the last Pulsing value written to the free-bonus ball's animator. The
        /// countdown writes the animator only when the value changes, not on every tick.
        /// </summary>
        private bool lastPulsing1 = false, lastPulsing2 = false;

        // Header of stats container to display
        private enum StatsView
        {
            Transfers,
            LeagueTable,
            GoalScorers,
            BestAVP,
            MostAssists,
            MostMoM,
            YC,
            RC,
            CleanSheets
        }

        /// <summary>
        /// Panel now shown in the stats carousel. CycleStatViews switches on it to decide which
        /// view comes next in each direction.
        /// </summary>
        private OverviewScreen.StatsView currentStatView;
        private bool stateChange = false;

        /// <summary>
        /// Keyed by player id. Each value is a four-item list: [stat total, App, club id, SubApp],
        /// all held as floats. DrawStatsData sorts on item 0 and casts item 2 back to a short club
        /// id.
        /// </summary>
        private Dictionary<int, List<float>> goalScorers = new Dictionary<int, List<float>>();
        private Dictionary<int, List<float>> assists = new Dictionary<int, List<float>>();
        private Dictionary<int, List<float>> MoMList = new Dictionary<int, List<float>>();
        private Dictionary<int, List<float>> YellowCards = new Dictionary<int, List<float>>();
        private Dictionary<int, List<float>> RedCards = new Dictionary<int, List<float>>();

        void Start() { }

        /// <summary>
        /// Runs every frame. The timer refreshes go through a half-second gate, but the spotlight
        /// flag is checked on every frame. Both timer calls read the screen objects set by
        /// DrawOverviewScreen.
        /// </summary>
        void Update()
        {
            // With frames of about 0.016 s the accumulator passes 0.5 after around 32 frames. That
            // frame refreshes both countdowns and adds no deltaTime, so counting starts again from
            // 0 on the next frame.
            if (this.timeSinceLastTimerUpdate > 0.5f)
            {
                currentDateTime = DateTime.UtcNow;
                this.timeSinceLastTimerUpdate = 0;

                // Refresh Spotlight Timer
                updateSpotlightCountdown();
                // Refresh Free pack Timer
                updateFreePackCountDown();
            }
            else
            {
                this.timeSinceLastTimerUpdate += Time.deltaTime;
            }

            DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Set by updateSpotlightCountdown when the hour rolls over. The spotlight slot is
            // redrawn once, and the flag is then cleared so the next frames do nothing until the
            // next hour.
            if (updateSpotlight)
            {
                shopScreen.ShowSpotlight(1, this.overviewScreen);
                updateSpotlight = false;
            }



        }
        /// <summary>
        /// Awake runs before any Start or draw call. It finds the scene's UI component and creates
        /// the inbox and shop helpers that DrawOverviewScreen and Update call later.
        /// </summary>
        void Awake()
        {
            ui = GameObject.Find("UI").GetComponent<UI>();
            this.inboxScreen = new InboxScreen();
            this.shopScreen = new ShopScreen();
        }

        /// <summary>
        /// Both branches translate the same OVERVIEW entry of UI.screens, so the result is
        /// identical on desktop and mobile.
        /// </summary>
        public void InitOverviewScreen()
        {
            if (!Game.isDesktop)
            {
                GameObject screen = UI.screens[UI.Screens.OVERVIEW];
                TranslateOverviewScreen(screen);
            }
            else
            {
                GameObject screen = UI.screens[UI.Screens.OVERVIEW];
                TranslateOverviewScreen(screen);
            }
        }

        /// <summary>
        /// Static, so it can label any overview screen instance. It only replaces header texts with
        /// Translation strings and does not touch the data rows.
        /// </summary>
        public static void TranslateOverviewScreen(GameObject screen)
        {
            screen.transform.Find("CentreElements/NextFixture/Header/Text").GetComponent<Text>().text = Translation.GetText("next-fixture");
            screen.transform.Find("RightElements/Inbox/InboxContainer/Inbox/Text").GetComponent<Text>().text = Translation.GetText("inbox");
            screen.transform.Find("CentreElements/Facilities/Header/Text").GetComponent<Text>().text = Translation.GetText("facilities");
            screen.transform.Find("LeftElements/Stats/Container/LeagueTable/LeagueContainer/LeagueTableHeader/ClubName").GetComponent<Text>().text = Translation.GetText("club");
            screen.transform.Find("LeftElements/Stats/Container/LeagueTable/LeagueContainer/LeagueTableHeader/games-played").GetComponent<Text>().text = Translation.GetText("p");
            screen.transform.Find("LeftElements/Stats/Container/LeagueTable/LeagueContainer/LeagueTableHeader/goal-difference").GetComponent<Text>().text = Translation.GetText("gd");
            screen.transform.Find("LeftElements/Stats/Container/LeagueTable/LeagueContainer/LeagueTableHeader/points").GetComponent<Text>().text = Translation.GetText("pts");
        }

        /// <summary>
        /// Full redraw of the overview. Passing 0 (the default) shows the user's managed club on
        /// the "overviewScreen" object; any other id shows that club on "unmanagedOverviewScreen"
        /// with finances hidden. It stores the screen and club id in fields first, because every
        /// helper called later reads them. It then fills the reward slots, facilities, next fixture
        /// and stats. After that it refreshes the inbox and news panel count, restyles the top-bar
        /// button when a special offer applies, and finally redraws the free bonus and spotlight
        /// slots.
        /// </summary>
        public void DrawOverviewScreen(short clubid = 0)
        {
            Debug.Log("DrawOverviewScreen()");

            ModalController.Instance().RefreshInboxModal();

            currentFacilityView = FacilitiesView.Training;

            // GameObject.Find only returns active objects and searches the whole scene, not just
            // this screen. It can therefore match the AddFriends slot on whichever overview object
            // is active at the time, and gets null when none is active.
            GameObject addFriendsRewardSlot = GameObject.Find("Rewards/Slots/AddFriends");

            var previousFacebookID = PlayerPrefs.GetString("prefpreviousfacebookid");

            if (addFriendsRewardSlot)
            {
                addFriendsRewardSlot.SetActive(false);
            }

            // Any stored previous id other than "0" also hides the Facebook reward slot found by
            // the same scene-wide search.
            if (previousFacebookID != "0")
            {
                GameObject RewardsfacebookSlot = GameObject.Find("Rewards/Slots/Facebook");

                if (RewardsfacebookSlot)
                {
                    RewardsfacebookSlot.SetActive(false);
                }
            }

            GameObject CanvasObj = UI.GetInstance().gameCanvas;

            // clubid 0 stands for the user's own club. Example: DrawOverviewScreen() looks up
            // ManagedClub[g_currUser].ClubID and draws finances, while DrawOverviewScreen(42)
            // keeps 42 and uses the unmanaged screen.
            clubID = clubid;
            if (clubID == 0)
            {
                overviewScreen = CanvasObj.transform.Find("overviewScreen").gameObject;
                clubID = Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;

                DrawFinances(overviewScreen);
            }
            else
            {
                overviewScreen = CanvasObj.transform.Find("unmanagedOverviewScreen").gameObject;
                // The Finances object is deactivated before its BoardConfidence child. With the
                // parent inactive the child is already hidden, so the second call only resets the
                // child's own active flag.
                overviewScreen.transform.Find("OverviewContainer/Finances").gameObject.SetActive(false);
                overviewScreen.transform.Find("OverviewContainer/Finances/BoardConfidence").gameObject.SetActive(false);
            }

            // A stored "preffacebookid" other than "0" (compared in lower case) counts as
            // connected: the connect slot is hidden and, off desktop, the AddFriends slot is shown
            // with its invite button and gift counter.
            if (PlayerPrefs.HasKey("preffacebookid") && PlayerPrefs.GetString("preffacebookid").ToLower() != "0")
            {
                Game game = Game.instance;

                GameObject rewardsFacebook = overviewScreen.transform.Find("Rewards/Slots/Facebook").gameObject;
                rewardsFacebook.SetActive(false);

                if (Game.isDesktop == false)
                {
                    GameObject rewardsAddFriends = overviewScreen.transform.Find("Rewards/Slots/AddFriends").gameObject;
                    rewardsAddFriends.SetActive(true);
                }

                // Looked up again by path, so on desktop the slot is still relabelled and given a
                // listener even though this branch leaves it in its current active state.
                GameObject addFriendsSlot = overviewScreen.transform.Find("Rewards/Slots/AddFriends").gameObject;

                // Update Title to how many friends are on the leaderboard
                addFriendsSlot.transform.Find("Image/Title").GetComponent<Text>().text = Translation.GetText("friends-leaderboard");

                var btnFriends = addFriendsSlot.GetComponent<Button>();
                // Listeners are cleared before a new one is added. DrawOverviewScreen runs on
                // every visit, and without the clear each visit would add one more handler, so a
                // single tap would open the invite modal several times.
                btnFriends.onClick.RemoveAllListeners();

                btnFriends.onClick.AddListener(delegate { ModalController.Instance().FacebookInviteModal(); });

                // Update number of pending gifts waiting
                if (!Game.isDesktop)
                {
                    // With zero gifts the "ball" counter is hidden. With, for example, 3 gifts it
                    // is shown with the text "3".
                    if (game.GiftsWaiting == 0)
                    {
                        addFriendsSlot.transform.Find("ball").gameObject.SetActive(false);
                    }
                    else
                    {
                        addFriendsSlot.transform.Find("ball").gameObject.SetActive(true);
                        addFriendsSlot.transform.Find("ball/MessageBlob/Text").GetComponent<Text>().text = game.GiftsWaiting.ToString();
                    }
                }
            }
            else
            {
                // Not connected: the AddFriends slot is hidden and the connect slot is shown with
                // a pulsing animation. The slot's button is then hidden on desktop and for one
                // specific application identifier combined with the stored country code CN;
                // everywhere else it opens the connect modal.
                bool playAnimation = true;

                GameObject rewardsAddFriends = overviewScreen.transform.Find("Rewards/Slots/AddFriends").gameObject;
                rewardsAddFriends.SetActive(false);

                GameObject rewardsFacebook = overviewScreen.transform.Find("Rewards/Slots/Facebook").gameObject;
                rewardsFacebook.SetActive(true);

                // TemplateReplace fills the "Facebook" placeholder in the translated text with the
                // literal word, so the service name is never itself translated.
                rewardsFacebook.transform.Find("Image/Title").GetComponent<Text>().text = Translation.TemplateReplace(Translation.GetText("connect-to-facebook"),
                                                                                                     new Dictionary<string, string>{
                                                                                                           { "Facebook", "Facebook" } });

                rewardsFacebook.GetComponent<Animator>().SetBool("Pulsing", playAnimation);
                Button btnFacebook = overviewScreen.transform.Find("Rewards/Slots/Facebook").GetComponent<Button>();
                if (Game.isDesktop)
                {
                    btnFacebook.gameObject.SetActive(false);
                }
                else if (Application.identifier.Contains("com.jallevik.cyberio") && PlayerPrefs.GetString("prefcountrycode") == "CN")
                {
                    btnFacebook.gameObject.SetActive(false);
                }
                else
                {
                    btnFacebook.onClick.RemoveAllListeners();
                    btnFacebook.onClick.AddListener(delegate { ModalController.Instance().ConnectToFacebookModal(); });
                }

            }

            DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            // The training view is drawn to match currentFacilityView, which was reset to Training
            // above, so the first scroll from either side starts from a known view.
            DrawTrainingView(overviewScreen);

            DrawNextFixture(overviewScreen);

            // The transfers view is tried first. It only sets drawnTransferOverview when a
            // qualifying transfer exists; otherwise the league table replaces it in the same panel
            // and becomes the carousel's current view.
            DrawTransferOverview();
            if (!drawnTransferOverview)
            {
                DrawLeagueTable();
                currentStatView = StatsView.LeagueTable;
            }

            // Registers the stats scroll listeners and refills the player-stat dictionaries that
            // the goal, assist, MoM and card views read later.
            DrawStatistics();

            InitialiseFaciltiesOnclicks();

            inboxScreen.DrawInboxOverviewScreen();
            // The news carousel is capped at three panels. Example: 5 articles gives 3, 2 gives 2,
            // and 0 gives 0. The article index restarts at the first one.
            ModalController.Instance().currentMaxInfoPanels = Game.instance.NewsFeedData.Count > 3 ? 3 : Game.instance.NewsFeedData.Count;
            ModalController.Instance().currentNewsArticle = 0;

            // Draw Special offer if this is the peak season or the pre season (not in minor countries)
            updateSpecialOffer = false;
            // The offer is only shown off desktop and when Game.CanHaveSpecialOffer allows it.
            // updateSpecialOffer is cleared first so that a value from an earlier draw does not
            // carry over.
            if (Game.CanHaveSpecialOffer() && !Game.isDesktop)
            {
                updateSpecialOffer = true;
            }

            if (updateSpecialOffer)
            {
                // The top bar lives on a separate "OverlayCanvas" object, so it is found through
                // the scene rather than under this screen. Its button is relabelled, recoloured
                // and pointed at the shop front.
                GameObject topBar = GameObject.Find("OverlayCanvas").transform.Find("TopBar").gameObject;
                topBar.transform.Find("UpgradeBtn/Text").GetComponent<Text>().text = Translation.GetText("special-offer");
                topBar.transform.Find("UpgradeBtn/Text").GetComponent<Text>().resizeTextForBestFit = true;
                topBar.transform.Find("UpgradeBtn").GetComponent<Image>().color = Helpers.HexToColour("8630C5FF");
                topBar.transform.Find("UpgradeBtn").GetComponent<Button>().onClick.RemoveAllListeners();
                topBar.transform.Find("UpgradeBtn").GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().ChangeScreen(UI.Screens.SHOP, ShopScreen.ScreenTypes.Front); });
            }

            overviewScreen.transform.Find("Rewards/Slots/Spotlight/Image/Title").GetComponent<Text>().text = Translation.GetText("spotlight");
            Button spotlightbtn = overviewScreen.transform.Find("Rewards/Slots/Spotlight").GetComponent<Button>();
            spotlightbtn.onClick.RemoveAllListeners();

            spotlightbtn.onClick.AddListener(delegate { UI.GetInstance().ChangeScreen(UI.Screens.SHOP, ShopScreen.ScreenTypes.Spotlight); });

            // All four card objects of the spotlight slot are reactivated before ShowSpotlight
            // redraws the slot.
            overviewScreen.transform.Find("Rewards/Slots/Spotlight/cards/card").gameObject.SetActive(true);
            overviewScreen.transform.Find("Rewards/Slots/Spotlight/cards/card (3)").gameObject.SetActive(true);
            overviewScreen.transform.Find("Rewards/Slots/Spotlight/cards/card (2)").gameObject.SetActive(true);
            overviewScreen.transform.Find("Rewards/Slots/Spotlight/cards/card (1)").gameObject.SetActive(true);

            // Sets up the free-bonus slot and freePackTimer1, which the countdown in Update relies
            // on from the next refresh onward.
            DrawFreeBonus(overviewScreen);

            overviewScreen.transform.Find("Rewards/Slots/Spotlight/Image/Title").GetComponent<Text>().text = Translation.GetText("spotlight");

            // This is just a refresh in case they go from the spotlight overviewscreen to the shop and back again the spotlight slot doesnt get reset
            shopScreen.ShowSpotlight(1, this.overviewScreen);
        }

        /// <summary>
        /// Labels the free-cash slot. Its path differs on desktop, where the slot sits under
        /// "Rewards/Slots" and keeps its OfflineImage inside "Image"; on mobile it sits under
        /// "CentreElements". The offline marker is shown only when no free-pack date is known
        /// (freePackDate 0). Nothing here hides the marker again.
        /// </summary>
        public void DrawFreeCash(GameObject overviewScreen)
        {
            GameObject rewardsFreeCash = Game.isDesktop ? overviewScreen.transform.Find("Rewards/Slots/FreeCash").gameObject : overviewScreen.transform.Find("CentreElements/Rewards/Slots/FreeCash").gameObject;
            rewardsFreeCash.transform.Find("Image/Title").GetComponent<Text>().text = Translation.GetText("free-cash");

            // For one specific application identifier the slot picture is replaced with a sprite
            // loaded from Resources.
            if (Application.identifier == "com.jallevik.cyberio")
            {
                rewardsFreeCash.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("ChinaShop/greencash1");
            }

            if (Game.instance.freePackDate == 0)
            {
                if (Game.isDesktop)
                {
                    rewardsFreeCash.transform.Find("Image/OfflineImage").gameObject.SetActive(true);
                }
                else
                {
                    rewardsFreeCash.transform.Find("OfflineImage").gameObject.SetActive(true);

                }
            }
        }

        /// <summary>
        /// Wires the facility header's scroll buttons to switchFacilitiesScreen. Existing listeners
        /// are removed first so that repeated draws leave one handler per button.
        /// </summary>
        private void InitialiseFaciltiesOnclicks()
        {
            GameObject FacilitiesContainer = overviewScreen.transform.Find("CentreElements/Facilities").gameObject;

            FacilitiesContainer.transform.Find("Header/LeftScroll").GetComponent<Button>().onClick.RemoveAllListeners();
            FacilitiesContainer.transform.Find("Header/RightScroll").GetComponent<Button>().onClick.RemoveAllListeners();

            FacilitiesContainer.transform.Find("Header/LeftScroll").GetComponent<Button>().onClick.AddListener(delegate { switchFacilitiesScreen(false); });
            FacilitiesContainer.transform.Find("Header/RightScroll").GetComponent<Button>().onClick.AddListener(delegate { switchFacilitiesScreen(true); });
        }

        /// <summary>
        /// Moves the facility carousel one step and records the new view. To the right the order is
        /// Training, Stadium, Scout, youth, then back to Training; to the left it runs the other
        /// way. Example: from Scout, right draws youth and left draws Stadium. Each Draw*View call
        /// also decides which containers are visible.
        /// </summary>
        private void switchFacilitiesScreen(bool cycleRight)
        {
            GameObject FacilitiesContainer = overviewScreen.transform.Find("CentreElements/Facilities/FacilitiesContainer").gameObject;
            GameObject TrainingContainer = FacilitiesContainer.transform.Find("TrainingContainer").gameObject;
            GameObject ScoutContainer = FacilitiesContainer.transform.Find("ScoutContainer").gameObject;
            GameObject YouthContainer = FacilitiesContainer.transform.Find("YouthContainer").gameObject;
            GameObject StadiumContainer = FacilitiesContainer.transform.Find("StadiumContainer").gameObject;

            switch (currentFacilityView)
            {
                case FacilitiesView.Training:
                    if (cycleRight)
                    {
                        DrawStadiumView(overviewScreen);
                        currentFacilityView = FacilitiesView.Stadium;
                    }
                    else
                    {
                        DrawYouthView(overviewScreen);
                        currentFacilityView = FacilitiesView.youth;
                    }
                    break;
                case FacilitiesView.Stadium:
                    if (cycleRight)
                    {
                        DrawScoutView(overviewScreen);
                        currentFacilityView = FacilitiesView.Scout;
                    }
                    else
                    {
                        DrawTrainingView(overviewScreen);
                        currentFacilityView = FacilitiesView.Training;
                    }
                    break;
                case FacilitiesView.Scout:
                    if (cycleRight)
                    {
                        DrawYouthView(overviewScreen);
                        currentFacilityView = FacilitiesView.youth;
                    }
                    else
                    {
                        DrawStadiumView(overviewScreen);
                        currentFacilityView = FacilitiesView.Stadium;
                    }
                    break;
                case FacilitiesView.youth:
                    if (cycleRight)
                    {
                        DrawTrainingView(overviewScreen);
                        currentFacilityView = FacilitiesView.Training;
                    }
                    else
                    {
                        DrawScoutView(overviewScreen);
                        currentFacilityView = FacilitiesView.Scout;
                    }
                    break;
            }
        }

        /// <summary>
        /// Resets the free-bonus slot: title and open texts, a click handler that opens the bonus
        /// modal, both balls recoloured, and the unlock time freePackTimer1. Off desktop it also
        /// points the video slot at RewardAdPackBtnHandler. With freePackDate 0 it shows the
        /// offline marker and marks the timer as not initialised, so the countdown computes it
        /// later.
        /// </summary>
        public void DrawFreeBonus(GameObject overviewScreen)
        {
            GameObject rewardsFreeBonus = null;
            rewardsFreeBonus = overviewScreen.transform.Find("Rewards/Slots/FreeBonus").gameObject;

            rewardsFreeBonus.transform.Find("Image/Title").GetComponent<Text>().text = Translation.GetText("free-bonus");
            rewardsFreeBonus.transform.Find("OpenImage/OpenText").GetComponent<Text>().text = Translation.GetText("open");

            Button btnFreeBonus = rewardsFreeBonus.GetComponent<Button>();
            btnFreeBonus.onClick.RemoveAllListeners();

            btnFreeBonus.onClick.AddListener(delegate { FreePackBtnHandler(); });

            rewardsFreeBonus.transform.Find("ball").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");
            rewardsFreeBonus.transform.Find("ball (1)").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");

            // The unlock time is freePackDate plus 14400 in the same seconds-based units as the
            // countdown's timestamp. Example: freePackDate 1000000 gives freePackTimer1 1014400.
            freePackTimer1 = (Game.instance.freePackDate + 14400);

            GameObject rewardsFreeBonusVid = null;

            if (!Game.isDesktop)
            {
                rewardsFreeBonusVid = overviewScreen.transform.Find("Rewards/Slots/FreeBonusVid").gameObject;

                btnFreeBonus = rewardsFreeBonusVid.GetComponent<Button>();

                btnFreeBonus.onClick.RemoveAllListeners();

                btnFreeBonus.onClick.AddListener(delegate { RewardAdPackBtnHandler(); });
            }

            // ***********************   Free Bonus Time  *************************
            // Load in time to display
            if (Game.instance.freePackDate == 0)
            {
                // Returning here leaves the slot in its offline look until updateFreePackCountDown
                // sees a non-zero date and sets up the timer itself.
                freePackTimersInitialised = false;
                rewardsFreeBonus.transform.Find("OfflineImage").gameObject.SetActive(true);
                return;
            }
            else
            {
                freePackTimersInitialised = true;
            }
        }

        /// <summary>
        /// The argument 1 is passed unchanged to ShowFreeBonusModal. The regular free-bonus slot
        /// and the video slot's fallback both open this same modal.
        /// </summary>
        private void FreePackBtnHandler()
        {
            ModalController.Instance().ShowFreeBonusModal(1);
        }

        /// <summary>
        /// freePackTimer1 - 14400 equals the freePackDate used to set the timer, so the video plays
        /// only while the countdown has marked the slot as RewardAdRetailPack and no reward video
        /// has been claimed since that date. Otherwise the tap opens the free-bonus modal as the
        /// regular slot does.
        /// </summary>
        private void RewardAdPackBtnHandler()
        {
            // Show reward ad video if Free Bonus is still locked, ball glows amber if already opened Free Bonus
            if (PackID == (int)Game.PackIDs.RewardAdRetailPack && (Game.instance.RewardVideoFreePackDate < freePackTimer1 - 14400))
            {
                AdsController.Instance.ShowRewardVideo(RewardVideoType.ExtraFreePackReward);
                return;
            }

            ModalController.Instance().ShowFreeBonusModal(1);
        }


        /// <summary>
        /// Called by Update about every half second. It decides whether the free bonus is offline,
        /// available or counting down, stores that as Game.instance.freePackState, and sets the
        /// slot's images, timers, colours and animations to match. It reads the overviewScreen
        /// field, so DrawOverviewScreen must have run first.
        /// </summary>
        public void updateFreePackCountDown()
        {
            // Seconds since Game.instance.epochStart on the device clock, shifted by
            // serverTimeDifference so it can be compared with server-issued pack dates.
            int timestamp = (int)(System.DateTime.UtcNow - Game.instance.epochStart).TotalSeconds + Game.instance.serverTimeDifference;

            GameObject rewardsFreeBonus = null;
            rewardsFreeBonus = overviewScreen.transform.Find("Rewards/Slots/FreeBonus").gameObject;

            GameObject rewardsFreeBonusVid = null;
            if (!Game.isDesktop)
            {
                rewardsFreeBonusVid = overviewScreen.transform.Find("Rewards/Slots/FreeBonusVid").gameObject;
            }

            // The offline marker is hidden on every tick and shown again only by the offline
            // branch below, so it disappears on the first tick after a pack date arrives.
            rewardsFreeBonus.transform.Find("OfflineImage").gameObject.SetActive(false);

            bool isPulsing1 = false;
            // Lazy setup for when DrawFreeBonus ran before any pack date was known. The first tick
            // with a non-zero date computes the unlock time once, and later ticks keep it.
            if ((Game.instance.freePackDate != 0) && (!freePackTimersInitialised))
            {
                freePackTimer1 = (Game.instance.freePackDate + 14400);
                freePackTimersInitialised = true;
            }

            // Restore fade of Free Bonus vid button before enabling the button click function
            // Enable Reward ad video button if Free Bonus is available and timer has expired
            if (rewardsFreeBonusVid != null)
            {
                // The video slot is faded and disabled on every tick. Only the waiting branch
                // below can enable it again, so in the offline and available states it always
                // stays disabled.
                rewardsFreeBonusVid.transform.Find("fade").gameObject.SetActive(true);
                rewardsFreeBonusVid.GetComponent<Button>().interactable = false;
            }

            if (Game.instance.freePackDate == 0)
            {
                // No pack date: both balls take the inactive colour, the timers and open image are
                // hidden, and the video slot stops pulsing.
                Game.instance.freePackState = Game.PackState.Offline;
                    
                rewardsFreeBonus.transform.Find("ball (1)").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");
                rewardsFreeBonus.transform.Find("ball").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");
                rewardsFreeBonus.transform.Find("OfflineImage").gameObject.SetActive(true);
                rewardsFreeBonus.transform.Find("OpenImage").gameObject.SetActive(false);
                rewardsFreeBonus.transform.Find("Image").gameObject.SetActive(true);
                rewardsFreeBonus.transform.Find("Image/hmTimer").gameObject.SetActive(false);
                rewardsFreeBonus.transform.Find("Image/sTimer").gameObject.SetActive(false);
                
                if (rewardsFreeBonusVid != null)
                {
                    rewardsFreeBonusVid.GetComponent<Animator>().SetBool("Pulsing", false);
                }
            }
            else if (timestamp > freePackTimer1) //can open pack
            {
                // Unlock time passed: the slot switches to its open image, the ball takes the
                // highlight colour and starts pulsing, and PackID goes back to the regular pack,
                // which also turns off the video path in RewardAdPackBtnHandler.
                PackID = (int)Game.PackIDs.FreeRetailPack;
                    
                rewardsFreeBonus.transform.Find("ball").GetComponent<Image>().color = Helpers.HexToColour("E3CC70FF");
                isPulsing1 = true;
                Game.instance.freePackState = Game.PackState.PackAvailable;

                rewardsFreeBonus.transform.Find("OpenImage").gameObject.SetActive(true);
                rewardsFreeBonus.transform.Find("Image").gameObject.SetActive(false);
                rewardsFreeBonus.transform.Find("Image/hmTimer").gameObject.SetActive(false);
                rewardsFreeBonus.transform.Find("Image/sTimer").gameObject.SetActive(false);
                if (rewardsFreeBonusVid != null)
                {
                    rewardsFreeBonusVid.GetComponent<Animator>().SetBool("Pulsing", false);
                }
            }
            else
            {
                // Still waiting: the countdown to freePackTimer1 is shown as hours:minutes in
                // hmTimer and .seconds in sTimer.
                Game.instance.freePackState = Game.PackState.WaitForNextPack;

                rewardsFreeBonus.transform.Find("ball (1)").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");
                rewardsFreeBonus.transform.Find("ball").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");

                // Example: 5025 seconds remaining gives days 0, hours 1, then 1425 left, minutes
                // 23, then 45 left, seconds 45. hmTimer shows "1:23" and sTimer ".45". The hours
                // value is taken modulo 24, so whole days are not part of the text.
                float delta = Mathf.Abs(timestamp - freePackTimer1);
                float days = Mathf.Floor(delta / 86400);
                delta -= days * 86400;
                float hours = (Mathf.Floor(delta / (3600)) % 24);
                delta -= hours * 3600;
                float minutes = Mathf.Floor(delta / 60) % 60;
                delta -= minutes * 60;
                float seconds = Mathf.Floor(delta % 60);

                rewardsFreeBonus.transform.Find("OpenImage").gameObject.SetActive(false);
                rewardsFreeBonus.transform.Find("Image").gameObject.SetActive(true);
                rewardsFreeBonus.transform.Find("Image/hmTimer").gameObject.SetActive(true);
                rewardsFreeBonus.transform.Find("Image/sTimer").gameObject.SetActive(true);
                rewardsFreeBonus.transform.Find("Image/sTimer").GetComponent<Text>().text = "." + seconds.ToString("00");
                rewardsFreeBonus.transform.Find("Image/hmTimer").GetComponent<Text>().text = hours.ToString("0") + ":" + minutes.ToString("00");

                // While waiting, off desktop, the video slot is unlocked if no reward video has
                // been claimed since freePackDate (freePackTimer1 - 14400). It loses the fade,
                // becomes clickable, turns PackID into the video pack and starts pulsing.
                if (!Game.isDesktop && (Game.instance.RewardVideoFreePackDate < (freePackTimer1 - 14400)))
                {
                    rewardsFreeBonusVid.transform.Find("fade").gameObject.SetActive(false);
                    PackID = (int)Game.PackIDs.RewardAdRetailPack;
                    rewardsFreeBonusVid.GetComponent<Button>().interactable = true;

                    // Pulsing is only written when it is currently off, so the animator is not
                    // written again on every half-second tick.
                    if (!rewardsFreeBonusVid.GetComponent<Animator>().GetBool("Pulsing"))
                    {//Activate animation for Reward ad video button
                        rewardsFreeBonusVid.GetComponent<Animator>().SetBool("Pulsing", true);
                    }
                }
            }

            // The ball's animator gets Offset 0.2 on the first tick only; offsetSet keeps it from
            // being written again.
            if (!offsetSet)
            {
                rewardsFreeBonus.transform.Find("ball").GetComponent<Animator>().SetFloat("Offset", 0.2f);
                offsetSet = true;
            }

            // lastPulsing1 starts false, so nothing is written until the pack first becomes
            // available. After that the animator is written only on each change between available
            // and not available.
            if (isPulsing1 != lastPulsing1)
            {
                lastPulsing1 = isPulsing1;
                rewardsFreeBonus.transform.Find("ball").GetComponent<Animator>().SetBool("Pulsing", isPulsing1);
            }

        }

        /// <summary>
        /// Shows the time left until the next full UTC hour as mm:ss and raises updateSpotlight
        /// when that time reaches zero. The text it writes is found through
        /// UI.GetInstance().overviewScreen, not through this component's screen field.
        /// </summary>
        public void updateSpotlightCountdown()
        {
            // Refresh Spotlight Timer
            currentDateTime = DateTime.UtcNow;

            // TimerEnd is the start of the current UTC hour. currentDateTime - TimerEnd is
            // therefore the number of seconds elapsed in this hour, from 0 to 3599.
            TimerEnd = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, currentDateTime.Hour, 0, 0, DateTimeKind.Utc);
            // Example at 10:15:30: 930 seconds elapsed gives timestamp -85470 and delta 85470.
            // Days is 0, hours is 23 and leaves 2670, minutes is 44 and leaves 30, seconds is 30.
            // The timer reads "44:30", the time left until 11:00. Hours are computed but not
            // shown.
            int timestamp = (int)(currentDateTime - TimerEnd).TotalSeconds - 86400;
            delta = Mathf.Abs(timestamp);
            days = Mathf.Floor(delta / 86400);
            delta -= days * 86400;
            hours = ((Mathf.Floor(delta / (3600)) % 24));
            delta -= hours * 3600;
            hours += days * 24;
            minutes = Mathf.Floor(delta / 60) % 60;
            delta -= minutes * 60;
            seconds = Mathf.Floor(delta % 60);

            Text spotlightTimer = UI.GetInstance().overviewScreen.transform.Find("overviewScreen/Rewards/Slots/Spotlight/Image/Timer").GetComponent<Text>();
            spotlightTimer.text = minutes.ToString("00") + ":" + seconds.ToString("00");

            // At exactly the hour (0 seconds elapsed) delta is 86400, which becomes days 1 with
            // minutes and seconds 0, so the refresh fires. Because refreshes run about every half
            // second, the check covers both 0 and 1 seconds so the turn of the hour is not
            // skipped.
            if (minutes == 0 && seconds >= 0 && seconds <= 1)
            {
                updateSpotlight = true;
                Debug.Log("UpdateSpotlight timer refresh");
            }
        }

        /// <summary>
        /// Shows only the training container, fills it from the training facility data, and
        /// refreshes the count blobs. Its button opens the TRAINING screen.
        /// </summary>
        public void DrawTrainingView(GameObject overviewScreen)
        {
            GameObject FacilitiesContainer = overviewScreen.transform.Find("CentreElements/Facilities/FacilitiesContainer").gameObject;
            // Only draw the one currently cycled in

            GameObject TrainingContainer = FacilitiesContainer.transform.Find("TrainingContainer").gameObject;
            GameObject ScoutContainer = FacilitiesContainer.transform.Find("ScoutContainer").gameObject;
            GameObject YouthContainer = FacilitiesContainer.transform.Find("YouthContainer").gameObject;
            GameObject StadiumContainer = FacilitiesContainer.transform.Find("StadiumContainer").gameObject;
            ScoutContainer.SetActive(false);
            YouthContainer.SetActive(false);
            StadiumContainer.SetActive(false);
            TrainingContainer.SetActive(true);

            PopulateIndividualFacility(FacilitiesContainer.transform.Find("TrainingContainer").gameObject, (int)Facilities.FaciltyTypes.training, Constants.Screens.TRAINING);
            UpdateFacilitiesBlobs();
        }

        /// <summary>
        /// Shows only the stadium container and fills only that container, with a button to the
        /// STADIUM screen, then refreshes the blobs.
        /// </summary>
        public void DrawStadiumView(GameObject overviewScreen)
        {
            GameObject FacilitiesContainer = overviewScreen.transform.Find("CentreElements/Facilities/FacilitiesContainer").gameObject;
            // Only draw the one currently cycled in

            GameObject TrainingContainer = FacilitiesContainer.transform.Find("TrainingContainer").gameObject;
            GameObject ScoutContainer = FacilitiesContainer.transform.Find("ScoutContainer").gameObject;
            GameObject YouthContainer = FacilitiesContainer.transform.Find("YouthContainer").gameObject;
            GameObject StadiumContainer = FacilitiesContainer.transform.Find("StadiumContainer").gameObject;

            TrainingContainer.SetActive(false);
            ScoutContainer.SetActive(false);
            YouthContainer.SetActive(false);
            StadiumContainer.SetActive(true);

            PopulateIndividualFacility(FacilitiesContainer.transform.Find("StadiumContainer").gameObject, (int)Facilities.FaciltyTypes.stadium, Constants.Screens.STADIUM);
            UpdateFacilitiesBlobs();
        }

        /// <summary>
        /// Shows only the youth container, but fills all four facility containers. Each one gets
        /// its title, progress, stars and target screen even though three of them stay hidden.
        /// </summary>
        public void DrawYouthView(GameObject overviewScreen)
        {
            GameObject FacilitiesContainer = overviewScreen.transform.Find("CentreElements/Facilities/FacilitiesContainer").gameObject;

            GameObject TrainingContainer = FacilitiesContainer.transform.Find("TrainingContainer").gameObject;
            GameObject ScoutContainer = FacilitiesContainer.transform.Find("ScoutContainer").gameObject;
            GameObject YouthContainer = FacilitiesContainer.transform.Find("YouthContainer").gameObject;
            GameObject StadiumContainer = FacilitiesContainer.transform.Find("StadiumContainer").gameObject;

            ScoutContainer.SetActive(false);
            YouthContainer.SetActive(true);
            StadiumContainer.SetActive(false);
            TrainingContainer.SetActive(false);
            PopulateIndividualFacility(FacilitiesContainer.transform.Find("TrainingContainer").gameObject, (int)Facilities.FaciltyTypes.training, Constants.Screens.TRAINING);
            
            PopulateIndividualFacility(FacilitiesContainer.transform.Find("ScoutContainer").gameObject, (int)Facilities.FaciltyTypes.scouting, Constants.Screens.SCOUTING);
            
            PopulateIndividualFacility(FacilitiesContainer.transform.Find("StadiumContainer").gameObject, (int)Facilities.FaciltyTypes.stadium, Constants.Screens.STADIUM);
            
            PopulateIndividualFacility(FacilitiesContainer.transform.Find("YouthContainer").gameObject, (int)Facilities.FaciltyTypes.youth, Constants.Screens.YOUTH);
            UpdateFacilitiesBlobs();
        }

        /// <summary>
        /// Shows only the scout container and, like DrawYouthView, fills all four facility
        /// containers before refreshing the blobs.
        /// </summary>
        public void DrawScoutView(GameObject overviewScreen)
        {
            GameObject FacilitiesContainer = overviewScreen.transform.Find("CentreElements/Facilities/FacilitiesContainer").gameObject;

            GameObject TrainingContainer = FacilitiesContainer.transform.Find("TrainingContainer").gameObject;
            GameObject ScoutContainer = FacilitiesContainer.transform.Find("ScoutContainer").gameObject;
            GameObject YouthContainer = FacilitiesContainer.transform.Find("YouthContainer").gameObject;
            GameObject StadiumContainer = FacilitiesContainer.transform.Find("StadiumContainer").gameObject;

            ScoutContainer.SetActive(true);
            YouthContainer.SetActive(false);
            StadiumContainer.SetActive(false);
            TrainingContainer.SetActive(false);
            PopulateIndividualFacility(FacilitiesContainer.transform.Find("TrainingContainer").gameObject, (int)Facilities.FaciltyTypes.training, Constants.Screens.TRAINING);
            
            PopulateIndividualFacility(FacilitiesContainer.transform.Find("ScoutContainer").gameObject, (int)Facilities.FaciltyTypes.scouting, Constants.Screens.SCOUTING);
            
            PopulateIndividualFacility(FacilitiesContainer.transform.Find("StadiumContainer").gameObject, (int)Facilities.FaciltyTypes.stadium, Constants.Screens.STADIUM);
            
            PopulateIndividualFacility(FacilitiesContainer.transform.Find("YouthContainer").gameObject, (int)Facilities.FaciltyTypes.youth, Constants.Screens.YOUTH);
            UpdateFacilitiesBlobs();
        }

        /// <summary>
        /// Updates the sidebar facility blobs through UI, then the counters on this screen. The
        /// training, scouting and youth containers each have a blob; the stadium container has none
        /// here.
        /// </summary>
        public void UpdateFacilitiesBlobs()
        {
            UI.GetInstance().UpdateFacilitiesSideBarBlobs();

            // Update Blobs
            string prefix = "overviewScreen/CentreElements/Facilities/FacilitiesContainer/";
            // Paths are resolved under the game canvas, which holds this component, and the hierarchy differs
            // on desktop. A blob that isn't found is skipped, not updated.
            if (Game.isDesktop)
            {
                prefix = "overviewScreen/Facilities/Facilities/FacilitiesContainer/";
            }
            Transform trainingFacilityBlob = transform.Find(prefix + "TrainingContainer/TrainingBlob");
            if (trainingFacilityBlob != null)
            {
                int numTrainingBlobs = Training.GetNumTraingingBlobs();
                UI.GetInstance().UpdateCountBlob(trainingFacilityBlob.gameObject, numTrainingBlobs);
            }
            Transform ScoutFacilityBlob = transform.Find(prefix + "ScoutContainer/ScoutBlob");
            if (ScoutFacilityBlob != null)
            {
                int numScoutingBlobs = Scouting.GetNumScoutingBlobs();
                UI.GetInstance().UpdateCountBlob(ScoutFacilityBlob.gameObject, numScoutingBlobs);
            }
            Transform YouthFacilityBlob = transform.Find(prefix + "YouthContainer/YouthBlob");
            if (YouthFacilityBlob != null)
            {
                int youthCount = YouthAcademy.GetNumUnviewedYouthPlayers();
                UI.GetInstance().UpdateCountBlob(YouthFacilityBlob.gameObject, youthCount);
            }
        }

        /// <summary>
        /// Fills one facility card: title, progress bar, "done / total" text, a click listener that
        /// opens screenID, and a five-star rating. The level counts are fetched a second time for
        /// the stars, so both parts show the same data.
        /// </summary>
        private void PopulateIndividualFacility(GameObject container, int facilityID, int screenID)
        {
            container.transform.Find("TitleBox/Title").GetComponent<Text>().text = Facilities.GetFaciityName(facilityID);
            int levelsCompleted = Facilities.GetFacilityLevelsUpgraded(facilityID);
            int totalLevels = Facilities.GetFacilityTotalLevels(facilityID);
            Transform progrssBarTransform = container.transform.Find("Progress");
            ProgressBar pb = progrssBarTransform.GetComponent<ProgressBar>();
            pb.maxAmount = totalLevels;
            pb.targetAmount = levelsCompleted;
            container.transform.Find("Pointstotal").GetComponent<Text>().text = levelsCompleted + " / " + totalLevels;

            container.GetComponent<Button>().onClick.RemoveAllListeners();
            container.GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().ChangeScreen(screenID); });

            // New star rating system
            int levelsDone = Facilities.GetFacilityLevelsUpgraded(facilityID);
            int levelsTotal = Facilities.GetFacilityTotalLevels(facilityID);
            GameObject stars = container.transform.Find("Rating").gameObject;
            Image[] starImages = stars.GetComponentsInChildren<Image>();
            // Fully upgraded facilities get every star gold. This also covers 0 of 0 levels, so no
            // division by a zero total happens there.
            if (levelsDone == levelsTotal)
            {
                foreach (Image starImg in starImages)
                {
                    starImg.sprite = goldStarImg;
                }
            }
            else
            {
                // Stars scale from 0.5 up to 4.5 plus the half-star bonus. Example: 3 of 10 levels
                // gives 4.5 × 0.3 = 1.35, plus 0.5 = 1.85, so star 0 is gold (≥ 1), star 1 is half
                // (≥ 1.5) and stars 2 to 4 are empty. With 0 levels done every star is empty.
                float starRating = 4.5f * (levelsDone / (float)levelsTotal);
                starRating += (levelsDone > 0) ? 0.5f : 0f;
                // Sets star images 0 to 4, as many of them as the Rating object holds.
                for (int i = 0; i < 5 && i < starImages.Length; i++)
                {
                    if (starRating >= (i + 1))
                    {
                        starImages[i].sprite = goldStarImg;
                    }
                    else if (starRating >= (i + 0.5))
                    {
                        starImages[i].sprite = halfGoldStarImg;
                    }
                    else
                    {
                        starImages[i].sprite = noStarImg;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the next-fixture card for clubID. With a fixture it shows both teams and badges,
        /// the date, the stadium and a competition label. Without one it hides those and shows a
        /// "new season soon" message. The whole card always opens the FIXTURES screen.
        /// </summary>
        private void DrawNextFixture(GameObject overviewScreen)
        {
            GameObject LeftElements = overviewScreen.transform.Find("LeftElements").gameObject;
            GameObject CentreElements = overviewScreen.transform.Find("CentreElements").gameObject;
            GameObject RightElements = overviewScreen.transform.Find("RightElements").gameObject;

            GameObject NextFixtureContainer = CentreElements.transform.Find("NextFixture/Container").gameObject;

            // GetNextFixture returns null when the club has no fixture left; the else branch below
            // handles that case.
            NextFixtureInfo nextFix = Game.instance.GetNextFixture(clubID);
            GameObject NextFixture = CentreElements.transform.Find("NextFixture").gameObject;

            Text compType = NextFixtureContainer.transform.Find("Details2/CompType").GetComponent<Text>();
            Button compType_btn = NextFixtureContainer.transform.Find("Details2/CompType").GetComponent<Button>();
            Text stadium = NextFixtureContainer.transform.Find("Details2/Stadium").GetComponent<Text>();
            Text date = NextFixtureContainer.transform.Find("Details2/Date").GetComponent<Text>();

            Text awayTeamName = NextFixtureContainer.transform.Find("Details1/AwayTeamName").GetComponent<Text>();
            Image awayTeamImg = NextFixtureContainer.transform.Find("TeamBadges/AwayTeamImg").GetComponent<Image>();
            Text homeTeamName = NextFixtureContainer.transform.Find("Details1/HomeTeamName").GetComponent<Text>();
            Image homeTeamImg = NextFixtureContainer.transform.Find("TeamBadges/HomeTeamImg").GetComponent<Image>();

            Text noFixtures = NextFixtureContainer.transform.Find("NoFixtures").GetComponent<Text>();

            Button NextFixtureButton = CentreElements.transform.Find("NextFixture").GetComponent<Button>();
            NextFixtureButton.onClick.RemoveAllListeners();
            NextFixtureButton.onClick.AddListener(delegate { UI.GetInstance().ChangeScreen(UI.Screens.FIXTURES); });

            if (nextFix != null)
            {
                date.gameObject.SetActive(true);
                compType.gameObject.SetActive(true);
                stadium.gameObject.SetActive(true);
                homeTeamName.gameObject.SetActive(true);
                homeTeamImg.gameObject.SetActive(true);
                awayTeamName.gameObject.SetActive(true);
                awayTeamImg.gameObject.SetActive(true);

                noFixtures.gameObject.SetActive(false);

                short currentClubID = clubID;
                short opponentID = 0;
                string opponentBadgeId = string.Empty;
                string clubBadgeId = string.Empty;

                // clubid[0] is the home side. The club shown goes on the home or away side
                // accordingly, and only the opponent's name links to a club screen; both names
                // lose the links of an earlier draw first.
                homeTeamName.GetComponent<Button>().onClick.RemoveAllListeners();
                awayTeamName.GetComponent<Button>().onClick.RemoveAllListeners();
                if (nextFix.fixture.clubid[0] == currentClubID)
                {
                    opponentID = nextFix.fixture.clubid[1];
                    awayTeamName.text = Club.GetLink(opponentID);
                    homeTeamName.text = Club.GetName(currentClubID);
                    opponentBadgeId = Game.instance.g_ClubData[opponentID].LogoFilename;
                    clubBadgeId = Game.instance.g_ClubData[clubID].LogoFilename;
                    // Badges load in coroutines through Game.instance.LoadImage with the shared
                    // club image cache, so the image components may still show old badges until
                    // the loads complete.
                    StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(opponentBadgeId), opponentBadgeId, awayTeamImg, Game.instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));
                    StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(clubBadgeId), clubBadgeId, homeTeamImg, Game.instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));

                    if (!Game.isDesktop)
                    {
                        awayTeamName.GetComponent<Button>().onClick.RemoveAllListeners();
                    }

                    // The delegate captures the local opponentID, which is not changed after this
                    // point, so the link opens the opponent's club screen.
                    awayTeamName.GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().DrawClubScreen(opponentID); });
                }
                else
                {
                    opponentID = nextFix.fixture.clubid[0];
                    homeTeamName.text = Club.GetLink(opponentID);
                    awayTeamName.text = Club.GetName(currentClubID);
                    
                    opponentBadgeId = Game.instance.g_ClubData[opponentID].LogoFilename;
                    clubBadgeId = Game.instance.g_ClubData[clubID].LogoFilename;
                    StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(opponentBadgeId), opponentBadgeId, homeTeamImg, Game.instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));
                    StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(clubBadgeId), clubBadgeId, awayTeamImg, Game.instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));

                    if (!Game.isDesktop)
                    {
                        homeTeamName.GetComponent<Button>().onClick.RemoveAllListeners();
                    }

                    homeTeamName.GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().DrawClubScreen(opponentID); });
                }

                // The competition label uses the association of the home club (clubid[0]),
                // whichever side the shown club is on.
                date.text = Helpers.FormatShortDateForVersion(nextFix.date);
                stadium.text = StadiumData.GetName(nextFix.fixture.stadiumid);

                int comptype = nextFix.fixture.competitiontype;

                compType.text = Helpers.getCompetitionName(nextFix.fixture.competitiontype, nextFix.fixture.competitionid, Club.GetAssociationID(nextFix.fixture.clubid[0]));

                // Only cup, continental and playoff fixtures get a link (a league-table view, the
                // CUPPREV screen or the playoff tree). For any other competition type the label
                // stays inert, because its old listeners were just removed.
                compType_btn.onClick.RemoveAllListeners();
                if (comptype == (int)ProcessLeagues.LeagueStatus.Cup)
                {
                    compType_btn.onClick.AddListener(delegate { UI.GetInstance().ChangeScreen(UI.Screens.LEAGUE_TABLES, nextFix.fixture.competitionid); });
                }
                else if (comptype == (int)ProcessLeagues.LeagueStatus.Continental)
                {
                    compType_btn.onClick.AddListener(delegate { UI.GetInstance().ChangeScreen(UI.Screens.CUPPREV, new ContinentalCompScreenStackOpts() { CompID = nextFix.fixture.competitionid }); });
                }
                else if (comptype == (int)ProcessLeagues.LeagueStatus.Playoff)
                {
                    compType_btn.onClick.AddListener(delegate { UI.GetInstance().ChangeScreen(UI.Screens.PLAYOFF_TREE, nextFix.fixture.competitionid); });
                }
            }
            else
            {
                // No fixture: every detail item is hidden and the message text replaces them in
                // the same container.
                date.gameObject.SetActive(false);
                compType.gameObject.SetActive(false);
                stadium.gameObject.SetActive(false);
                homeTeamName.gameObject.SetActive(false);
                homeTeamImg.gameObject.SetActive(false);
                awayTeamName.gameObject.SetActive(false);
                awayTeamImg.gameObject.SetActive(false);

                noFixtures.gameObject.SetActive(true);
                noFixtures.text = Translation.GetText("msg-newseason-soon-title");
            }
        }

        private void DrawFinances(GameObject overviewScreen)
        {
        }
        /// <summary>
        /// Fills the left stats panel with up to five notable transfers of the current season,
        /// newest first, and makes the panel show transfers. A transfer qualifies with a fee of at
        /// least 20000000 or an incoming player rated above 92. It must also have no excluded
        /// status amount, a date between season start and the last fixture of the user's country,
        /// and a player not already listed. drawnTransferOverview reports whether any row was
        /// drawn.
        /// </summary>
        private void DrawTransferOverview()
        {
            this.currentStatView = StatsView.Transfers;
            List<int> shownPlayers;
            GameObject Stats = overviewScreen.transform.Find("LeftElements/Stats/Container").gameObject;
            GameObject transfersContainer = Stats.transform.Find("Transfers/TransfersContainer").gameObject;

            Stats.transform.Find("LeagueTable").gameObject.SetActive(false);
            Stats.transform.Find("Transfers").gameObject.SetActive(true);
            Stats.transform.Find("Stats").gameObject.SetActive(false);

            GameObject topperHolder = overviewScreen.transform.Find("LeftElements/Stats/Header").gameObject;
            topperHolder.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("transfers");

            List<Transfer> transferHistory = Game.instance.g_transferhistory;

            // Cleared before the search, so a draw that finds nothing reports false even if an
            // earlier one drew rows.
            drawnTransferOverview = false;

            //Check if we're inside transfer window
            if (transferHistory.Count > 0 && Transfers.insideTransferWindow(Club.GetAssociationID(Game.GetCurrentUserClubID())) == true)
            {
                // count numbers the new rows (TransferRow0, TransferRow1, …) and limits them to
                // five. shownPlayers keeps the same player from being listed twice when several
                // transfers match.
                int count = 0;
                shownPlayers = new List<int>();

                // Season start and last fixture are both taken for the user's club's association,
                // and they bound which transfer dates count.
                DateTime seasonStartDateTime = Association.GetSeasonStartDate(Club.GetAssociationID(Game.GetCurrentUserClubID()), Game.instance.g_season.SeasonID);
                DateTime lastFixture = Game.instance.g_season.Schedule.GetLastMatchDateForCountry(Club.GetAssociationID(Game.GetCurrentUserClubID()));

                // Clear out rows drawn previously, keeping the first two children
                int childIndex = 0;
                // Children from index 2 onward are the rows of an earlier draw. Unity's Destroy
                // removes them at the end of the frame, not right away, so the rows created below
                // sit next to them until then.
                foreach (Transform child in transfersContainer.transform)
                {
                    if (childIndex > 1)
                    {
                        Destroy(child.gameObject);
                    }
                    childIndex++;
                }

                //Start from the end of the transfer history.
                for (int idx = transferHistory.Count - 1; idx >= 0; idx--)
                {
                    Transfer trans = transferHistory[idx];

                    // Transfers with an unset date (DateTime.MinValue) are skipped before any
                    // other test.
                    if (trans.Date == DateTime.MinValue)
                    {
                        continue;
                    }

                    //We need to display transfers like regular transfer in only 5
                    if (trans.Amount >= 20000000 || Player.GetRatingQuick(trans.PlayersIn[0], Game.instance.CurrentDate) > 92)
                    {
                        // Some status codes are stored in Amount, so the excluded values are
                        // filtered out here. The season date range and the one-row-per-player rule
                        // are applied at the same point.
                        if (trans.Amount != (int)Transfers.TRANSFER_STATUS.LOAN_EXTENDED && trans.Amount != (int)Transfers.TRANSFER_STATUS.TOP_UP_REJECTED
                            && trans.Amount != (int)Transfers.TRANSFER_STATUS.TOP_UP_OFFER && trans.Amount != (int)Transfers.TRANSFER_STATUS.TOP_UP_ACCEPTED && trans.Amount != (int)Transfers.TRANSFER_STATUS.LOAN_RECALL_REJECTED &&
                          trans.Date >= seasonStartDateTime && trans.Date <= lastFixture && !shownPlayers.Contains(trans.PlayersIn[0]))
                        {
                            drawnTransferOverview = true;
                            shownPlayers.Add(trans.PlayersIn[0]);

                            var transferContainerRow = transfersContainer.transform.Find("TransferRow").gameObject;
                            // Each row is a copy of the "TransferRow" child, made under the same
                            // container and activated, since the copy inherits the template's
                            // active state.
                            var transferRow = GameObject.Instantiate(transferContainerRow, transfersContainer.transform);
                            transferRow.SetActive(true);
                            transferRow.name = "TransferRow" + count;

                            // A fee of 0 is shown as the translated free-agent text; any other
                            // amount goes through Helpers.GetValueText.
                            if (trans.Amount == 0)
                            {
                                transferRow.transform.Find("Fee").GetComponent<Text>().text = Translation.GetText("free-agent");
                            }
                            else
                            {
                                transferRow.transform.Find("Fee").GetComponent<Text>().text = Helpers.GetValueText(trans.Amount, true);
                            }

                            Image Image_from = transferRow.transform.Find("BadgeHolderFrom/ClubBadge").GetComponent<Image>();
                            Image Image_to = transferRow.transform.Find("BadgeHolderTo/ClubBadge").GetComponent<Image>();

                            // Load Badges
                            string badgeId = string.Empty;
                            // ClubIDOld 0 means there is no previous club, so the missing-club
                            // image is used instead of a badge lookup.
                            if (trans.ClubIDOld != 0)
                            {
                                badgeId = Game.instance.g_ClubData[trans.ClubIDOld].LogoFilename;
                                StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(badgeId), badgeId, Image_from, Game.instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));
                            }
                            else
                            {
                                Image_from.sprite = ImageController.MissingClubImage;
                            }

                            badgeId = Game.instance.g_ClubData[trans.ClubIDNew].LogoFilename;
                            StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(badgeId), badgeId, Image_to, Game.instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));

                            // Load Overall and Potential of the player and player image
                            transferRow.transform.Find("PlayerCard/PlayerNameBox/Text").GetComponent<Text>().text = Player.GetName(trans.PlayersIn[0], false);
                            transferRow.transform.Find("PlayerCard").GetComponent<PlayerCard>().GetPlayerImage(trans.PlayersIn[0]);

                            // On click open the player screen
                            transferRow.GetComponent<Button>().onClick.RemoveAllListeners();
                            // trans is declared inside the loop, so each row's listener captures
                            // its own transfer and opens the page of that row's player.
                            transferRow.GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().ShowPlayerPage(trans.PlayersIn[0]); });

                            count++;
                        }
                    }
                    // Checked after every history entry, so the scan stops as soon as five rows
                    // exist, even if older qualifying transfers remain.
                    if (count >= 5)
                    {
                        break;
                    }
                }
                // The Image component is removed from the row found as TransferRow(count − 1) once
                // at least one row was drawn. With three rows, for example, that is
                // "TransferRow2".
                if (drawnTransferOverview == true)
                {
                    Destroy(transfersContainer.transform.Find("TransferRow" + (count - 1)).GetComponent<Image>());
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Shows the league table of clubID's league in the stats panel and makes the panel open
        /// the full LEAGUE_TABLES screen. Desktop fills a scrolling panel of 24 fixed rows with the
        /// whole league. Mobile fills nine fixed rows, a window of the table picked around the
        /// club's position.
        /// </summary>
        private void DrawLeagueTable()
        {
            Game Game = Game.instance;

            // Desktop and mobile use separate containers with different row paths, so every later
            // lookup goes through this name.
            string containerName = Game.isDesktop == true ? "LeagueContainer_Desktop" : "LeagueContainer";

            GameObject leaguetable = overviewScreen.transform.Find("LeftElements/Stats/Container/LeagueTable/" + containerName).gameObject;
            GameObject Stats = overviewScreen.transform.Find("LeftElements/Stats/Container").gameObject;

            Stats.transform.Find("LeagueTable").gameObject.SetActive(true);
            Stats.transform.Find("LeagueTable/" + containerName).gameObject.SetActive(true);
            Stats.transform.Find("Transfers").gameObject.SetActive(false);
            Stats.transform.Find("Stats").gameObject.SetActive(false);

            GameObject topperHolder = overviewScreen.transform.Find("LeftElements/Stats/Header").gameObject;
            topperHolder.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("league-table-title");

            leaguetable.GetComponent<Button>().onClick.RemoveAllListeners();
            leaguetable.GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().ChangeScreen(UI.Screens.LEAGUE_TABLES); });

            // Create lists for the different leagues

            List<GameObject> currentRows;

            // Desktop row objects are numbered 0 to 23 and mobile ones 1 to 9, but both lists are
            // indexed from 0 by rowIndex below.
            if (Game.isDesktop == true)
            {
                currentRows =
                new List<GameObject>() {
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow0").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow1").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow2").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow3").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow4").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow5").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow6").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow7").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow8").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow9").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow10").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow11").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow12").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow13").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow14").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow15").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow16").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow17").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow18").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow19").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow20").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow21").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow22").gameObject,
                leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow23").gameObject};
            }
            else
            {
                currentRows = new List<GameObject>() {
                leaguetable.transform.Find("LeagueTableRow1").gameObject,
                leaguetable.transform.Find("LeagueTableRow2").gameObject,
                leaguetable.transform.Find("LeagueTableRow3").gameObject,
                leaguetable.transform.Find("LeagueTableRow4").gameObject,
                leaguetable.transform.Find("LeagueTableRow5").gameObject,
                leaguetable.transform.Find("LeagueTableRow6").gameObject,
                leaguetable.transform.Find("LeagueTableRow7").gameObject,
                        leaguetable.transform.Find("LeagueTableRow8").gameObject,
                        leaguetable.transform.Find("LeagueTableRow9").gameObject
            };
            }


            // GetLeaguePosition is one-based, so subtracting 1 gives a zero-based index into
            // ClubIX. First place is 0.
            int leaguePosition = Club.GetLeaguePosition(clubID) - 1;

            int leagueDataID = Club.GetLeagueDataId(clubID);

            int division = Club.GetDivision(clubID);
            int id = Club.GetLeagueDataId(clubID);

            League leagueToShow = Helpers.GetLeagueFromSeason(id);

            int iStart = 0; //
            int iEnd = 0; //

            // pos is the zero-based position from which the window starts to follow the club
            // instead of starting at the top. endCheck is the last mobile row index, 8, giving
            // nine rows.
            int pos = Game.isDesktop ? 9 : 4; //9 or 4 depending on if we're on desktop or mobile
            const int endCheck = 8; //last row index on mobile

            // Desktop draws up to the number of clubs in the league; mobile is limited to index 8.
            int maximumClubCheck = Game.isDesktop ? leagueToShow.NumClubs : 8;

            //Always hide unused club rows as maximum for desktop is 22 rows, wheras for mobile it's always 8.
            if (Game.isDesktop == true)
            {
                //Make sure these are cleared out in case they are left over from another league. This panel is a fixed size.
                for (int i = 23; i >= maximumClubCheck; i--)
                {
                    // Rows from 23 down to NumClubs are hidden so that a shorter league does not
                    // show rows left from a longer one. Example: with 20 clubs, rows 23, 22, 21
                    // and 20 are hidden.
                    leaguetable.transform.Find("ScrollView/DesktopLeaguePanel/LeagueTableRow" + i).gameObject.SetActive(false);
                }
            }

            // On mobile, positions in the last four places move the window up so it ends at the
            // bottom of the table. Example in a 20-club league: last place (index 19) shows 11 to
            // 19, and index 17 shows 10 to 18. On desktop every branch starts at 0.
            if (leaguePosition >= pos)
            {
                // Last place on mobile: nine rows ending at the club, which sits in the bottom
                // row.
                if (leagueToShow.NumClubs - 1 == leaguePosition)
                {
                    iStart = Game.isDesktop == true ? 0 : leaguePosition - endCheck;

                    iEnd = leaguePosition;
                }
                else if (leagueToShow.NumClubs - 2 == leaguePosition)
                {
                    iStart = Game.isDesktop == true ? 0 : leaguePosition - (endCheck - 1);

                    iEnd = leaguePosition + 1;
                }
                else if (leagueToShow.NumClubs - 3 == leaguePosition)
                {
                    iStart = Game.isDesktop == true ? 0 : leaguePosition - (endCheck - 2);

                    iEnd = leaguePosition + 2;
                }
                else if (leagueToShow.NumClubs - 4 == leaguePosition)
                {
                    iStart = Game.isDesktop == true ? 0 : leaguePosition - (endCheck - 3);

                    iEnd = leaguePosition + 3;
                }
                else
                {
                    // On mobile the user sits in the middle of nine rows. Example: index 10 (11th
                    // place) shows rows 6 to 14, and the user is in row index 4.
                    iStart = Game.isDesktop == true ? 0 : leaguePosition - (endCheck - 4);
                    iEnd = Game.isDesktop == true ? leaguePosition + (maximumClubCheck - leaguePosition) : leaguePosition + endCheck - 4;
                }
            }
            else if (leaguePosition == 0)
            {
                // In the top four (indices 0 to 3) the window starts at the top of the table. On
                // mobile it runs through index 8; on desktop it runs up to NumClubs, which the
                // check below lowers by one.
                iStart = leaguePosition;
                iEnd = leaguePosition + (maximumClubCheck - leaguePosition);
            }
            else if (leaguePosition == 1)
            {
                iStart = leaguePosition - 1;
                iEnd = leaguePosition + (maximumClubCheck - leaguePosition);
            }
            else if (leaguePosition == 2)
            {
                iStart = leaguePosition - 2;
                iEnd = leaguePosition + (maximumClubCheck - leaguePosition);
            }
            else if (leaguePosition == 3)
            {
                iStart = leaguePosition - 3;
                iEnd = leaguePosition + (maximumClubCheck - leaguePosition);
            }
            else if (Game.isDesktop == true && leaguePosition > 3)
            {
                // Desktop positions 4 to 8 also show the table from the top down to the last club.
                iStart = 0;
                iEnd = leaguePosition + (maximumClubCheck - leaguePosition);
            }

            // iEnd is an inclusive index. On desktop it is lowered from NumClubs to NumClubs − 1,
            // the last valid index. Example: 20 clubs gives indices 0 to 19.
            if (Game.isDesktop == true && iEnd == leagueToShow.NumClubs)
            {
                iEnd = iEnd - 1;
            }
            // rowIndex maps table indices onto UI rows starting at 0, and tablePosition is the
            // one-based place shown in the row. Example: mobile window 6 to 14 fills rows 0 to 8
            // with places 7 to 15.
            for (int i = iStart; i <= iEnd; i++)
            {
                int rowIndex = i - iStart;
                int tablePosition = i + 1;
                // ClubIX gives, for each table position, the index into the league's per-club
                // arrays. drawLeagueRow uses that index for the goals, games and points columns.
                short clubIX = leagueToShow.ClubIX[i];
                short club = leagueToShow.ClubID[clubIX];

                //Show the middle position on desktop and 4 on mobile. We also need to find the middle club row position
                drawLeagueRow(currentRows[rowIndex], leagueToShow, club, clubIX, tablePosition);

                // Only the row holding clubID's position has its highlight active. Every other
                // drawn row has it turned off, so highlights from an earlier draw are cleared.
                if (i == leaguePosition)
                {
                    //Here we highlight user club
                    currentRows[rowIndex].transform.Find("TeamHighlight").gameObject.SetActive(true);
                }
                else
                {
                    currentRows[rowIndex].transform.Find("TeamHighlight").gameObject.SetActive(false);
                }
            }

        }

        /// <summary>
        /// Fills one league row: badge (loaded in a coroutine), place, games, goal difference,
        /// points and club name. The row is then coloured from the league's promotion, playoff,
        /// continental and relegation counts and activated. A later colour rule overwrites an
        /// earlier one, and no branch resets the colour, so a row matching no rule keeps its
        /// current Image colour.
        /// </summary>
        void drawLeagueRow(GameObject currRow, League league, short ClubID, int index, int pos)
        {
            int goalsDifferential = league.GoalsFor[index] - league.GoalsAgainst[index];
            // Three points per win and one per draw. Example: 10 won and 4 drawn gives 34; goals
            // 30 for and 18 against gives a difference of 12.
            int points = league.GamesWon[index] * 3 + league.GamesDrawn[index];
            string ClubBadgeId = Game.instance.g_ClubData[ClubID].LogoFilename;
            StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(ClubBadgeId), ClubBadgeId, currRow.transform.Find("BadgeHolder/ClubBadge").GetComponent<Image>(), Game.instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));
            currRow.transform.Find("position").GetComponent<Text>().text = pos.ToString();
            currRow.transform.Find("games-played").GetComponent<Text>().text = league.GamesPld[index].ToString();
            currRow.transform.Find("goal-difference").GetComponent<Text>().text = goalsDifferential.ToString();
            currRow.transform.Find("points").GetComponent<Text>().text = points.ToString();
            currRow.transform.Find("ClubName").GetComponent<Text>().text = Club.GetName(ClubID);

            // COLOUR ROWS: Promotion (green) and Independant (blue) and Relegation (red)
            Game game = Game.instance;
            int promoted = game.g_LeagueData[league.LeagueDataID].NumPromoted;
            int playoffs = game.g_LeagueData[league.LeagueDataID].NumPlayoffPromoted;
            int releated = game.g_LeagueData[league.LeagueDataID].NumRelegated;
            bool hasPlayoff = playoffs != 0 ? true : false;

            //Do a special check for Continental Cup Group Stage
            List<int> contPlaces = LeagueTablesScreen.GetContPlaces(league);
            // Places returned by GetContPlaces are coloured the same as promotion.
            if(contPlaces.Count > 0)
            {
                foreach (int place in contPlaces)
                {
                    if (place == pos)
                    {
                        currRow.GetComponent<Image>().color = Helpers.HexToColour("00FF2188");
                    }
                }
            }

            // Without playoffs, every place up to NumPromoted is green. With playoffs, only place
            // promoted − 1 is green and place promoted − 1 + playoffs is blue. Example: promoted 3
            // with 4 playoff places makes place 2 green and place 6 blue.
            if (pos <= promoted && !hasPlayoff)
            {
                currRow.GetComponent<Image>().color = Helpers.HexToColour("00FF2188"); //Green - Promotion
            }
            else if (hasPlayoff)
            {
                if (pos == (promoted - 1))
                {
                    currRow.GetComponent<Image>().color = Helpers.HexToColour("00FF2188"); // Green - Direct promotion
                }
                if (pos == (promoted - 1) + playoffs)
                {
                    currRow.GetComponent<Image>().color = Helpers.HexToColour("0000FF"); //Blue - Playoff promotion
                }
            }
            // Bottom places are red. Example: 20 clubs with 3 relegated gives 20 − 18 = 2 < 3, so
            // places 18, 19 and 20 are red and place 17 (3 < 3 false) is not.
            if ((league.NumClubs - pos) < releated)
            {
                currRow.GetComponent<Image>().color = Helpers.HexToColour("FF0000FF"); //Red - Relegation
            }

            currRow.SetActive(true);
        }

        /// <summary>
        /// Sorts clubID's squad into six lists (injured, suspended, transfer-listed, loan-listed,
        /// with a pending bid, fitness under 60) and writes each list into its row under
        /// "OverviewContainer3/PlayerStats". A player can appear in several lists.
        /// </summary>
        private void DrawPlayerStats(GameObject overviewScreen)
        {
            Game game = Game.instance;
            short club = clubID;
            List<int> players = ClubPlayer.GetPlayers(club);

            List<int> injuredPlayers = new List<int>();
            List<int> suspendedPlayers = new List<int>();
            List<int> notFitPlayers = new List<int>();
            List<int> transferListPlayers = new List<int>();
            List<int> LoanListPlayers = new List<int>();
            List<int> TransferBidPlayers = new List<int>();

            int currComp = -1;
            int currId = -1;
            NextFixtureInfo nextFix = null;
            // Suspension depends on the competition of the next fixture. Without a managed club or
            // a next fixture, -1 is passed for both the competition type and the id.
            if (Game.instance.ManagedClub.Length > 0)
            {
                nextFix = Game.instance.GetNextFixture(club);
                if (nextFix != null)
                {
                    currComp = nextFix.fixture.competitiontype;
                    currId = nextFix.fixture.competitionid;
                }
            }

            foreach (int playerID in players)
            {
                if (Player.IsInjured(playerID, game.CurrentDate))
                {
                    injuredPlayers.Add(playerID);
                }
                if (Player.IsSuspended(playerID, Club.GetAssociationID(club), currComp, currId) == true)
                {
                    suspendedPlayers.Add(playerID);
                }
                if (Transfers.IsOnTransferList(playerID))
                {
                    transferListPlayers.Add(playerID);
                }
                if (Transfers.IsOnLoanList(playerID))
                {
                    LoanListPlayers.Add(playerID);
                }
                if (Transfers.getUnprocessedBidIndex(playerID, -1) != -1)
                {
                    TransferBidPlayers.Add(playerID);
                }
                // A fitness below 60 on the current game date counts as not fit; exactly 60 does
                // not.
                if (Player.GetFitness(playerID, game.CurrentDate) < 60)
                {
                    notFitPlayers.Add(playerID);
                }
            }

            GameObject LoanListPlayersRow = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/LoanListPlayers").gameObject;
            GameObject TransferBidPlayersRow = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/TransferBidPlayers").gameObject;
            GameObject InjuredPlayersRow = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/InjuredPlayers").gameObject;
            GameObject SuspendedPlayersRow = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/SuspendedPlayers").gameObject;
            GameObject TransferListPlayersRow = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/TransferListPlayers").gameObject;
            GameObject NotFitPlayersRow = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/NotFitPlayers").gameObject;

            drawPlayerStatsRows(LoanListPlayersRow, LoanListPlayers);
            drawPlayerStatsRows(TransferBidPlayersRow, TransferBidPlayers);
            drawPlayerStatsRows(InjuredPlayersRow, injuredPlayers);
            drawPlayerStatsRows(SuspendedPlayersRow, suspendedPlayers);
            drawPlayerStatsRows(TransferListPlayersRow, transferListPlayers);
            drawPlayerStatsRows(NotFitPlayersRow, notFitPlayers);
        }

        /// <summary>
        /// Joins the players' names with ", ". Example: two players show as "A, B". An empty list
        /// shows the literal text "0 Players" instead.
        /// </summary>
        private void drawPlayerStatsRows(GameObject row, List<int> data)
        {
            if (data.Count > 0)
            {
                string names = string.Empty;
                for (int j = 0; j < data.Count; j++)
                {
                    if (j > 0) { names += ", "; }
                    names += Player.GetName(data[j], false);
                }
                row.transform.Find("Players").GetComponent<Text>().text = names;
            }
            else
            {
                row.transform.Find("Players").GetComponent<Text>().text = "0 Players";
            }
        }

        /// <summary>
        /// Fills the first competition row with clubID's league name, its ordinal position, and the
        /// league logo, which loads in a coroutine from the league image cache.
        /// </summary>
        private void DrawCompetitions(GameObject overviewScreen)
        {
            short club = clubID;
            string filename = Game.instance.g_LeagueData[Club.GetLeagueDataId(club)].PhotoFilename;

            GameObject CompRow1 = overviewScreen.transform.Find("OverviewContainer3/Competitions/CompRow1").gameObject;

            CompRow1.transform.Find("CompName").GetComponent<Text>().text = LeagueData.GetName(Club.GetLeagueDataId(club));
            CompRow1.transform.Find("CompPos").GetComponent<Text>().text = Helpers.GetOrdinalString(Club.GetLeaguePosition(club));

            StartCoroutine(Game.instance.LoadImage(Helpers.GetLeagueImageUrl(filename), filename, CompRow1.transform.Find("CompImage/CompLogo").GetComponent<Image>(), Game.instance.cachedLeagueImages, "SM2018_league_image_cache", "https://images.example/images/logos/leagues/"));
        }

        /// <summary>
        /// Sizes the board-confidence bar as a percentage of its container's width and shows the
        /// same value as text.
        /// </summary>
        private void DrawBoardConfidence(GameObject overviewScreen)
        {
            int confidence = Game.instance.g_boardConfidencePercentage;
            GameObject BoardConfidence = overviewScreen.transform.Find("OverviewContainer2/Finances/BoardConfidence/board-confid-bg").gameObject;
            GameObject board_confid = BoardConfidence.transform.Find("ProgressContainer").gameObject;
            // Width is the container width divided by 100 times the confidence. Example: a
            // 300-wide container at 45 % gives a bar 135 wide; the height copies the container's.
            board_confid.transform.Find("ProgressBar").GetComponent<RectTransform>().sizeDelta = new Vector2((board_confid.GetComponent<RectTransform>().sizeDelta.x / 100f) * confidence, board_confid.GetComponent<RectTransform>().sizeDelta.y);
            BoardConfidence.transform.Find("Text").GetComponent<Text>().text = confidence + "%";
        }

        /// <summary>
        /// Listeners go on first, then the dictionaries are refilled. Neither step draws a stats
        /// view; DrawStatsData does that when the carousel reaches one.
        /// </summary>
        private void DrawStatistics()
        {
            InitialiseOnClicks();

            populatePlayerStatsData();
        }

        /// <summary>
        /// Scans every club in the league returned by FindCurrentLeague and every player of each
        /// club, and records the first non-zero goals, assists, MoM, yellow-card and red-card entry
        /// of each player in the matching dictionary. Any exception ends the scan and is silently
        /// swallowed, leaving what was gathered so far.
        /// </summary>
        private void populatePlayerStatsData()
        {
            try
            {
                // Grab the list of teams in the league
                League currentLeagueToShow = LeagueTablesScreen.FindCurrentLeague(Game.instance.g_season.Leagues, 0);

                // All five collections start empty. goalScorers gets a new dictionary while the
                // rest are cleared, which has the same effect here.
                goalScorers = new Dictionary<int, List<float>>();
                assists.Clear();
                MoMList.Clear();
                YellowCards.Clear();
                RedCards.Clear();

                // Iterate through clubs in league downloading each players season stats
                for (short i = 0; i < currentLeagueToShow.NumClubs; i++)
                {
                    // ClubIX turns a table position into the index used with the league's ClubID
                    // array. The local clubID hides the field of the same name, which this method
                    // leaves unchanged.
                    byte indexOfClubInLeague = currentLeagueToShow.ClubIX[i];
                    short clubID = currentLeagueToShow.ClubID[indexOfClubInLeague];
                    List<int> players = Club.GetPlayers(clubID);

                    // Iterate through the players of each team to find stats
                    foreach (int playerID in players)
                    {
                        short[] fromClubs = { clubID };
                        // Stats are limited to those earned for this one club, passed as a
                        // one-element array.
                        Dictionary<float, PlayerStats> playerStats = Player.GetCurrentLeagueStats(playerID, fromClubs);
                        //Get the stats for this player.
                        for (int j = 0; j < playerStats.Count; j++)
                        {
                            // The stats dictionary is keyed by float, so the int j is converted
                            // and entries are read under keys 0, 1, … Count − 1.
                            PlayerStats Data = playerStats[j];

                            // Goal Scorer
                            if (Data.GS != 0 && !goalScorers.ContainsKey(playerID))
                            {
                                // ContainsKey keeps only the first entry per player with a
                                // non-zero goal count; later entries for the same player are
                                // ignored, not added up.
                                goalScorers.Add(playerID, new List<float> { Data.GS, Data.App, clubID, Data.SubApp });
                            }
                            // Assists
                            if (Data.Ass != 0 && !assists.ContainsKey(playerID))
                            {
                                assists.Add(playerID, new List<float> { Data.Ass, Data.App, clubID, Data.SubApp });
                            }
                            // Man of the Match (MoM)
                            if (Data.MoM != 0 && !MoMList.ContainsKey(playerID))
                            {
                                MoMList.Add(playerID, new List<float> { Data.MoM, Data.App, clubID, Data.SubApp });
                            }
                            // Yellow Cards
                            if (Data.YC != 0 && !YellowCards.ContainsKey(playerID))
                            {
                                YellowCards.Add(playerID, new List<float> { Data.YC, Data.App, clubID, Data.SubApp });
                            }
                            // Red Cards
                            if (Data.RC != 0 && !RedCards.ContainsKey(playerID))
                            {
                                RedCards.Add(playerID, new List<float> { Data.RC, Data.App, clubID, Data.SubApp });
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // Just a switch to return the correct dictionary and load the correct header.
        Dictionary<int, List<float>> getData(StatsView stats)
        {
            // Relabels the stats header as a side effect of choosing the data. Only the five views
            // handled below have data; every other view, BestAVP and CleanSheets included, returns
            // null.
            GameObject Stats = overviewScreen.transform.Find("LeftElements/Stats").gameObject;
            GameObject headerHolder = Stats.transform.Find("Header").gameObject;
            string headerTextObjectName = "Text";

            switch (stats)
            {
                case StatsView.GoalScorers:
                    headerHolder.transform.Find(headerTextObjectName).GetComponent<Text>().text = Translation.GetText("stats-page-goalscorers");
                    return goalScorers;
                case StatsView.MostAssists:
                    headerHolder.transform.Find(headerTextObjectName).GetComponent<Text>().text = Translation.GetText("stats-page-assisters");
                    return assists;
                case StatsView.MostMoM:
                    headerHolder.transform.Find(headerTextObjectName).GetComponent<Text>().text = Translation.GetText("stats-page-mom");
                    return MoMList;
                case StatsView.YC:
                    headerHolder.transform.Find(headerTextObjectName).GetComponent<Text>().text = Translation.GetText("stats-page-yc");  //'Yellow Cards';
                    return YellowCards;
                case StatsView.RC:
                    headerHolder.transform.Find(headerTextObjectName).GetComponent<Text>().text = Translation.GetText("stats-page-rc"); //'Red Cards';
                    return RedCards;
            }
            return null;
        }

        // Sorts the data in descending order and draws the rows.
        private void DrawStatsData(StatsView stats)
        {
            // Switches the panel to the stats container, then fills at most seven player rows.
            // Each row gets a name linking to the player page, a club name linking to the club
            // screen, the value, a photo and a badge.
            GameObject Stats = overviewScreen.transform.Find("LeftElements/Stats").gameObject;
            GameObject headerHolder = Stats.transform.Find("Header").gameObject;
            GameObject container = Stats.transform.Find("Container").gameObject;
            GameObject statsContainer = container.transform.Find("Stats").gameObject;

            container.transform.Find("LeagueTable").gameObject.SetActive(false);
            container.transform.Find("Transfers").gameObject.SetActive(false);
            statsContainer.SetActive(true);

            int statsChildCount = statsContainer.transform.childCount;

            // getData also sets the header text, so the header changes even when the chosen list
            // turns out to be empty.
            List<KeyValuePair<int, List<float>>> rawData = getData(stats).ToList();

            // Sort the data
            rawData.Sort((x, y) =>
            {
                // decending
                if (x.Value[0] < y.Value[0]) { return 1; }
                else if (x.Value[0] > y.Value[0]) { return -1; }
                return 0;
            });

            int rowCount = 0;

            // Only display top 7 if there's 7 or more stats in the category.
            if (rawData.Count < 7)
            {
                // Shows as many rows as there are entries, up to seven. Example: 4 scorers fill
                // Player1 to Player4; 12 fill Player1 to Player7.
                rowCount = rawData.Count;
            }
            else
            {
                rowCount = 7;
            }

            // If the no of stats to display is greater than 0 then get the data and fill out the rows, otherwise just show a NoResults message.
            if (rowCount > 0)
            {
                statsContainer.transform.Find("NoPlayerInfo").gameObject.SetActive(false);

                int j = 1;

                for (int i = 0; i < rowCount; i++)
                {
                    int playerID = rawData[i].Key;
                    // Item 0 is the stat total used for sorting. Ties keep no guaranteed order,
                    // because List.Sort is not stable.
                    float totalStats = (rawData[i].Value[0]);

                    // The club id was stored as a float in the stats list and is cast back to a
                    // short to look up names and badges.
                    short clubID = (short)rawData[i].Value[2];

                    // Row objects are named Player1 to Player7, so the name uses j, which runs one
                    // ahead of the zero-based i.
                    string strRow = "Player" + j;
                    GameObject playerRow = statsContainer.transform.Find(strRow).gameObject;
                    playerRow.SetActive(true);
                    GameObject playerName = playerRow.transform.Find("Player Name").gameObject;
                    GameObject countryName = playerRow.transform.Find("Country").gameObject;
                    GameObject totalValue = playerRow.transform.Find("Total").gameObject;
                    Image clubImg = playerRow.transform.Find("ClubImageBox/ClubImage").GetComponent<Image>();

                    // Add Player Screen onclicks with player ids and  club screens on the club names.
                    playerName.GetComponent<Button>().onClick.RemoveAllListeners();
                    playerName.GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().ShowPlayerPage(playerID); });
                    countryName.GetComponent<Button>().onClick.RemoveAllListeners();
                    countryName.GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().DrawClubScreen(clubID); });

                    // Fill out data in each row
                    playerName.GetComponent<Text>().text = Player.GetName(playerID, false);
                    countryName.GetComponent<Text>().text = Club.GetName(clubID);


                    // BestAVP values are shown with two decimals ("n2"); every other count uses
                    // the float's default ToString, so 12 shows as "12".
                    if (stats == StatsView.BestAVP)
                    {
                        totalValue.GetComponent<Text>().text = totalStats.ToString("n2");
                    }
                    else
                    {
                        // All other normal nos
                        totalValue.GetComponent<Text>().text = totalStats.ToString();
                    }


                    // Photo
                    string FileName = Game.instance.g_PlayerData[playerID].PhotoFileName;
                    // An empty photo file name loads the default image instead of starting a
                    // download coroutine; club badges below follow the same rule.
                    if (FileName.Length == 0)
                    {
                        Game.instance.LoadDefaultImage(FileName, playerRow.transform.Find("PlayerImageBox/PlayerImage").GetComponent<Image>());
                    }
                    else
                    {
                        StartCoroutine(Game.instance.LoadImage(Helpers.GetPlayerImageUrl(FileName), FileName, playerRow.transform.Find("PlayerImageBox/PlayerImage").GetComponent<Image>(), Game.instance.cachedPlayerImages, "SM2019_player_image_cache", "https://players.example/images/player/"));
                    }

                    // Club Logo Badge
                    string badgeId = Game.instance.g_ClubData[clubID].LogoFilename;
                    if (badgeId.Length == 0)
                    {
                        Game.instance.LoadDefaultImage(badgeId, clubImg);
                    }
                    else
                    {
                        StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(badgeId), badgeId, clubImg, Game.instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));
                    }

                    j++;
                }

                // Hide rows left over from a longer list
                for (int k = rowCount + 1; k <= 7; k++)
                {
                    statsContainer.transform.Find("Player" + k).gameObject.SetActive(false);
                }
            }
            else
            {
                // With no entries, all seven rows are hidden and the translated no-results text is
                // shown in their place.
                statsContainer.transform.Find("Player1").gameObject.SetActive(false);
                statsContainer.transform.Find("Player2").gameObject.SetActive(false);
                statsContainer.transform.Find("Player3").gameObject.SetActive(false);
                statsContainer.transform.Find("Player4").gameObject.SetActive(false);
                statsContainer.transform.Find("Player5").gameObject.SetActive(false);
                statsContainer.transform.Find("Player6").gameObject.SetActive(false);
                statsContainer.transform.Find("Player7").gameObject.SetActive(false);
                statsContainer.transform.Find("NoPlayerInfo").gameObject.SetActive(true);
                statsContainer.transform.Find("NoPlayerInfo").GetComponent<Text>().text = Translation.GetText("league-leagueStatsScreen-noResults");
            }
        }

        // Cycle left and right ontop og gl transfer info
        private void InitialiseOnClicks()
        {
            // Points the stats panel's scroll buttons at CycleStatViews and makes a tap on the
            // stats container open the full LEAGUE_TABLES screen. Listeners are cleared first so
            // repeated draws do not stack them.
            GameObject Stats = overviewScreen.transform.Find("LeftElements/Stats").gameObject;

            // Cycle between the different stats
            Stats.transform.Find("LeftScroll").GetComponent<Button>().onClick.RemoveAllListeners();
            Stats.transform.Find("RightScroll").GetComponent<Button>().onClick.RemoveAllListeners();

            Stats.transform.Find("LeftScroll").GetComponent<Button>().onClick.AddListener(delegate { CycleStatViews(false); });
            Stats.transform.Find("RightScroll").GetComponent<Button>().onClick.AddListener(delegate { CycleStatViews(true); });

            Button statsButton = Stats.transform.Find("Container/Stats").GetComponent<Button>();
            statsButton.onClick.RemoveAllListeners();

            statsButton.onClick.AddListener(delegate { UI.GetInstance().ChangeScreen(UI.Screens.LEAGUE_TABLES); });
        }

        /// <summary>
        /// Moves the stats carousel one step: draws the next view and then records it in
        /// currentStatView. The transfers view is skipped in both directions when the last
        /// DrawTransferOverview drew no rows, so the cycle then joins YC directly to LeagueTable.
        /// </summary>
        private void CycleStatViews(bool cycleRight)
        {
            // Transfers -> League Table -> GoalScorer -> MostAssists ->
            // MomList -> RC -> YC -> Transfers (and the opposite way)
            switch (currentStatView)
            {
                case StatsView.Transfers: // -> LeagueTable
                    if (cycleRight)
                    {
                        DrawLeagueTable();
                        currentStatView = StatsView.LeagueTable;
                    }
                    else
                    {
                        // Going left from Transfers wraps around to the last stats view, YC.
                        DrawStatsData(StatsView.YC);
                        currentStatView = StatsView.YC;
                    }
                    break;
                case StatsView.LeagueTable: // -> GoalScorer
                    if (cycleRight)
                    {
                        DrawStatsData(StatsView.GoalScorers);
                        currentStatView = StatsView.GoalScorers;
                    }
                    else if (drawnTransferOverview == true)
                    {
                        // DrawTransferOverview runs its whole search again and rebuilds the rows,
                        // rather than showing the rows kept from the last draw.
                        DrawTransferOverview();
                        currentStatView = StatsView.Transfers;
                    }
                    else
                    {
                        DrawStatsData(StatsView.YC);
                        currentStatView = StatsView.YC;
                    }
                    break;
                case StatsView.GoalScorers: //-> MostAssists
                    if (cycleRight)
                    {
                        DrawStatsData(StatsView.MostAssists);
                        currentStatView = StatsView.MostAssists;
                    }
                    else
                    {
                        DrawLeagueTable();
                        currentStatView = StatsView.LeagueTable;
                    }
                    break;
                case StatsView.MostAssists: //-> MomList
                    if (cycleRight)
                    {
                        DrawStatsData(StatsView.MostMoM);
                        currentStatView = StatsView.MostMoM;
                    }
                    else
                    {
                        DrawStatsData(StatsView.GoalScorers);
                        currentStatView = StatsView.GoalScorers;
                    }
                    break;
                case StatsView.MostMoM:
                    if (cycleRight)
                    { //-> RC
                        DrawStatsData(StatsView.RC);
                        currentStatView = StatsView.RC;
                    }
                    else
                    {
                        DrawStatsData(StatsView.MostAssists);
                        currentStatView = StatsView.MostAssists;
                    }
                    break;
                case StatsView.RC:
                    if (cycleRight)
                    { //-> YC
                        DrawStatsData(StatsView.YC);
                        currentStatView = StatsView.YC;
                    }
                    else
                    {
                        DrawStatsData(StatsView.MostMoM);
                        currentStatView = StatsView.MostMoM;
                    }
                    break;
                case StatsView.YC:
                    if (cycleRight)
                    { //-> Transfers
                        // Going right from YC wraps to Transfers only if the last transfer search
                        // drew rows; otherwise it goes to the league table.
                        if (drawnTransferOverview == true)
                        {
                            DrawTransferOverview();
                            currentStatView = StatsView.Transfers;
                        }
                        else
                        {
                            DrawLeagueTable();
                            currentStatView = StatsView.LeagueTable;
                        }
                    }
                    else
                    {
                        DrawStatsData(StatsView.RC);
                        currentStatView = StatsView.RC;
                    }
                    break;
            }
        }
    }
}
