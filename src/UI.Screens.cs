/*
 * Loads and switches the game's UI screens, and builds the persistent overlay bars.
 * LoadAllScreensIntoMemory is a coroutine that loads a fixed list of modal prefabs from Resources
 * one at a time, instantiating each under a hidden anchor and destroying them in batches.
 * CreateOverlayElement builds the side, top and bottom bars and the modal controller on request,
 * and CheckForOverlayElement calls it only when the matching field is still null; ChangeScreen and
 * DrawClubScreen later read those fields. ChangeScreen activates one screen, hides the others and
 * keeps the back stack, driven by the backBtnPressed flag. DrawClubScreen rewires the
 * opponent-club tabs, including a credit-paid takeover whose server reply is handled by
 * ClubTakeoverCallBack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using SimpleJSON;
using cyberio;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

namespace cyberio
{
    public partial class UI : MonoBehaviour
    {
        /// <summary>
        /// Runs only while loadingUI is false. Each prefab is requested, polled once per frame
        /// until done, and then instantiated, so the 35 loads run strictly one after another. The
        /// instances are destroyed again in three batches of five, seventeen and thirteen, so none
        /// of them remain in the scene afterwards.
        /// </summary>
        public IEnumerator LoadAllScreensIntoMemory()
        {
            if (!loadingUI)
            {
                print("STARTING LOADING SCREENS");
                // The anchor is made inactive before anything is parented to it. Children of an
                // inactive object are not active in the hierarchy, so the instantiated prefabs do
                // not receive Awake, OnEnable or Start while they exist.
                var loadingAnchor = new GameObject();
                loadingAnchor.SetActive(false);

                var createdObjects = new List<GameObject>();

                // req is reused for every load. The next request is not started until the previous
                // one reports isDone.
                var req = LoadScreenIntoMemory("Modals/SaveLoadModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                // If the path matches no prefab, req.asset is null once the request finishes.
                // Instantiate then throws, and the coroutine stops at that point without
                // destroying the anchor.
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/SettingsModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/UsernameModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/ChangeNameModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/LanguageModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                // Destroy is deferred to the end of the frame, so these five instances are still
                // present when the next load begins.
                for (var a = 0; a < createdObjects.Count; a++) Destroy(createdObjects[a]);
                // A fresh list keeps the next batch from calling Destroy again on objects that are
                // already scheduled for removal.
                createdObjects = new List<GameObject>();

                req = LoadScreenIntoMemory("Modals/BonusModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                req = LoadScreenIntoMemory("Modals/PlayerProfileModalCard");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/PlayerProfileModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/PlayerPosModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/PlayerRolesModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/PlayerNatModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/CountryModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                req = LoadScreenIntoMemory("Modals/GenericGridModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                req = LoadScreenIntoMemory("Modals/GenericVerticalModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/SelectScoutPositionModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/ScoutAssignmentsModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/TrainingReportModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/LeaguesModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/ClubsModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                req = LoadScreenIntoMemory("Modals/PlayerRatingModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                req = LoadScreenIntoMemory("Modals/JobOffersModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                req = LoadScreenIntoMemory("Modals/SquadModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                // Second batch of seventeen instances, released in the same way as the first.
                for (var b = 0; b < createdObjects.Count; b++) Destroy(createdObjects[b]);
                createdObjects = new List<GameObject>();

                req = LoadScreenIntoMemory("Modals/PlayerAgeModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/PlayerValueModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/TransferStatusModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                req = LoadScreenIntoMemory("Modals/ConfirmModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/MatchReportModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/InboxMessageModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/LeagueSelectModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/AssignScoutModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/LevelupModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));

                req = LoadScreenIntoMemory("Modals/FacilityUpgradeModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                req = LoadScreenIntoMemory("Modals/TrainingDrillModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                req = LoadScreenIntoMemory("Modals/HelpModal");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                req = LoadScreenIntoMemory("Modals/XPToast");
                while (!req.isDone) yield return new WaitForEndOfFrame();
                createdObjects.Add(Instantiate((GameObject)req.asset, loadingAnchor.transform));
                
                // Third and last batch of thirteen instances.
                for (var c = 0; c < createdObjects.Count; c++) Destroy(createdObjects[c]);
                createdObjects = new List<GameObject>();

                // The anchor is destroyed only after its children, which leaves nothing from the
                // loading pass in the scene.
                Destroy(loadingAnchor);

                print("DONE LOADING SCREENS");
            }
        }

        /// <summary>
        /// Starts an asynchronous load of the named GameObject from prefabAssetBundle. The caller
        /// must poll the returned request before reading its asset.
        /// </summary>
        private AssetBundleRequest LoadScreenFromAssetBundle(string objectName)
        {
            return prefabAssetBundle.LoadAssetAsync<GameObject>(objectName);
        }

        /// <summary>
        /// The path is relative to a Resources folder. The request is returned before loading
        /// finishes, and its asset is only valid once isDone is true.
        /// </summary>
        private ResourceRequest LoadScreenIntoMemory(string objectName)
        {
            return Resources.LoadAsync<GameObject>(objectName);
        }

        /// <summary>
        /// Builds one overlay element and stores it in its field: sideBar, topBar, bottomBar or
        /// modalController. Each result is renamed to a fixed name whatever prefab variant was
        /// loaded. Because of this, lookups such as "SideBar/OppClubTabs/SquadTab" in
        /// DrawClubScreen match on both desktop and mobile.
        /// </summary>
        public void CreateOverlayElement(Constants.OverlayElement ID)
        {
            GameObject overlayElement = null;
            switch (ID)
            {
                case Constants.OverlayElement.SIDE_BAR:
                    // Desktop and mobile use different side bar prefabs, but both are renamed to
                    // "SideBar" below.
                    var sideBarOverlayString = Game.isDesktop ? "SideBar_Desktop" : "SideBar";
                    overlayElement = LoadScreenFromAssetBundleOrResources(ref overlayElement, sideBarOverlayString,
                        "Overlay");
                    overlayElement.name = "SideBar";
                    sideBar = overlayElement;
                    Translation.TranslateSideBar(sideBar);
                    // Each secondary tab strip is found as a named child of the side bar. If a
                    // child is missing, Find returns null and reading .gameObject throws, so the
                    // prefab must contain all nine children.
                    secondSideBars[SecondSideBars.ClubTabs] = overlayElement.transform.Find("ClubTabs").gameObject;
                    secondSideBars[SecondSideBars.FacilitiesTabs] =
                        overlayElement.transform.Find("FacilitiesTabs").gameObject;
                    secondSideBars[SecondSideBars.CompTabs] =
                        overlayElement.transform.Find("CompetitionTabs").gameObject;
                    secondSideBars[SecondSideBars.TransferTabs] =
                        overlayElement.transform.Find("TransfersTabs").gameObject;
                    secondSideBars[SecondSideBars.ShopTabs] = overlayElement.transform.Find("ShopTabs").gameObject;
                    secondSideBars[SecondSideBars.SettingsTab] =
                        overlayElement.transform.Find("SettingsTabs").gameObject;
                    secondSideBars[SecondSideBars.SearchTabs] = overlayElement.transform.Find("SearchTabs").gameObject;
                    secondSideBars[SecondSideBars.OppClubTabs] =
                        overlayElement.transform.Find("OppClubTabs").gameObject;
                    secondSideBars[SecondSideBars.CommunityTabs] =
                        overlayElement.transform.Find("CommunityTabs").gameObject;
                    sideBar = overlayElement;
                    break;
                case Constants.OverlayElement.TOP_BAR:
                    // On mobile the "TopBar_19" variant is used, and it is renamed to "TopBar" as
                    // well.
                    var topBarOverlayString = Game.isDesktop ? "TopBar_Desktop" : "TopBar_19";
                    overlayElement = LoadScreenFromAssetBundleOrResources(ref overlayElement, topBarOverlayString,
                        "Overlay");
                    overlayElement.name = "TopBar";
                    topBar = overlayElement;

                    break;
                case Constants.OverlayElement.BOTTOM_BAR:
                    // The bottom bar exists only off desktop. CheckForOverlayElement requests it
                    // only when Game.isDesktop is false.
                    if (!Game.isDesktop)
                        overlayElement = LoadScreenFromAssetBundleOrResources(ref overlayElement, "BottomBar_19",
                            "Overlay");
                    overlayElement.name = "BottomBar";
                    bottomBar = overlayElement;
                    break;
                case Constants.OverlayElement.MODAL_CONTROLLER:
                    // Unlike the bars, the modal controller is loaded synchronously from Resources
                    // and parented directly to overlayCanvas. Passing false keeps the prefab's
                    // local position and scale instead of its world placement.
                    overlayElement = Instantiate(Resources.Load<GameObject>("StartUpFiles/ModalController"),
                        overlayCanvas.transform, false);
                    overlayElement.name = "ModalController";
                    modalController = overlayElement;
                    break;
            }
        }

        /**
         * Checks if an overlay element has been created
         */
        public void CheckForOverlayElement(Constants.OverlayElement ID)
        {
            // Each case creates its element only when the stored field is null. Unity's equality
            // treats a destroyed object as null, so an element that has been destroyed is rebuilt
            // on the next check.
            switch (ID)
            {
                case Constants.OverlayElement.SIDE_BAR:
                    if (sideBar == null) CreateOverlayElement(ID);
                    break;
                case Constants.OverlayElement.TOP_BAR:
                    if (topBar == null) CreateOverlayElement(ID);
                    break;
                case Constants.OverlayElement.BOTTOM_BAR:
                    // On desktop this case does nothing, so the bottom bar is never created there.
                    if (!Game.isDesktop && bottomBar == null) CreateOverlayElement(ID);
                    break;
                case Constants.OverlayElement.MODAL_CONTROLLER:
                    if (modalController == null) CreateOverlayElement(ID);
                    break;
            }
        }

        /// <summary>
        /// Opens a screen with no options object.
        /// </summary>
        public void ChangeScreen(int screenID)
        {
            ChangeScreen(screenID, null);
        }

        public void ChangeScreen()
        {
            // A nextScreen of -1 means nothing is queued. CUP_DRAW needs a competition or a cup
            // as its options; if both are null, no screen changes.
            if (Game.instance.nextScreen != -1)
            {
                if (Game.instance.nextScreen == Constants.Screens.CUP_DRAW)
                {
                    if (Game.instance.competition != null)
                        ChangeScreen(Game.instance.nextScreen, Game.instance.competition);
                    else if (Game.instance.cup != null) ChangeScreen(Game.instance.nextScreen, Game.instance.cup);
                }
                else
                {
                    ChangeScreen(Game.instance.nextScreen);
                }
            }
            else if (Game.instance.g_matchday_flowpos == 0)
            {
                // With nothing queued, CLUB_OVERVIEW is opened only when g_matchday_flowpos is 0;
                // otherwise the current screen stays.
                ChangeScreen(Constants.Screens.CLUB_OVERVIEW, false);
            }
        }

        /// <summary>
        /// Main screen switch. It creates the screen if needed, shows it and hides the others,
        /// applies the overlay and screen setup, updates the back stack and may advance the
        /// tutorial. The back-stack steps depend on backBtnPressed, which is cleared at the end so
        /// it affects only one call.
        /// </summary>
        public void ChangeScreen(int screenID, object opts)
        {
            // While debug tools are processing, only the current screen id is recorded. No screens
            // are shown or hidden and the stack is untouched.
            if (Game.instance.DEBUG_TOOLS_PROCESSING)
            {
                instance.g_currentscreen = screenID;
                return;
            }

            // A player still being dragged on the tactics screen is released before any screen
            // change, including one that reopens tactics.
            if (g_currentscreen == (int) UIScreenConstants.tacticsScreen && tacticsScreen.isDraggingPlayer)
                tacticsScreen.ForceReleaseDraggingPlayer();

            // Later steps index screens[screenID] directly, so the screen must exist in the
            // dictionary after this call.
            if (!screens.ContainsKey(screenID)) CreateScreen(screenID);

            // Walks every integer from 0 up to the highest key, and ContainsKey skips the gaps.
            // For example, with keys {0, 2, 5}, the values 1, 3 and 4 are skipped.
            for (var screen = 0; screen <= screens.Keys.Max(); screen++)
                if (screens.ContainsKey(screen))
                {
                    if (screen == screenID)
                    {
                        // The slide transition runs only when the screen was inactive. Choosing
                        // the screen that is already shown does not replay it.
                        if (!screens[screen].activeSelf)
                        {
                            screens[screen].SetActive(true);
                            // Desktop never slides, and on mobile MATCH_PREVIEW, STADIUM and
                            // MATCH_REPORT appear in place.
                            if (!Game.isDesktop)
                                switch (screenID)
                                {
                                    case Constants.Screens.MATCH_PREVIEW:
                                    case Constants.Screens.STADIUM:
                                    case Constants.Screens.MATCH_REPORT:
                                        break;
                                    default:
                                        StartCoroutine(SlideScreenTransition(screens[screen], screenID));
                                        break;
                                }
                        }
                    }
                    else
                    {
                        // Every other screen is hidden, except the XP screen, which keeps whatever
                        // active state it had.
                        if (screen != (int) UIScreenConstants.xpScreen && screens[screen].activeSelf)
                            screens[screen].SetActive(false);
                    }
                }

            // Overlay setup runs before the screen-specific setup, which receives the caller's
            // options.
            OverlaySpecifics(screenID, 0);
            ScreenSpecifics(screenID, opts);

            // Runs on every change. AddButtonClickSounds replaces the existing sound components
            // instead of adding more.
            AddButtonClickSounds(screens[screenID]);

            if (Game.isDesktop) UpdateFacilitiesBlobs();

            // Reaching the main screen by normal navigation clears the history, so it becomes the
            // bottom of the stack once the next line pushes it.
            if (screenID == (int) UIScreenConstants.mainScreen && !backBtnPressed) ClearStack();

            // Back navigation does not push. The back handler is expected to set backBtnPressed
            // before calling, and the flag is reset at the end of this method.
            if (!backBtnPressed) AddToStack(screenID, opts);

            instance.g_currentscreen = screenID;
            if (menuShown) StartCoroutine(ShowHideSidebar());
            // The tutorial moves to its next stage only if it is enabled, not skipping the match,
            // not returning from matchday, and waiting for exactly this screen.
            if (!Game.instance.ReturningFromMatchday && Game.instance.tutorial.getEnableTutorial() &&
                !Game.instance.tutorial.getSkipMatch() && Tutorial.waitForScreen && Tutorial.screenIDForNextStage == screenID) Game.instance.tutorial.GotoNextStage();

            backBtnPressed = false;
        }

        /// <summary>
        /// Gives every Button and Toggle under the object, including inactive ones, a fresh
        /// ButtonClickSound. Removing the old one first keeps repeated calls from ChangeScreen from
        /// stacking components. Destroy takes effect at the end of the frame, so until then the old
        /// and new components exist together.
        /// </summary>
        public void AddButtonClickSounds(GameObject loadedObject)
        {
            var buttons = loadedObject.GetComponentsInChildren<Button>(true);
            for (var a = 0; a < buttons.Length; a++)
            {
                Destroy(buttons[a].GetComponent<ButtonClickSound>());
                buttons[a].gameObject.AddComponent<ButtonClickSound>();
            }

            var toggles = loadedObject.GetComponentsInChildren<Toggle>(true);
            for (var b = 0; b < toggles.Length; b++)
            {
                Destroy(toggles[b].GetComponent<ButtonClickSound>());
                toggles[b].gameObject.AddComponent<ButtonClickSound>();
            }
        }

        /// <summary>
        /// Moves the screen left by its own width over about 0.3 seconds, and leaves it there
        /// afterwards.
        /// </summary>
        public IEnumerator SlideScreen(GameObject screen)
        {
            var width = screen.GetComponent<RectTransform>().rect.width;
            var orginalPos = screen.transform.localPosition;
            var newPos = new Vector3(screen.transform.localPosition.x - width, screen.transform.localPosition.y, 0f);

            var time = 0f;
            while (time < 1f)
            {
                // Progress grows by deltaTime / 0.3 each frame. At 60 fps, 0.0167 / 0.3 ≈ 0.056
                // per frame, which gives about 18 frames. Lerp clamps progress above 1, so the
                // last step lands exactly on newPos.
                time += Time.deltaTime / 0.3f;
                screen.transform.localPosition = Vector3.Lerp(orginalPos, newPos, time);
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// An inbox row clicked: the message (its index in the managed club's inbox) opens in the
        /// inbox message modal and counts as read.
        /// </summary>
        public void ReadMessage(int messageId)
        {
            // messageId is an index into the current user's club's message list, so an index out
            // of range throws here.
            Message message = Game.instance.ManagedClub[Game.instance.g_currUser].messages[messageId];
            message.Read = true;
            ModalController.Instance().ShowInboxMessageModal(message);
            // The inbox overview is redrawn after the message is marked read and the modal is
            // opened.
            new InboxScreen().DrawInboxOverviewScreen();
        }

        public void ShowPlayerPage(int playerID)
        {
            // Opens the profile modal for this player instead of switching screens.
            ModalController.Instance().ShowPlayerProfileModal(playerID);
        }

        /// <summary>
        /// Compares against ManagedClub[0], not the current user's slot. For any other club, it
        /// stores oppClubID, rebinds every opponent tab and opens the opponent squad screen. Each
        /// button's listeners are removed before a new one is added, so calling this for club A and
        /// then club B leaves only B's handlers.
        /// </summary>
        public void DrawClubScreen(short clubID)
        {
            // The player's own club goes to SQUAD instead of the opponent tabs.
            if (clubID == Game.instance.ManagedClub[0].ClubID)
            {
                ChangeScreen(Constants.Screens.SQUAD);
            }
            else
            {
                oppClubID = clubID;

                var squadButton = overlayCanvas.transform.Find("SideBar/OppClubTabs/SquadTab").GetComponent<Button>();
                squadButton.onClick.RemoveAllListeners();
                // This handler captures the clubID parameter. The schedule, transfers and stadium
                // handlers below read the oppClubID field when clicked, so they follow the most
                // recent value of that field.
                squadButton.onClick.AddListener(() =>
                {
                    var opts = new SquadScreenStackOpts
                    {
                        clubID = clubID
                    };
                    ChangeScreen((int) UIScreenConstants.opponentSquadScreen, opts);
                });

                var scheduleButton = overlayCanvas.transform.Find("SideBar/OppClubTabs/ScheduleTab").GetComponent<Button>();
                scheduleButton.onClick.RemoveAllListeners();
                scheduleButton.onClick.AddListener(()=>
                {
                    // The club id is passed directly as the options object, not wrapped in a
                    // stack-options type.
                    ChangeScreen((int) UIScreenConstants.clubScheduleScreen, oppClubID);
                });

                var transferButton = overlayCanvas.transform.Find("SideBar/OppClubTabs/ClubTransfersTab").GetComponent<Button>();
                transferButton.onClick.RemoveAllListeners();
                transferButton.onClick.AddListener(() =>
                {
                    ChangeScreen((int) UIScreenConstants.clubTransfersScreen, oppClubID);
                });

                // The stadium and takeover tabs are found through sideBar. The earlier tabs use
                // the full "SideBar/..." path from overlayCanvas.
                var stadiumButton = sideBar.transform.Find("OppClubTabs/StadiumTab").GetComponent<Button>();
                stadiumButton.onClick.RemoveAllListeners();
                stadiumButton.onClick.AddListener(() =>
                {
                    var opts = new StadiumScreenStackOpts
                    {
                        clubID = oppClubID
                    };
                    ChangeScreen((int) UIScreenConstants.stadiumScreen, opts);
                });

                var takeoverButton = sideBar.transform.Find("OppClubTabs/TakeoverTab").GetComponent<Button>();
                // The price is computed once here. It is shown on the button and captured by the
                // click handler, so a click uses this price against the credits held at click
                // time.
                var cost = Club.GetTakeoverPrice(clubID);
                takeoverButton.transform.Find("CreditText").GetComponent<Text>().text = cost.ToString();
                takeoverButton.onClick.RemoveAllListeners();
                // A takeover is offered only for clubs missing from the manager's career history
                // whose league association is one of the chosen countries. Otherwise the tab is
                // hidden.
                if (!Game.instance.ManagedProfile.CareerHistory.ContainsKey(clubID) &&
                    Game.instance.ChosenCountries.Contains(LeagueData.GetAssocID(Club.GetLeagueDataId(clubID))))
                {
                    takeoverButton.gameObject.SetActive(true);
                    takeoverButton.onClick.AddListener(() =>
                    {
                        // Checked on the client before confirming. The server reply handled in
                        // ClubTakeoverCallBack makes the final decision.
                        if (Game.instance.SMCredits >= cost)
                            ModalController.Instance().ShowConfirmModal(Translation.GetText("confirm"),
                                Translation.GetText("takeover"), () =>
                                {
                                    // The post sends the target club as clubid and the currently
                                    // managed club's data id as clubdataid. The callback reads
                                    // clubid and credits back from the reply's "posted" object.
                                    var request = new AjaxRequest();
                                    var formFields = new Dictionary<string, string>();
                                    var takeoverString = "clubtakeover";
                                    formFields.Add("action", "sync");
                                    formFields.Add("productname", takeoverString);
                                    formFields.Add("credits", cost.ToString());
                                    formFields.Add("clubid", clubID.ToString());
                                    formFields.Add("clubdataid", Club.GetClubDataID(Game.instance.ManagedClub[0].ClubID).ToString());
                                    request.Post(formFields, ClubTakeoverCallBack);

                                    // Two dictionaries are built because the AppsFlyer wrapper
                                    // takes string values, while Unity Analytics and the Facebook
                                    // wrapper take objects. For the same reason, Amount is a
                                    // string in one and an int in the other.
                                    var appsEvent = new Dictionary<string, string>
                                    {
                                        {"Type", takeoverString},
                                        {"Amount", cost.ToString()},
                                    };
                                    var analyticsEvent = new Dictionary<string, object>
                                    {
                                        {"Type", takeoverString},
                                        {"Amount", cost},
                                    };

                                    if (takeoverString == "clubtakeover")
                                    {
                                        // Both events also carry the data id of the club being
                                        // taken over.
                                        appsEvent.Add("ClubDataID", Club.GetClubDataID(clubID).ToString());
                                        analyticsEvent.Add("ClubDataID", Club.GetClubDataID(clubID).ToString());
                                    }

                                    AppsFlyerPluginWrapper.TrackRichEvent("InGamePurchase", appsEvent);
                                    Analytics.CustomEvent("InGamePurchase", analyticsEvent);
                                    FacebookManager.CustomEvent("InGamePurchase", analyticsEvent);
                                }, string.Empty);
                        else
                            ModalController.Instance().ShowConfirmModal(
                                Translation.GetText("not-enough-credits"),
                                Translation.GetText("not-enough-credits"),
                                () =>
                                {
                                    // With too few credits, the confirm action opens the credits
                                    // tab of the shop and then closes every open modal.
                                    GetInstance().ChangeScreen((int) UIScreenConstants.shopScreen,
                                        ShopScreen.ScreenTypes.Credits);
                                    ModalController.Instance().CloseAllModals();
                                }, Translation.GetText("go-to-shop"));
                    });
                }
                else
                {
                    takeoverButton.gameObject.SetActive(false);
                }

                // On mobile the transfers tab is hidden, but its listener stays bound.
                if (!Game.isDesktop) transferButton.gameObject.SetActive(false);
                ChangeScreen((int) UIScreenConstants.opponentSquadScreen, new SquadScreenStackOpts(){clubID =  clubID});
            }
        }

        /// <summary>
        /// Handles the server reply to a takeover post. On success it stores the returned credit
        /// balance, refreshes the top bar, takes the job at the posted club, sends analytics events
        /// and saves. Any reply without success is shown as a not-enough-credits prompt that leads
        /// to the shop.
        /// </summary>
        public void ClubTakeoverCallBack(WWW response)
        {
            var ajax = JSON.Parse(response.text);

            if (ajax["success"].AsBool)
            {
                // The balance comes from the server and is not computed locally, so the client
                // value matches what the server charged.
                var balance = ajax["balance"].AsInt;
                var clubID = ajax["posted"]["clubid"].AsInt;
                var cost = ajax["posted"]["credits"].AsInt;
                
                Game.instance.SaveSMCreditValue(balance);
                UpdateTopBar();
                // clubid arrives as an int and is narrowed to short, the type used for club ids
                // elsewhere in this class.
                Game.instance.jobApplicationManager.TakeJob((short) clubID);
                
                AppsFlyerPluginWrapper.TrackRichEvent("clubtakeover-credits", new Dictionary<string, string>
                {
                    {"Amount", cost.ToString()},
                    {"ClubDataID", Club.GetClubDataID((short) clubID).ToString()}
                });
                // Here Amount is sent as a string, unlike the int used in the purchase event sent
                // before the request.
                Analytics.CustomEvent("clubtakeover-credits", new Dictionary<string, object>
                {
                    {"Amount", cost.ToString()},
                    {"ClubDataID", Club.GetClubDataID((short)clubID).ToString()}
                });
                FacebookManager.CustomEvent("clubtakeover-credits", new Dictionary<string, object>
                {
                    {"Amount", cost.ToString()},
                    {"ClubDataID", Club.GetClubDataID((short)clubID).ToString()}
                });

                // Saving comes last, so the current slot is written with both the new credit
                // balance and the new job.
                Save.SaveData(Save.currentSlot, true);
            }
            else
            {
                // Failure is not examined further. Every unsuccessful reply is shown as
                // insufficient credits, with the same shop redirect used before sending.
                ModalController.Instance().ShowConfirmModal(
                    Translation.GetText("not-enough-credits"), Translation.GetText("not-enough-credits"), () =>
                    {
                        GetInstance().ChangeScreen((int) UIScreenConstants.shopScreen,
                            ShopScreen.ScreenTypes.Credits);
                        ModalController.Instance().CloseAllModals();
                    }, Translation.GetText("go-to-shop"));
            }
        }
    }
}
