/*
 * Runs the match-day scene. Awake records the singleton and the engine seed, and Start builds
 * everything else: it chooses the desktop or mobile screens, insets panels on very narrow screens,
 * loads fixture data from Game.instance through SetMatchProperties, creates the cSoccerEngine, and
 * spawns the player, referee, physio and ball visuals. Start then links each engine player to its
 * visual and fills the overlay, side bar and stats screens. After that, the stats views, live
 * scores and live table are redrawn from the engine's match statistics and the day's other
 * fixtures, with LiveScore giving any game's score at a given minute. Button handlers and
 * PlayerPrefs keep the speed, highlight mode and view choices, and small helpers map pitch
 * coordinates to world positions and pick goals.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Networking;
using UnityEngine.Analytics;
using RootMotion.FinalIK;
using Enums;

using cyberio;

namespace cyberio
{
    public partial class SeController : MonoBehaviour
    {
        /// <summary>
        /// The order of steps here matters. SetMatchProperties must load the fixture before team
        /// names, club IDs and squads are read. The engine must exist before the tactics screen and
        /// the player links are set up. The player visuals must exist before each engine player is
        /// given its visual.
        /// </summary>
        void Start()
        {
            // Caches this object's transform once. pitchToScreen uses localPos and localScale for
            // every pitch-to-world conversion, and the ball is scaled by localScale, so moving or
            // rescaling this object after Start is not picked up.
            localPos = transform.position;
            localEuler = transform.eulerAngles;
            localScale = transform.localScale;

            // The frame rate is capped at 30.
            Application.targetFrameRate = 30;
            // -1 is Unity's never-sleep value, so the device screen stays on through the match.
            Screen.sleepTimeout = -1;
            // Each side gets one visual slot per squad member. The squad loop below reads
            // players[1] up to players[NUM_PLAYERS], so each side's players array needs at least
            // NUM_PLAYERS + 1 entries, with index 0 never read there.
            NUM_PLAYERS = Game.isInternational ? 23 : 18;

            team1Players = new PlayerVisuals[NUM_PLAYERS];
            team2Players = new PlayerVisuals[NUM_PLAYERS];

            //narrow aspect ratio is always 9:16
            float narrowAspect = 9.0f / 16.0f;

            //wide aspect ratio is always 3:4 (for iPad, at least)
            float wideAspect = 3.0f / 4.0f;

            float notchOffset = 0.0f;

            //offsets to help deal with ultra narrow aspect ratios
            float heightOffset = (Screen.height + 111.0f) / Screen.width;
            // Height over width, compared with 9/16 = 0.5625 below. notchOffset is zero, so it
            // adds nothing here.
            float aspectRatioForMatch = ((Screen.height + notchOffset) / Screen.width);
            // Below 1 means narrower than 9:16. Example: a 1125-high, 2436-wide screen gives 1125
            // / 2436 ≈ 0.462, and 0.462 / 0.5625 ≈ 0.821.
            float aspectDiff = aspectRatioForMatch / narrowAspect;

            //desktop version stuff
            if (Game.isDesktop)
            {
                //destroy mobile version of screens
                matchCanvas = GameObject.Find("OverlayCanvasMatch");

                // The desktop canvas takes over the mobile canvas's camera. The mobile canvas is
                // renamed before it is destroyed because Unity's Destroy only takes effect at the
                // end of the frame. The rename keeps later finds under "OverlayCanvasMatch/...",
                // such as the commentary box, from landing on the canvas that is going away.
                GameObject newMatchScreen = Instantiate(Resources.Load<GameObject>("UI/Desktop/OverlayCanvasMatch_Desktop"));
                newMatchScreen.GetComponent<Canvas>().worldCamera = matchCanvas.GetComponent<Canvas>().worldCamera;
                matchCanvas.name = "OverlayCanvasMatch_Mobile";
                Destroy(GameObject.Find("OverlayCanvasMatch_Mobile"));
                matchCanvas = newMatchScreen;
                matchCanvas.name = "OverlayCanvasMatch";

                //instantiate desktop screens
                overviewScreen = Instantiate(Resources.Load<GameObject>("UI/Desktop/OverviewMode_Desktop"), matchCanvas.transform, false);
                playerStatsScreen = Instantiate(Resources.Load<GameObject>("UI/Desktop/PlayerStatsScreen_Desktop"), matchCanvas.transform, false);
                matchOverlay = Instantiate(Resources.Load<GameObject>("UI/Desktop/MatchOverlay_Desktop"), matchCanvas.transform, false);
                matchControls = Instantiate(Resources.Load<GameObject>("UI/MatchControls"), matchCanvas.transform, false);
                // This is an exact float comparison. A 1024-wide, 768-high screen gives exactly
                // 0.75 and gets the mobile tactics screen; any other ratio gets the desktop one.
                if (aspectRatioForMatch == wideAspect)
                {
                    tacticsGameObject = Instantiate(Resources.Load<GameObject>("Screens/TacticsScreenMobile"), matchCanvas.transform, false);
                }
                else
                {
                    tacticsGameObject = Instantiate(Resources.Load<GameObject>("Screens/TacticsScreen_Desktop"), matchCanvas.transform, false);
                }
                debugOptions = Instantiate(Resources.Load<GameObject>("DebugOptions"), matchCanvas.transform, false);
            }
            else
            {
                // Mobile keeps the canvas already in the scene and fills it with the mobile
                // prefabs. As on desktop, each screen is parented with worldPositionStays false,
                // so it takes its layout from the canvas.
                matchCanvas = GameObject.Find("OverlayCanvasMatch");
                overviewScreen = Instantiate(Resources.Load<GameObject>("UI/OverviewMode"), matchCanvas.transform, false);
                playerStatsScreen = Instantiate(Resources.Load<GameObject>("UI/PlayerStatsScreen"), matchCanvas.transform, false);
                matchOverlay = Instantiate(Resources.Load<GameObject>("UI/MatchOverlay"), matchCanvas.transform, false);
                matchControls = Instantiate(Resources.Load<GameObject>("UI/MatchControls"), matchCanvas.transform, false);
                tacticsGameObject = Instantiate(Resources.Load<GameObject>("Screens/TacticsScreenMobile"), matchCanvas.transform, false);
                debugOptions = Instantiate(Resources.Load<GameObject>("DebugOptions"), matchCanvas.transform, false);
            }

            //Widescreen support
            if (aspectRatioForMatch < narrowAspect)
            {
                //set ultra thin screen setting
                isUltraThinScreen = true;

                //define how much screen margin we need to shave off a widescreen version
                screenMargin = ((1920f/aspectDiff) - 1920f) / 2.0f;

                //adjust match overlay size to squash it
                CanvasScaler matchCanvasScaler = matchCanvas.GetComponent<CanvasScaler>();
                // Widening the reference width by 1 / aspectDiff makes the scaler lay the canvas
                // out wider than the screen, which squashes it; the reference height is kept. With
                // aspectDiff 0.821, 1920 becomes about 2338.6, and screenMargin is (2338.6 − 1920)
                // / 2 ≈ 209.3.
                matchCanvasScaler.referenceResolution = new Vector2(1920f / aspectDiff, matchCanvasScaler.referenceResolution.y);

                //adjust left and right offsets of panels to add margins
                for (int i = 0; i < matchCanvas.transform.childCount; i++)
                {
                    // Every direct child of the canvas is inset by screenMargin on the left and
                    // right, about 209 units each side with the figures above. Each child must
                    // carry a RectTransform, or this throws.
                    RectTransform aChild = matchCanvas.transform.GetChild(i).GetComponent<RectTransform>();
                    aChild.offsetMin = new Vector2(screenMargin, aChild.offsetMin.y);
                    aChild.offsetMax = new Vector2(-screenMargin, aChild.offsetMax.y);
                }
            }

            // Click sounds are added to five of the instantiated screens; matchControls is not
            // among them.
            UI.GetInstance().AddButtonClickSounds(overviewScreen);
            UI.GetInstance().AddButtonClickSounds(playerStatsScreen);
            UI.GetInstance().AddButtonClickSounds(matchOverlay);
            UI.GetInstance().AddButtonClickSounds(tacticsGameObject);
            UI.GetInstance().AddButtonClickSounds(debugOptions);

            // Instantiate appends "(Clone)" to names. Renaming lets later path lookups such as
            // "OverviewMode" and "PlayerStatsScreen/..." find these objects.
            overviewScreen.name = "OverviewMode";
            playerStatsScreen.name = "PlayerStatsScreen";
            matchOverlay.name = "MatchOverlay";
            tacticsGameObject.name = "TacticsScreen";
            matchControls.name = "MatchControls";

            // The overview, tactics and player stats screens start hidden, which leaves the pitch
            // view with its overlay.
            overviewScreen.SetActive(false);
            tacticsGameObject.SetActive(false);
            playerStatsScreen.SetActive(false);

            topPanel = matchOverlay.transform.Find("MatchDayTopPanel").gameObject;
            skipButton = topPanel.transform.Find("SkipButton").gameObject;
            // The listener calls SkipButtonPressed, which moves the shown time forward to the end
            // of the engine's current state.
            skipButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                SkipButtonPressed();
            });
            tacticsControls = topPanel.transform.Find("TacticsControls").gameObject;
            matchControlButtons = topPanel.transform.Find("MatchControls").gameObject;

            // These four children of the overview's stats panel are where the live table, the
            // match statistics, the live scores and the day's games are drawn.
            liveTable = overviewScreen.transform.Find("statsPanel/Table").gameObject;
            statistics = overviewScreen.transform.Find("statsPanel/Stats").gameObject;
            liveScores = overviewScreen.transform.Find("statsPanel/LatestScores").gameObject;
            allGames = overviewScreen.transform.Find("statsPanel/AllGames").gameObject;

            tacticsGameObject.GetComponent<Canvas>().sortingLayerID = SortingLayer.NameToID("MatchOverview");

            UI.GetInstance().SetupUIMatch();

            //start middle bar adjusting
            RectTransform tacticsScreenRectXform = tacticsGameObject.GetComponent<RectTransform>();
            // Halves the tactics screen's left inset and mirrors it on the right. An offsetMin.x
            // of 200 gives 100 on the left and −100 on the right, whatever offsetMax.x held
            // before.
            Vector2 newMin = new Vector2(tacticsScreenRectXform.offsetMin.x / 2, tacticsScreenRectXform.offsetMin.y);
            Vector2 newMax = new Vector2(-tacticsScreenRectXform.offsetMin.x / 2, tacticsScreenRectXform.offsetMax.y);
            tacticsScreenRectXform.offsetMin = newMin;
            tacticsScreenRectXform.offsetMax = newMax;

            if (Game.isDesktop)
            {
                StartCoroutine(AdjustLast5PossesionForDesktop());
            }

            tacticsControls = matchOverlay.transform.Find("MatchDayTopPanel/TacticsControls").gameObject;
            matchControlButtons = matchOverlay.transform.Find("MatchDayTopPanel/MatchControls").gameObject;

            //get stats panel
            statsPanel = matchCanvas.transform.Find("PlayerStatsScreen/playerStatsPanel/Stats").gameObject;

            // SetMatchProperties on the next line replaces this object with
            // Game.instance.g_fixInfo, and everything below reads that.
            seFixInfo = new SeFixtureInfo();

            SetMatchProperties();

            if (Game.instance != null && Constants.LIVE_SCORES_ENABLED)
            {
                // The live-table button stays hidden unless a table is drawn. National fixtures
                // always get a table; continental ones only in the group stage. The day's games
                // are listed for any competition type. AddStartGameDrawPoints must run first,
                // because it fills liveTablePoints, which DrawLeagueTablesTesting copies.
                GameObject overviewMatch = matchCanvas.transform.Find("OverviewMode").gameObject;
                GameObject showHideLeagueTableBtn = overviewMatch.transform.Find("statsPanel/Panel/LiveTableBtn").gameObject;
                showHideLeagueTableBtn.SetActive(false);
                if (g_matchday_nextfix.competitiontype == (int)CompetitionType.NATIONAL)
                {
                    AddStartGameDrawPoints();
                    DrawLeagueTablesTesting(false);
                    showHideLeagueTableBtn.SetActive(true);
                }
                else if (g_matchday_nextfix.competitiontype == (int)CompetitionType.CONTINENTAL)
                {
                    // The continental competition is looked up by the fixture's competition ID.
                    // Other competition types draw no table.
                    ContinentalComp continentalComp = Game.instance.g_continentalCompetitions[g_matchday_nextfix.competitionid];
                    if (continentalComp.Status == ContinentalCompStatus.GroupStage)
                    {
                        AddStartGameDrawPoints();
                        DrawLeagueTablesTesting(true);
                        showHideLeagueTableBtn.SetActive(true);
                    }
                }
                DrawAllCurrentGamesPlayed();
            }

            //get stats panel
            statsPanel = matchCanvas.transform.Find("PlayerStatsScreen/playerStatsPanel/Stats").gameObject;

            //get some player panel references
            homePlayersPanel = statsPanel.transform.Find("HomePlayers").gameObject;
            awayPlayersPanel = statsPanel.transform.Find("AwayPlayers").gameObject;

            // InitPlayerStatsView clones these four templates once per squad member and then hides
            // them.
            homePlayerTemplate = homePlayersPanel.transform.Find("HomePlayer").gameObject;
            homePlayerSubTemplate = homePlayersPanel.transform.Find("HomePlayerSub").gameObject;
            awayPlayerTemplate = awayPlayersPanel.transform.Find("AwayPlayer").gameObject;
            awayPlayerSubTemplate = awayPlayersPanel.transform.Find("AwayPlayerSub").gameObject;

            //Set translations for tactics
            tacticsControls.transform.Find("CancelBtn/Text").GetComponent<Text>().text = Translation.GetText("cancel");
            tacticsControls.transform.Find("ConfirmBtn/Text").GetComponent<Text>().text = Translation.GetText("confirm");

            //Set up time of day using home team stadium
            short homeClubID = seFixInfo.fixtureInfo.home.clubDataID;
            short awayClubID = seFixInfo.fixtureInfo.away.clubDataID;
            weatherController = GameObject.Find("PitchExtras/SunRotationCorrector/Sun").GetComponent<MatchTimeOfDay>();

            // The time of day is randomised from the home club's ID.
            weatherController.RandomiseTimeOfDay(homeClubID);

            //cache scoreboard elements
            Transform topPanelXform = topPanel.transform;
            // The scoreboard groups are held in the order home team, away team, score panel.
            scoreboard = new CanvasGroup[3];
            scoreboard[0] = topPanelXform.Find("HomeTeam").GetComponent<CanvasGroup>();
            scoreboard[1] = topPanelXform.Find("AwayTeam").GetComponent<CanvasGroup>();
            scoreboard[2] = topPanelXform.Find("ScorePanel").GetComponent<CanvasGroup>();

            // Found by its full path, so this relies on the canvas being named
            // "OverlayCanvasMatch" and the overlay clone having been renamed "MatchOverlay" above.
            commentaryBar = GameObject.Find("OverlayCanvasMatch/MatchOverlay/CommentryBox").GetComponent<CanvasGroup>();

            //Setup match settings
            if (!PlayerPrefs.HasKey("HighlightMode_1.0.5"))
            {
                PlayerPrefs.SetInt("HighlightMode_1.0.5", highlightMode);
            }
            else
            {
                highlightMode = PlayerPrefs.GetInt("HighlightMode_1.0.5");
            }

            if (!PlayerPrefs.HasKey("MatchSpeed"))
            {
                PlayerPrefs.SetInt("MatchSpeed", speedLevel);
            }
            else
            {
                speedLevel = PlayerPrefs.GetInt("MatchSpeed");
            }

            if (!PlayerPrefs.HasKey("MatchViewSetting"))
            {
                PlayerPrefs.SetInt("MatchViewSetting", (int)currentMatchView);
            }
            else
            {
                currentMatchView = (MatchViewType)PlayerPrefs.GetInt("MatchViewSetting");
            }

            if (!PlayerPrefs.HasKey("HighlightViewSetting"))
            {
                PlayerPrefs.SetInt("HighlightViewSetting", (int)currentHighlightView);
            }
            else
            {
                currentHighlightView = (MatchViewType)PlayerPrefs.GetInt("HighlightViewSetting");
            }

            // Must come after the settings are loaded, because it labels the speed and highlight
            // buttons from speedLevel and highlightMode.
            SetupMatchControls();

            //create debug log instance (android)
            debugLog = this.gameObject.AddComponent<ExampleClass>();

            for (
                            int a = 0;
                            a < clips.Length;
                            a++)
            {

                sounds[a] =
                                this.gameObject.AddComponent<AudioSource>();
                sounds[a].clip = clips[a];
            }




            //create match engine
            sm = new cSoccerEngine(seed, this);
            sm.match.setController(this);

            //initialise things
            ballRot = Quaternion.identity;

            //setup some starting values
            print(this.gameObject.name);

            // homeAway is the managed side's key in the engine's team dictionaries. The tactics
            // screen setup and CheckForcedTactics both read it.
            if (IsHome)
            {
                homeAway = "home";
            }
            else
            {
                homeAway = "away";
            }

            debugScrollArea = debugOptions.transform.Find("Scroll View/Viewport/Content");
            debugVarsArea = debugOptions.transform.Find("VariableWatch/Viewport/Content");

            //setup tactical data
            cTactics tacticsMatch = sm.match.getTeamTactics(homeAway, true);
            tacticsScreen = tacticsGameObject.GetComponent<TacticsScreen>();
            tacticsScreen.isMatch = true;
            tacticsScreen.tacticsMatch = tacticsMatch;
            tacticsScreen.originalInst.copy(tacticsScreen.tacticsMatch.inst);
            tacticsScreen.matchPlayerStats = sm.match.matchStats.teams[homeAway].playerStats;
            tacticsScreen.InitTacticsScreen();

            // Kit colours and styles come from SetMatchProperties. playerGen uses this helper for
            // every model, so it must be in place before any GeneratePlayerModel call.
            fixtureKitHelper = new FixtureKitHelper();
            fixtureKitHelper.SetFixtureKits(HomeColour1, HomeColour2, AwayHomeColour1, AwayHomeColour2, AwayColour1, AwayColour2);
            fixtureKitHelper.SetKitStyle(homeKitStyle, awayHomeKitStyle, awayKitStyle); // SPTSTYLE

            //spawn the ball
            ball = Instantiate(ballPrefab);
            ball.name = "BallSprite";
            // Multiplies the ball prefab's scale component by component with this object's cached
            // scale, so the ball follows the pitch's scale.
            ball.transform.localScale = new Vector3(ball.transform.localScale.x * localScale.x, ball.transform.localScale.y * localScale.y, ball.transform.localScale.z * localScale.z);

            ballVisual = ball.transform.Find("BallVisual");
            ballLookTarget = ball.transform.Find("BallLookTarget");
            // The ball's control and short-pass interaction objects are registered with
            // BallInteractions by type.
            BallInteractions.RegisterInteractionObject(BallInteractions.InteractionType.CONTROL_BALL, ballVisual.Find("Interactions/Control").GetComponent<InteractionObject>());
            BallInteractions.RegisterInteractionObject(BallInteractions.InteractionType.PASS_SHORT, ballVisual.Find("Interactions/PassShort").GetComponent<InteractionObject>());

            string team1Name = seFixInfo.fixtureInfo.home.name;
            string team2Name = seFixInfo.fixtureInfo.away.name;

            playerGen = GameObject.Find("PlayerGenerator").GetComponent<PlayerModelGenerator>();
            playerGen.kitHelper = fixtureKitHelper;

            int pos = 0;
            bool isOutfield = true;
            for (int i = 0; i < NUM_PLAYERS; i++)
            {
                // Squad entry i + 1 fills visual slot i, matching the teamPos − 1 indexing in the
                // engine link loop below. An odd preferred position makes the model a goalkeeper;
                // an even one makes it outfield.
                pos = PlayerData.GetPreferredPosition(seFixInfo.fixtureInfo.home.players[i + 1].id);
                isOutfield = (pos & 1) == 0;

                GeneratePlayerModel(ref team1Players[i], seFixInfo.fixtureInfo.home.players[i + 1], isOutfield ?
                    PitchPlayerType.HOME_OUTFIELD : PitchPlayerType.HOME_GOALKEEPER);
                team1Players[i].playerObject.name = "PlayerModelHome" + i;

                pos = PlayerData.GetPreferredPosition(seFixInfo.fixtureInfo.away.players[i + 1].id);
                isOutfield = (pos & 1) == 0;

                GeneratePlayerModel(ref team2Players[i], seFixInfo.fixtureInfo.away.players[i + 1],
                    isOutfield ? PitchPlayerType.AWAY_OUTFIELD : PitchPlayerType.AWAY_GOALKEEPER);
                team2Players[i].playerObject.name = "PlayerModelAway" + i;
            }

            // The stadium is generated for the home club first; the billboards are set up after
            // it, and the lower stand roof is hidden last.
            GameObject.Find("PitchExtras").GetComponentInChildren<StadiumGenerator>(true).GenerateStadium(homeClubID, true, false);

            //make sure that the goal billboards are displaying properly
            MatchBillboardController.instance.SetupBillboards();

            GameObject.Find("PitchExtras").GetComponentInChildren<StadiumGenerator>().HideStandLowerLevelRoof();


            //spawn the helper object which transform look at functions are attached to, that we use to rotate the balls with
            transformHelper = new GameObject("TransformHelper");
            transformHelper.transform.SetParent(this.transform);//must be parented as it uses local transform stuff..

            //spawn the helper object which transform look at functions are attached to, that we use to rotate the players with
            transformHelper2 = new GameObject("TransformHelper2");

            //spawn a helper that keeps track of forward/up direction of player whilst slide tackling
            transformHelper3 = new GameObject("TransformHelper3");

            //create referee
            SeFixtureInfo.SePlayerInfo refSePlayerInfo = new SeFixtureInfo.SePlayerInfo();
            // The referee has no squad entry, so he is given fixed looks: height 1.85, weight 80
            // and fixed hair, skin and facial hair. His surName is left unset for the name circle.
            refSePlayerInfo.height = 1.85f;
            refSePlayerInfo.weight = 80;
            refSePlayerInfo.hairStyle = 1;
            refSePlayerInfo.hairColour = 2;
            refSePlayerInfo.skinColour = 1;
            refSePlayerInfo.facialHair = 1;
            GeneratePlayerModel(ref refereeVisual, refSePlayerInfo, PitchPlayerType.REFEREE);
            refereeVisual.playerObject.name = "RefereeModel";

            //setup referee cards
            refereeCardInstance = Instantiate(refereeCardPrefab, refereeVisual.playerAnimObject.transform.Find("Root/Hips/Spine/Spine1/RightShoulder/RightArm/RightForeArm/RightHand/CardHolder"), false);

            // The card gets its own copy of the material, so its colour can change without
            // altering the prefab's shared material.
            refereeCardMaterial = new Material(refereeCardInstance.GetComponent<MeshRenderer>().sharedMaterial);
            refereeCardInstance.GetComponent<MeshRenderer>().sharedMaterial = refereeCardMaterial;

            //medic
            SeFixtureInfo.SePlayerInfo medSePlayerInfo = new SeFixtureInfo.SePlayerInfo();
            // The physio gets the same fixed looks as the referee.
            medSePlayerInfo.height = 1.85f;
            medSePlayerInfo.weight = 80;
            medSePlayerInfo.hairStyle = 1;
            medSePlayerInfo.hairColour = 2;
            medSePlayerInfo.skinColour = 1;
            medSePlayerInfo.facialHair = 1;
            GeneratePlayerModel(ref physioVisual, medSePlayerInfo, PitchPlayerType.PHYSIO);
            physioVisual.playerObject.name = "PhysioModel";

            // The medic sprite is made a child of this object, moved one unit left and turned −90
            // degrees about z. Its night shadow shows only in night matches.
            medic = Instantiate(medicPrefab);
            medic.name = "MedicSprite";
            medic.transform.SetParent(this.transform, false);
            medic.transform.Translate(Vector2.left);
            medic.transform.localRotation = Quaternion.Euler(0, 0, -90);
            medic.transform.Find("NightShadow").gameObject.SetActive(nightMatch ? true : false);

            // A second ball instance is spawned and kept inactive.
            ballAhead = Instantiate(ballPrefab);
            ballAhead.SetActive(false);

            //find the object used to control the camera look angle with
            tvTarget = GameObject.Find("MatchCameras/TVCamera/DirectionTarget");

            //setup the netting collision data
            ClothSphereColliderPair[] spheres = new ClothSphereColliderPair[1] { new ClothSphereColliderPair(ballVisual.GetComponent<SphereCollider>()) };
            // Both nets collide with the ball visual's sphere collider, and both start disabled.
            // The home net is the goal the away side attacks (−x before ends swap); the away net
            // is the goal home attacks.
            homeGoalNetting = GetOppositionGoalTransform("away", false).GetComponentInChildren<Cloth>();
            awayGoalNetting = GetOppositionGoalTransform("home", false).GetComponentInChildren<Cloth>();
            homeGoalNetting.sphereColliders = spheres;
            awayGoalNetting.sphereColliders = spheres;

            homeGoalNetting.enabled = false;
            awayGoalNetting.enabled = false;

            //instantiate the players and give reference to cSoccerEngine
            cMatch engineMatch = sm.match;
            // Links each engine player to its visual through teamPos: visual slot teamPos − 1 and
            // squad entry teamPos, which gives the preferred foot. The IK controller receives its
            // engine player before SetupIKController runs.
            string[] teamStrings = { "home", "away" };
            cPlayer player;
            foreach (string teamKey in teamStrings)
            {
                cTeam currentTeam = engineMatch.teams[teamKey];
                foreach (KeyValuePair<int, cPlayer> kvp in currentTeam.playerCache)
                {
                    player = kvp.Value;
                    if (teamKey == "home")
                    {
                        player.currentVisual = team1Players[player.teamPos - 1];
                        player.currentVisual.playerIK.SetPlayerReference(player);
                        player.currentVisual.playerIK.SetupIKController();

                        player.preferredFoot = cPlayer.GetPreferredFoot(seFixInfo.fixtureInfo.home.players[player.teamPos].foot);

                    }
                    else
                    {
                        player.currentVisual = team2Players[player.teamPos - 1];
                        player.currentVisual.playerIK.SetPlayerReference(player);
                        player.currentVisual.playerIK.SetupIKController();

                        player.preferredFoot = cPlayer.GetPreferredFoot(seFixInfo.fixtureInfo.away.players[player.teamPos].foot);
                    }
                }
            }

            // The officials' engine objects get the referee and physio visuals built above.
            engineMatch.referee.currentVisual = refereeVisual;
            engineMatch.physio.currentVisual = physioVisual;

            // Runs only after every link is made. initMatch starts the engine, then the overlay,
            // side bar and stats views are filled. InitMatchStatsView and InitPlayerStatsView read
            // the engine's statistics at once.
            initMatch(seFixInfo);
            InitMatchOverlay(seFixInfo);
            SetUpSideBar();
            InitMatchStatsView(seFixInfo);
            InitPlayerStatsView(seFixInfo);

            // A match on the application identifier picks the alternative tutorial prefab. Either
            // clone is renamed and initialised. It stays active only when the tutorial is enabled
            // and at its match-day stage, and then it advances one stage.
            if (Application.identifier.Contains("com.jallevik.cyberio"))
            {
                tutorial = Instantiate(Resources.Load<GameObject>("UI/ChinaTutorial"), matchCanvas.transform, false);
                tutorial.name = "ChinaTutorial";
            }
            else
            {
                tutorial = Instantiate(Resources.Load<GameObject>("UI/Tutorial"), matchCanvas.transform, false);
                tutorial.name = "Tutorial";
            }

            tutorialObject = tutorial.GetComponent<Tutorial>();

            tutorialObject.InitTutorial();

            if (tutorialObject.getEnableTutorial() && tutorialObject.isMatchDayTutorial())
            {
                tutorialObject.GotoNextStage();
                tutorialShown = true;
            }
            else
            {
                tutorial.SetActive(false);
            }


            //NEW SETTINGS 1.0.5
            sm.match.commentary.SetupHomeAwayColours(fixtureKitHelper.homeColour1, fixtureKitHelper.awayColour1);

            //play background music
            GameObject.Find("AudioController").GetComponent<AudioController>().LoadBackgroundMusic(AudioController.SoundToPlay.MATCH_BACKGROUND);

            // PlayerPrefs.GetInt returns 0 for a missing key, so sound is on unless "SFX" has been
            // stored as a non-zero value.
            if (PlayerPrefs.GetInt("SFX") == 0)
            {
                soundOn = true;
            }
            else
            {
                soundOn = false;
            }


            //get references to scoreboard components
            homeScoreText = topPanel.transform.Find("ScorePanel/HomeScore").GetComponent<Text>();
            awayScoreText = topPanel.transform.Find("ScorePanel/AwayScore").GetComponent<Text>();

            homeScoreOverviewText = overviewScreen.transform.Find("Goalscorers/Score/ScorePanel/HomeScore").GetComponent<Text>();
            awayScoreOverviewText = overviewScreen.transform.Find("Goalscorers/Score/ScorePanel/AwayScore").GetComponent<Text>();

            // Both half-time labels use the same "mrbar-ht" text.
            topPanel.transform.Find("ScorePanel/HalfTimeString").GetComponent<Text>().text = Translation.GetText("mrbar-ht");
            topPanel.transform.Find("ScorePanel/FullTimeString").GetComponent<Text>().text = Translation.GetText("mrbar-ft");
            topPanel.transform.Find("ScorePanel/ExtraTimeString").GetComponent<Text>().text = Translation.GetText("et");
            topPanel.transform.Find("ScorePanel/ExtraHalfTimeString").GetComponent<Text>().text = Translation.GetText("mrbar-ht");
            topPanel.transform.Find("SkipButton/Text").GetComponent<Text>().text = Translation.GetText("skip");

            // The scene's game camera and its audio listener are both switched off for the match.
            GameObject.Find("SceneManager/CameraAnchor/GameCamera").GetComponent<Camera>().enabled = false;
            GameObject.Find("SceneManager/CameraAnchor/GameCamera").GetComponent<AudioListener>().enabled = false;

            CalculatePlayerAnimationDelays();
        }

        /// <summary>
        /// Reads the generated model by child index: child 0 is the pivot, its child 0 the animated
        /// object, and that object's child 0 holds the skinned mesh. playerHeight is copied from
        /// the squad entry.
        /// </summary>
        void GeneratePlayerModel(ref PlayerVisuals visual, SeFixtureInfo.SePlayerInfo player, PitchPlayerType type)
        {
            visual = new PlayerVisuals();
            visual.playerHeight = player.height;
            visual.playerObject = playerGen.GeneratePlayer(player, type, visual);
            visual.playerPivot = visual.playerObject.transform.GetChild(0).gameObject;
            visual.playerAnimObject = visual.playerPivot.transform.GetChild(0).gameObject;
            visual.playerAnimator = visual.playerAnimObject.GetComponent<Animator>();
            visual.playerMesh = visual.playerAnimObject.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>();

            // Only player types get an IKControl, which is why the goalkeeper branch below can set
            // playerIK.isGoalkeeper. The referee, physio and medic instead have animator layers 1,
            // 2, 3 and 6 weighted to 0.
            if (type != PitchPlayerType.PHYSIO && type != PitchPlayerType.REFEREE && type != PitchPlayerType.MEDIC)
            {
                visual.playerIK = visual.playerAnimObject.gameObject.AddComponent<IKControl>();
            }
            else
            {
                //physio and referee should have layer weight 0 for stuff that moves player (such as arm layers)
                visual.playerAnimator.SetLayerWeight(1, 0);
                visual.playerAnimator.SetLayerWeight(2, 0);
                visual.playerAnimator.SetLayerWeight(3, 0);
                visual.playerAnimator.SetLayerWeight(6, 0);
            }

            // The model is parked at y = −100, out of the pitch area, until the match places it.
            visual.playerObject.transform.position = new Vector3(0, -100, 0);

            // The details prefab carries the name circle, which is coloured with the first colour
            // the kit helper gives for this figure type. It is then parented to the model at its
            // origin.
            GameObject playerDetails = Instantiate(playerDetailsPrefab);
            visual.playerDetails = playerDetails;
            visual.playerCircle = playerDetails.GetComponentInChildren<PlayerDetailsCircleController>();
            visual.playerCircle.SetName(player.surName);
            visual.playerCircle.Set2DColour(playerGen.kitHelper.GetColourUsingPlayerType(type)[0]);

            if (showDebugMarkings)
            {
                visual.playerCircle.transform.Find("DebugPos").GetComponent<SpriteRenderer>().enabled = true;
            }

            //do goalie specific things
            if (type == PitchPlayerType.HOME_GOALKEEPER || type == PitchPlayerType.AWAY_GOALKEEPER)
            {
                // For goalkeepers, the animated object's child 1 (the gloves mesh) is shown and
                // the animator and IK are told the player is a goalkeeper.
                visual.playerAnimator.SetBool("IsGoalkeeper", true);
                visual.playerAnimObject.transform.GetChild(1).gameObject.SetActive(true);//goalie gloves mesh
                visual.playerIK.isGoalkeeper = true;
            }

            //do physio-specific things
            if (type == PitchPlayerType.PHYSIO)
            {
                visual.playerAnimObject.transform.GetChild(2).gameObject.SetActive(true);//physio case mesh
            }

            playerDetails.transform.SetParent(visual.playerObject.transform, false);
            playerDetails.transform.localPosition = new Vector3(0, 0, 0);

            // At night the normal foot shadow is swapped for the night one.
            if (nightMatch)
            {
                visual.playerCircle.transform.Find("FootShadow").gameObject.SetActive(false);
                visual.playerCircle.transform.Find("NightFootShadow").gameObject.SetActive(true);
            }
        }

        #region Match_Domain

        /// <summary>
        /// Set Match properties so other parts can access the basics info
        /// </summary>
        public void SetMatchProperties()
        {
            // All fixture, kit, logo and tactics data are read from Game.instance, so it must
            // exist when this runs. Every club lookup indexes g_ClubData by a side's clubDataID.
            seFixInfo = Game.instance.g_fixInfo;
            seLiveScores = Game.instance.g_LiveScores;
            seLiveTable = Game.instance.g_LiveTable;
            seAllGames = Game.instance.g_allGames;
            g_matchday_nextfix = Game.instance.g_matchday_nextfix;

            managedClubID = Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;

            HomeColour1 = Game.instance.g_ClubData[seFixInfo.fixtureInfo.home.clubDataID].HomeColour1;
            HomeColour2 = Game.instance.g_ClubData[seFixInfo.fixtureInfo.home.clubDataID].HomeColour2;
            // The away side's home colours are kept as AwayHomeColour1/2 beside its away colours,
            // and FixtureKitHelper receives all six.
            AwayHomeColour1 = Game.instance.g_ClubData[seFixInfo.fixtureInfo.away.clubDataID].HomeColour1;
            AwayHomeColour2 = Game.instance.g_ClubData[seFixInfo.fixtureInfo.away.clubDataID].HomeColour2;
            AwayColour1 = Game.instance.g_ClubData[seFixInfo.fixtureInfo.away.clubDataID].AwayColour1;
            AwayColour2 = Game.instance.g_ClubData[seFixInfo.fixtureInfo.away.clubDataID].AwayColour2;

            //SPTSTYLE
            homeKitStyle = Club.GetKitStyle(Game.instance.g_ClubData[seFixInfo.fixtureInfo.home.clubDataID].KitID);
            awayHomeKitStyle = Club.GetKitStyle(Game.instance.g_ClubData[seFixInfo.fixtureInfo.away.clubDataID].KitID);
            awayKitStyle = Club.GetKitStyle(Game.instance.g_ClubData[seFixInfo.fixtureInfo.away.clubDataID].AwayKitID);

            Random = Game.instance.Random;
            seTacticInfo = Game.instance.g_tacticinfo;
            seTacticAction = Game.instance.g_tacticaction;

            HomeLogoFilename = Game.instance.g_ClubData[seFixInfo.fixtureInfo.home.clubDataID].LogoFilename;
            AwayLogoFilename = Game.instance.g_ClubData[seFixInfo.fixtureInfo.away.clubDataID].LogoFilename;

            // Example: if the home side's clubDataID equals the managed club's ID, IsHome is true
            // and Start sets homeAway to "home"; otherwise it is "away".
            IsHome = seFixInfo.fixtureInfo.home.clubDataID == managedClubID;
        }
        #endregion

        /// <summary>
        /// Set in Awake, so it holds the last SeController that woke.
        /// </summary>
        public static SeController instance;

        // the engine and its clock
        public cSoccerEngine sm;
        public cMatch match;
        /// <summary>
        /// Read from Game.instance in Awake; debugMatchEnd increments it for each new run.
        /// </summary>
        public int seed;
        /// <summary>
        /// Sim time shown; the engine runs up to it each frame.
        /// </summary>
        public float time;
        public float deltaTime;
        public float UnityDeltaTime;
        public float timeScale;
        /// <summary>
        /// speedLevel indexes this array. The Speed button cycles the index 0 to 3, and the button
        /// shows the value as "x5" up to "x40".
        /// </summary>
        public float[] matchSpeeds = { 5f, 10f, 20f, 40f };
        public int speedLevel = 1;
        /// <summary>
        /// 0 plays the whole match at real speed; other modes run at matchSpeeds[speedLevel]
        /// outside the highlights.
        /// </summary>
        public int highlightMode = 1;
        public float eventTimeScale = 1f;
        public float debugGameSpeed = 1f;
        public bool matchRunning;
        public bool matchPaused;
        public bool introDelay;
        public float delayT;
        public float startDelayTime = 1.5f;
        public float debugFastForwardTime;

        // debug switches, read by the engine too
        public bool debugNoShotError;
        public bool debugNoShotCurl;
        public bool debugNoPassError;
        public bool debugDribbleVelocity;
        public bool debugNoBotTackle;
        public bool debugKnobbleBots;
        public bool debugForcePenalty;
        public bool debugManyMatches;
        public bool debugSpeedThrough;
        public bool debugDeadballSpeedup;
        public bool debugUseAheadTime;
        public bool debugBallMover;
        public Vector3 ballMoverPos;
        public bool generatedSettings;
        public bool showDebugMarkings;

        // the fixture
        public SeFixtureInfo seFixInfo;
        public List<Fixture> seLiveScores;
        public List<short> seLiveTable;
        public List<Fixture> seAllGames;
        public Fixture g_matchday_nextfix;
        public int managedClubID;
        public Color HomeColour1;
        public Color HomeColour2;
        public Color AwayHomeColour1;
        public Color AwayHomeColour2;
        public Color AwayColour1;
        public Color AwayColour2;
        public ClubKitStyle homeKitStyle;
        public ClubKitStyle awayHomeKitStyle;
        public ClubKitStyle awayKitStyle;
        public string HomeLogoFilename;
        public string AwayLogoFilename;
        public GameRandom Random;
        public cTactics seTacticInfo;
        public int seTacticAction;
        /// <summary>
        /// The managed club plays at home; homeAway is then "home", else "away".
        /// </summary>
        public bool IsHome;
        public string homeAway;
        public string[] teamStrings = { "home", "away" };
        public cTeam currentTeam;

        // the scene
        public Vector3 localPos;
        public Vector3 localEuler;
        public Vector3 localScale;
        /// <summary>
        /// 23 or 18, chosen in Start, and the length of both visual arrays.
        /// </summary>
        public int NUM_PLAYERS;
        /// <summary>
        /// Home visuals; slot teamPos − 1 belongs to the engine player with that teamPos.
        /// team2Players does the same for the away side.
        /// </summary>
        public PlayerVisuals[] team1Players;
        public PlayerVisuals[] team2Players;
        public PlayerVisuals refereeVisual;
        public PlayerVisuals physioVisual;
        public GameObject matchCanvas;
        public GameObject overviewScreen;
        public GameObject playerStatsScreen;
        public GameObject matchOverlay;
        public GameObject matchControls;
        public GameObject tacticsGameObject;
        public GameObject debugOptions;
        public bool isUltraThinScreen;
        public bool narrowScreen;
        /// <summary>
        /// Units cut from each side of the canvas on ultra-thin screens; it stays 0 otherwise.
        /// </summary>
        public float screenMargin;
        public GameObject topPanel;
        public GameObject skipButton;
        public GameObject tacticsControls;
        public GameObject matchControlButtons;
        public GameObject liveTable;
        public GameObject statistics;
        public GameObject liveScores;
        public GameObject allGames;
        public GameObject statsPanel;
        public GameObject homePlayersPanel;
        public GameObject awayPlayersPanel;
        public GameObject homePlayerTemplate;
        public GameObject homePlayerSubTemplate;
        public GameObject awayPlayerTemplate;
        public GameObject awayPlayerSubTemplate;
        public MatchTimeOfDay weatherController;
        public CanvasGroup[] scoreboard;
        public CanvasGroup commentaryBar;
        public ExampleClass debugLog;
        /// <summary>
        /// One AudioSource per clip, at the same index.
        /// </summary>
        public AudioClip[] clips = new AudioClip[0];
        public AudioSource[] sounds = new AudioSource[0];
        public bool soundOn;
        public Transform debugScrollArea;
        public Transform debugVarsArea;
        public TacticsScreen tacticsScreen;
        public bool tacticsOpen;
        public FixtureKitHelper fixtureKitHelper;
        public GameObject ballPrefab;
        public GameObject medicPrefab;
        public GameObject playerDetailsPrefab;
        public GameObject refereeCardPrefab;
        public GameObject ball;
        public Transform ballVisual;
        public Transform ballLookTarget;
        public GameObject ballAhead;
        public Quaternion ballRot;
        public PlayerModelGenerator playerGen;
        public GameObject transformHelper;
        public GameObject transformHelper2;
        public GameObject transformHelper3;
        public GameObject refereeCardInstance;
        public Material refereeCardMaterial;
        public GameObject medic;
        public bool nightMatch;
        public GameObject tvTarget;
        public Cloth homeGoalNetting;
        public Cloth awayGoalNetting;
        public GameObject tutorial;
        public Tutorial tutorialObject;
        public bool tutorialShown;
        public Text homeScoreText;
        public Text awayScoreText;
        public Text homeScoreOverviewText;
        public Text awayScoreOverviewText;
        public MatchViewType currentMatchView;
        public MatchViewType currentHighlightView;

        // what Update keeps between frames
        public MatchView currentView;
        public bool matchControlsShown;
        public bool matchStarted;
        public bool matchFinished;
        public bool matchIntroStarted;
        public bool matchOutroStarted;
        public bool shootout;
        public float timeSinceLastStatsUpdate;
        public bool enteringRealtime;
        public bool enteredRealtime;
        public bool inDeadballSpeedup;
        public cCommentaryRes lastComRes;
        /// <summary>
        /// -1 until the commentary bar's own alpha has been read.
        /// </summary>
        public float commentaryBoxBackgroundAlpha = -1f;
        public bool firstCommentaryShown;
        public bool commBarFlashing;
        public bool flashDimmed;
        public float flashTimer;
        public bool skipButtonPressed;
        /// <summary>
        /// A bit set of SkipReason values; the skip button may show while any bit is set.
        /// </summary>
        public int currentSkip;
        public float liveTime;
        public v3d ballPos;
        public bool swappedEnds;
        public bool refereeVisible;
        public bool physioVisible;
        public int lastRefereeState;
        public int lastPhysioState;
        public cPlayer lastPlayerHoldingBall;
        public int lastPlayerOnBall;
        public float[] matchViewTimes = new float[2];
        /// <summary>
        /// The managed side's players sent off or injured so far (CheckForcedTactics).
        /// </summary>
        public int playersLost;
        // the live table: each club's played, points, goal difference, goals before today's games
        // (AddStartGameDrawPoints); the match minute the live scores last showed
        public Dictionary<short, int[]> liveTablePoints = new Dictionary<short, int[]>();
        /// <summary>
        /// -1 until the first live-score update, so the first call at minute 0 still draws. Readers
        /// clamp it to 0.
        /// </summary>
        public int liveScoreMinute = -1;
        public bool liveTableDrawn;
        public bool liveTableContinental;

        // the TV camera
        public float cameraVXCorner;
        public float cameraVYCutOffHalfwayLine;
        public float cameraVYCutOffCorner;
        public float cameraCutOffPower;
        public float cameraTargetFOV;
        public float cameraMinFov;
        public float cameraMinDistance;
        public float cameraMaxDistance;
        public float cameraDistancePower;
        public float cameraVerticalOffsetClose;
        public float cameraVerticalOffsetFar;
        public float cameraMaxZoom;
        public int currentCam;
        public float currentCamFOV;
        public float currentCamDistance;
        public float currentDistanceFactor;
        public float currentCamOffset;

        /// <summary>
        /// Runs before Start, so instance and seed are ready when Start builds the engine.
        /// </summary>
        void Awake()
        {
            instance = this;
            seed = Game.instance.g_matchday_seed;
        }

        /// <summary>
        /// Puts the engine into its opening state for the fixture (the intro, both sides lined up)
        /// and sets the match running; the intro plays fast for its first startDelayTime seconds.
        /// </summary>
        public void initMatch(SeFixtureInfo fixInfo)
        {
            sm.match.start();
            matchRunning = true;
            introDelay = true;
            delayT = 0f;
        }

        // the UI's parts: a button's action, a side of the fixture
        static void OnClick(Transform parent, string path, UnityEngine.Events.UnityAction action)
        {
            // Adds a listener and keeps any already there, so calling this twice for one button
            // runs both actions.
            parent.Find(path).GetComponent<Button>().onClick.AddListener(action);
        }

        SeFixtureInfo.SeFixtureInfoTeamData Side(int i)
        {
            // Index 0 is home; any other value gives away.
            return i == 0 ? seFixInfo.fixtureInfo.home : seFixInfo.fixtureInfo.away;
        }

        /// <summary>
        /// The scoreboard and the intro show the two sides; the aggregate shows on a second leg. A
        /// screen 16:9 or wider is narrow: its commentary bar shows on the pitch view too.
        /// </summary>
        public void InitMatchOverlay(SeFixtureInfo fixInfo)
        {
            // Example: 1080 / 1920 = 0.5625 counts as narrow, while 1536 / 2048 = 0.75 does not.
            narrowScreen = Screen.height / (float)Screen.width <= 9f / 16f;
            Transform top = topPanel.transform;
            Transform intro = matchOverlay.transform.Find("Intro");
            ScreenRows.SetText(top, "HomeTeam/Name", fixInfo.fixtureInfo.home.name);
            ScreenRows.SetText(top, "AwayTeam/Name", fixInfo.fixtureInfo.away.name);
            ScreenRows.SetText(intro, "HomeTeam", fixInfo.fixtureInfo.home.name);
            ScreenRows.SetText(intro, "AwayTeam", fixInfo.fixtureInfo.away.name);
            ScreenRows.SetText(intro, "Versus", Translation.GetText("versus"));
            ScreenRows.SetText(top, "ScorePanel/Time", "0:00");
            // The aggregate marker shows only on a second leg, and the penalty marker starts
            // hidden.
            top.Find("ScorePanel/agg").gameObject.SetActive(fixInfo.fixtureInfo.isLeg2);
            top.Find("ScorePanel/pen").gameObject.SetActive(false);
            // The four status strings start hidden.
            foreach (string label in new[] { "HalfTimeString", "FullTimeString", "ExtraTimeString", "ExtraHalfTimeString" })
            {
                top.Find("ScorePanel/" + label).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The side bar's buttons switch between the pitch, the overview and the player stats; the
        /// choice is kept (PlayerPrefs "MatchView").
        /// </summary>
        public void SetUpSideBar()
        {
            Transform bar = matchOverlay.transform.Find("SideBar");
            string[] keys = { "pitch", "overview", "player-stats" };
            for (int i = 0; i < keys.Length; i++)
            {
                // Each enum member's name is also its button's child name under the side bar, and
                // keys[i] is the text key for member i. Declaring view inside the loop gives each
                // click handler its own value.
                MatchView view = (MatchView)i;
                ScreenRows.SetText(bar, view + "/Text", Translation.GetText(keys[i]));
                OnClick(bar, view.ToString(), () =>
                {
                    ChangeView(view);
                    PlayerPrefs.SetInt("MatchView", (int)view);
                });
            }
        }

        /// <summary>
        /// Row names in the overview's statistics panel; updateMatchStats fills them in this order.
        /// </summary>
        static readonly string[] statRows = { "Possession", "Shots", "OnTarget", "Corners", "Yellow", "Red" };

        public void InitMatchStatsView(SeFixtureInfo fixInfo)
        {
            // Text keys in the same order as statRows.
            string[] keys = { "possession", "shots", "shots-on-target", "corners", "stats-page-yc", "stats-page-rc" };
            ScreenRows.SetText(statistics.transform, "HomeTeam", fixInfo.fixtureInfo.home.name);
            ScreenRows.SetText(statistics.transform, "AwayTeam", fixInfo.fixtureInfo.away.name);
            for (int i = 0; i < statRows.Length; i++)
            {
                ScreenRows.SetText(statistics.transform, statRows[i] + "/Label", Translation.GetText(keys[i]));
            }
            updateMatchStats();
        }

        /// <summary>
        /// A row a squad member ("Player1" ...), the starters' from the player template and the
        /// substitutes' from the sub template.
        /// </summary>
        public void InitPlayerStatsView(SeFixtureInfo fixInfo)
        {
            GameObject[] panels = { homePlayersPanel, awayPlayersPanel };
            GameObject[][] templates = { new[] { homePlayerTemplate, homePlayerSubTemplate }, new[] { awayPlayerTemplate, awayPlayerSubTemplate } };
            for (int s = 0; s < 2; s++)
            {
                SeFixtureInfo.SePlayerInfo[] players = Side(s).players;
                // Index 0 is skipped. Entries 1 to 11 use the starter template and entries 12 and
                // up the sub template. Each clone is activated explicitly, since both templates
                // are hidden once the side's rows exist.
                for (int i = 1; i < players.Length; i++)
                {
                    GameObject row = Instantiate(templates[s][i <= 11 ? 0 : 1], panels[s].transform, false);
                    row.name = "Player" + i;
                    row.SetActive(true);
                    ScreenRows.SetText(row.transform, "Name", players[i].surName);
                }
                templates[s][0].SetActive(false);
                templates[s][1].SetActive(false);
            }
            // Fills the new rows straight away from the engine's player stats.
            UpdatePlayerStats();
        }

        /// <summary>
        /// The overview's figures (possession in per cent of the time either side had the ball)
        /// and each side's goalscorers with their minutes, own goals marked.
        /// </summary>
        public void updateMatchStats()
        {
            // Possession is each side's share of the combined possession figure. Example: 30 and
            // 20 give 60% and 40%. If both are 0, it shows 50% each, which avoids dividing by
            // zero.
            cTeamStats[] teamStats = { sm.match.matchStats.teams["home"], sm.match.matchStats.teams["away"] };
            float total = teamStats[0].poss + teamStats[1].poss;
            int homePoss = total > 0f ? Mathf.RoundToInt(teamStats[0].poss / total * 100f) : 50;
            // Yellow cards add up each carded player's count in ycInfo, so two yellows for one
            // player count as 2. Red cards count the players listed in rcIDs.
            int[][] values =
            {
                new[] { homePoss, 100 - homePoss }, new[] { teamStats[0].shot, teamStats[1].shot }, new[] { teamStats[0].shotot, teamStats[1].shotot },
                new[] { teamStats[0].corner, teamStats[1].corner }, new[] { teamStats[0].ycIDs.Sum(id => teamStats[0].ycInfo[id].Count), teamStats[1].ycIDs.Sum(id => teamStats[1].ycInfo[id].Count) },
                new[] { teamStats[0].rcIDs.Count, teamStats[1].rcIDs.Count }
            };
            for (int i = 0; i < statRows.Length; i++)
            {
                string unit = i == 0 ? "%" : "";
                ScreenRows.SetText(statistics.transform, statRows[i] + "/Home", values[i][0] + unit);
                ScreenRows.SetText(statistics.transform, statRows[i] + "/Away", values[i][1] + unit);
            }
            // Builds each side's scorer list from both teams' scorer records, then sorts it by
            // goal time.
            for (int s = 0; s < 2; s++)
            {
                // own goals count for the other side
                var goals = new List<KeyValuePair<float, string>>();
                for (int by = 0; by < 2; by++)
                {
                    foreach (int id in teamStats[by].scorerIDs)
                    {
                        // An own goal (goalType 300) by the other team, or a normal goal by this
                        // team, counts for side s. Example: a home player's own goal at time 3000
                        // lists in the away column as "surname 50' (og)". A normal goal at 61
                        // shows minute 2, because the minute is rounded up.
                        foreach (cScorerInfo scorer in teamStats[by].scorerInfo[id].Where(scorer => (scorer.goalType == 300) == (by != s)))
                        {
                            goals.Add(new KeyValuePair<float, string>(scorer.time, Side(by).players[id].surName + " " + (int)Mathf.Ceil(scorer.time / 60f) + "'"
                                + (scorer.goalType == 300 ? " (" + Translation.GetText("og") + ")" : "")));
                        }
                    }
                }
                ScreenRows.SetText(overviewScreen.transform, s == 0 ? "Goalscorers/HomeScorers" : "Goalscorers/AwayScorers",
                    string.Join("\n", goals.OrderBy(goal => goal.Key).Select(goal => goal.Value)));
            }
        }

        /// <summary>
        /// Each squad member's rating out of 10 and fitness.
        /// </summary>
        public void UpdatePlayerStats()
        {
            GameObject[] panels = { homePlayersPanel, awayPlayersPanel };
            for (int s = 0; s < 2; s++)
            {
                // teamStrings[0] is "home", matching panels[0].
                cPlayerStats[] stats = sm.match.matchStats.teams[teamStrings[s]].playerStats;
                for (int i = 1; i < stats.Length; i++)
                {
                    // Rows are found by the names InitPlayerStatsView gave them, so each stats
                    // entry from 1 up needs a matching "Player" row.
                    Transform row = panels[s].transform.Find("Player" + i);
                    // Performance shows to one decimal place; fitness is rounded to a whole
                    // number.
                    ScreenRows.SetText(row, "Perf", stats[i].perf.ToString("0.0"));
                    ScreenRows.SetText(row, "Fitness", Mathf.RoundToInt(stats[i].fitness).ToString());
                }
            }
        }

        /// <summary>
        /// A game's score at that minute: this match's as it stands (0-0 until its engine is
        /// built), another's from its goals so far (an own goal counts for the other side).
        /// </summary>
        public int[] LiveScore(Fixture fixture, int minute)
        {
            // A reference comparison, so only the same Fixture object counts as today's match.
            // Before Start creates the engine, it gives 0-0.
            if (fixture == g_matchday_nextfix)
            {
                return sm == null ? new int[2] : new[] { sm.match.matchStats.teams["home"].score, sm.match.matchStats.teams["away"].score };
            }
            int[] score = new int[2];
            foreach (Goal goal in fixture.goal.Where(goal => goal.time <= minute))
            {
                // Only goals up to the given minute are counted. A goal goes to slot 0 (home) when
                // "scorer is at the home club" equals "type is not 4". Traced: home scorer with a
                // normal goal is true == true, so home; home scorer with type 4 is true == false,
                // so away; away scorer with a normal goal gives away; away scorer with type 4
                // gives home.
                score[(Player.GetClubID(goal.playerid) == fixture.clubid[0]) == (goal.type != 4) ? 0 : 1]++;
            }
            return score;
        }

        /// <summary>
        /// Shows the day's other games at match minute <paramref name="minute"/>, once a minute,
        /// with the live table when it is drawn.
        /// </summary>
        public void UpdateLiveScore(int minute, float time)
        {
            // Returns early with no live scores, and repeats within the same minute redraw
            // nothing, so the lists refresh at most once per match minute.
            if (seLiveScores == null || minute == liveScoreMinute)
            {
                return;
            }
            liveScoreMinute = minute;
            ShowGames(liveScores, seLiveScores);
            DrawAllCurrentGamesPlayed();
            if (liveTableDrawn)
            {
                // The table is redrawn only if Start drew one, and keeps the same national or
                // continental flag.
                DrawLeagueTablesTesting(liveTableContinental);
            }
        }

        /// <summary>
        /// The live table before today's games: the league's, or the group's games played so far.
        /// DrawLeagueTablesTesting adds today's games as they stand, each starting level (a draw).
        /// </summary>
        public void AddStartGameDrawPoints()
        {
            // Each row holds played, points, goal difference and goals for. National clubs take
            // these from the season's league; clubs not found in the league, and every club in a
            // continental table, start from zeros.
            liveTablePoints.Clear();
            League league = g_matchday_nextfix.competitiontype == (int)CompetitionType.NATIONAL ? Helpers.GetLeagueFromSeason(g_matchday_nextfix.competitionid) : null;
            foreach (short club in seLiveTable)
            {
                int slot = league == null ? -1 : Array.IndexOf(league.ClubID, club);
                liveTablePoints[club] = slot < 0 ? new int[4]
                    : new[] { league.GamesPld[slot], league.GetPoints(slot), league.GoalsFor[slot] - league.GoalsAgainst[slot], league.GoalsFor[slot] };
            }
            // For continental tables, only fixtures meeting every condition are added: same
            // competition type and ID, possession[0] not 0, not among today's live scores, and
            // both clubs in the table.
            if (league == null)
            {
                // The group's games played before today's, which the live scores hold.
                foreach (Fixture fixture in Game.instance.g_season.Schedule.schedule.SelectMany(fixtureSet => fixtureSet.Fixtures).Where(fixture => fixture.competitiontype == g_matchday_nextfix.competitiontype
                    && fixture.competitionid == g_matchday_nextfix.competitionid && fixture.possession[0] != 0 && !Game.instance.g_LiveScores.Contains(fixture)
                    && seLiveTable.Contains(fixture.clubid[0]) && seLiveTable.Contains(fixture.clubid[1])))
                {
                    AddLiveResult(liveTablePoints, fixture, fixture.score);
                }
            }
        }

        /// <summary>
        /// Only clubs already in the table are updated, so a fixture whose clubs are both outside
        /// it changes nothing.
        /// </summary>
        static void AddLiveResult(Dictionary<short, int[]> table, Fixture fixture, int[] score)
        {
            for (int i = 0; i < 2; i++)
            {
                int[] row;
                if (table.TryGetValue(fixture.clubid[i], out row))
                {
                    // Example: a 2-1 home win adds one game, 3 points, +1 goal difference and 2
                    // goals to the home row, and one game, 0 points, −1 and 1 goal to the away
                    // row. A level score gives each side 1 point.
                    int diff = score[i] - score[1 - i];
                    row[0]++;
                    row[1] += diff > 0 ? 3 : diff == 0 ? 1 : 0;
                    row[2] += diff;
                    row[3] += score[i];
                }
            }
        }

        /// <summary>
        /// The live table: today's games counted as they stand, in order of points, goal difference
        /// and goals; its title the league's or the competition's.
        /// </summary>
        public void DrawLeagueTablesTesting(bool continental)
        {
            liveTableDrawn = true;
            liveTableContinental = continental;
            // Each row's array is cloned, so adding today's scores leaves liveTablePoints
            // untouched. Every call starts again from the pre-day rows and cannot count a game
            // twice.
            var table = liveTablePoints.ToDictionary(kv => kv.Key, kv => (int[])kv.Value.Clone());
            int minute = Math.Max(0, liveScoreMinute);
            // Today's own fixture is added to the other live games, each at its score as of the
            // clamped minute.
            foreach (Fixture f in seLiveScores.Concat(new[] { g_matchday_nextfix }))
            {
                AddLiveResult(table, f, LiveScore(f, minute));
            }
            int id = g_matchday_nextfix.competitionid;
            ScreenRows.SetText(liveTable.transform, "Title", continental ? ContinentalComp.GetName(id) : LeagueData.GetName(id));
            Transform rows = ScreenRows.Clear(liveTable.transform, "Rows");
            int pos = 1;
            // Sorted by points, then goal difference, then goals for. Positions are numbered from
            // 1 in that order, and ties keep their dictionary order.
            foreach (var kv in table.OrderByDescending(kv => kv.Value[1]).ThenByDescending(kv => kv.Value[2]).ThenByDescending(kv => kv.Value[3]))
            {
                ScreenRows.AddRow(rows, new[] { "Pos", "Club", "Played", "GD", "Points" }, (pos++).ToString(), Club.GetName(kv.Key),
                    kv.Value[0].ToString(), kv.Value[2].ToString(), kv.Value[1].ToString());
            }
        }

        /// <summary>
        /// All of the day's other games with their scores as they stand.
        /// </summary>
        public void DrawAllCurrentGamesPlayed()
        {
            ShowGames(allGames, seAllGames);
        }

        void ShowGames(GameObject panel, List<Fixture> fixtures)
        {
            // The rows are rebuilt on every call: the container ScreenRows.Clear returns gets one
            // row per fixture, with scores as of the clamped minute.
            Transform rows = ScreenRows.Clear(panel.transform, "Games");
            foreach (Fixture fixture in fixtures)
            {
                int[] score = LiveScore(fixture, Math.Max(0, liveScoreMinute));
                ScreenRows.AddRow(rows, new[] { "Home", "Score", "Away" }, Club.GetName(fixture.clubid[0]), score[0] + " - " + score[1], Club.GetName(fixture.clubid[1]));
            }
        }

        public System.Collections.IEnumerator AdjustLast5PossesionForDesktop()
        {
            yield break;
        }

        /// <summary>
        /// The top panel's buttons: pause, the speed outside highlights (kept as "MatchSpeed"),
        /// whole match or highlights (kept as "HighlightMode_1.0.5"), and the tactics with their
        /// confirm and cancel.
        /// </summary>
        public void SetupMatchControls()
        {
            Transform buttons = matchControlButtons.transform;
            OnClick(buttons, "Pause", () =>
            {
                if (matchPaused)
                {
                    UnPauseGame();
                }
                else
                {
                    PauseGame();
                }
            });
            OnClick(buttons, "Speed", () =>
            {
                // Cycles through the four speeds: 1 → 2 → 3 → 0 → 1. The new value is saved and
                // the buttons relabelled.
                speedLevel = (speedLevel + 1) % matchSpeeds.Length;
                PlayerPrefs.SetInt("MatchSpeed", speedLevel);
                ShowMatchSettings();
            });
            OnClick(buttons, "Highlights", () =>
            {
                // Toggles between 0 (whole match) and 1 (highlights); a stored value other than 0
                // becomes 0 on the first press.
                highlightMode = highlightMode == 0 ? 1 : 0;
                PlayerPrefs.SetInt("HighlightMode_1.0.5", highlightMode);
                ShowMatchSettings();
            });
            OnClick(buttons, "Tactics", () =>
            {
                // Tactics open only after the match has started, and not while the engine is in a
                // substitution state.
                if (!sm.match.isSubState(sm.match.engineState) && matchStarted)
                {
                    ShowTactics(true);
                }
            });
            OnClick(tacticsControls.transform, "ConfirmBtn", () =>
            {
                // Confirm flags the edited tactics as pending and makes the current instructions
                // the new snapshot.
                tacticsScreen.tacticsMatch.pending = true;
                tacticsScreen.originalInst.copy(tacticsScreen.tacticsMatch.inst);
                ShowTactics(false);
            });
            OnClick(tacticsControls.transform, "CancelBtn", () =>
            {
                // Cancel copies the snapshot back over the edited instructions before closing.
                tacticsScreen.tacticsMatch.inst.copy(tacticsScreen.originalInst);
                ShowTactics(false);
            });
            // Labels the buttons from the loaded settings, then hides the controls panel until a
            // pause shows it.
            ShowMatchSettings();
            SetMatchControlsVisible(false);
        }

        void ShowMatchSettings()
        {
            Transform buttons = matchControlButtons.transform;
            // Example: speedLevel 1 shows "x10".
            ScreenRows.SetText(buttons, "Speed/Text", "x" + matchSpeeds[speedLevel]);
            ScreenRows.SetText(buttons, "Highlights/Text", Translation.GetText(highlightMode == 0 ? "match-full" : "match-highlights"));
            ScreenRows.SetText(buttons, "Pause/Text", Translation.GetText(matchPaused ? "play" : "pause"));
            ScreenRows.SetText(buttons, "Tactics/Text", Translation.GetText("tactics"));
        }

        /// <summary>
        /// Opens the tactics screen on the match's tactics, or closes it; the match plays on.
        /// </summary>
        public void ShowTactics(bool open)
        {
            tacticsOpen = open;
            tacticsGameObject.SetActive(open);
            if (open)
            {
                // Reinitialised on each opening, so it shows the tactics as they stand. Closing
                // releases any player still being dragged.
                tacticsScreen.InitTacticsScreen();
            }
            else
            {
                tacticsScreen.ForceReleaseDraggingPlayer();
            }
        }

        public void SetMatchControlsVisible(bool visible)
        {
            matchControls.SetActive(visible);
            matchControlsShown = visible;
        }

        public void PauseGame()
        {
            matchPaused = true;
            // Pausing shows the controls panel; unpausing does not hide it again.
            SetMatchControlsVisible(true);
            ShowMatchSettings();
        }

        public void UnPauseGame()
        {
            matchPaused = false;
            ShowMatchSettings();
        }

        public void ChangeView(MatchView view)
        {
            // The pitch view is any value other than Overview and PlayerStats, and it hides both
            // screens.
            currentView = view;
            overviewScreen.SetActive(view == MatchView.Overview);
            playerStatsScreen.SetActive(view == MatchView.PlayerStats);
        }

        /// <summary>
        /// A goal brings the overlay's goal animation and the scorers up to date at once.
        /// </summary>
        public void UpdateEvents()
        {
            if (match.currentEvent == MatchEvent.GOAL_SCORED)
            {
                // On a goal event, the overlay's "Goal" trigger fires and the statistics and
                // scorer lists are redrawn.
                matchOverlay.GetComponent<Animator>().SetTrigger("Goal");
                updateMatchStats();
            }
        }

        /// <summary>
        /// Every figure stands where the engine has it at the time shown.
        /// </summary>
        public void UpdateAllPlayers()
        {
            foreach (string key in teamStrings)
            {
                foreach (cPlayer p in match.teams[key].playerCache.Values)
                {
                    // Every engine player is read at liveTime: its speed is stored, and its model
                    // is moved to the world position of its pitch position.
                    p.speedThisFrame = v3d.length(p.getVelocity(liveTime));
                    p.currentVisual.playerObject.transform.position = pitchToScreen(p.getPosition(liveTime));
                }
            }
        }

        public void CalculatePlayerAnimationDelays()
        {
        }

        /// <summary>
        /// The skip button shows while any reason for it holds (currentSkip has its bit), unless
        /// skip was pressed.
        /// </summary>
        public void ShouldShowSkipButton(SkipReason reason)
        {
            // Example with reasons 1 and 2: showing both gives currentSkip 3, and hiding reason 1
            // leaves 2, so the button stays up.
            currentSkip |= (int)reason;
            skipButton.SetActive(!skipButtonPressed);
        }

        public void ShouldHideSkipButton(SkipReason reason)
        {
            // Only when no reason is left is the button hidden and the pressed flag reset, so the
            // next reason can show it again.
            currentSkip &= ~(int)reason;
            if (currentSkip == 0)
            {
                skipButton.SetActive(false);
                skipButtonPressed = false;
            }
        }

        /// <summary>
        /// Skips the referee's or physio's scene: the engine goes on to the end of the current
        /// state, and no highlight is entered until the scene is over.
        /// </summary>
        public void SkipButtonPressed()
        {
            skipButtonPressed = true;
            skipButton.SetActive(false);
            if (sm.match.engineState != (int)engineTypes.FULLTIME)
            {
                // Math.Max only moves the shown time forward, never back. At full time the time is
                // not moved.
                time = Math.Max(time, sm.match.time + sm.match.timeTaken);
            }
        }

        /// <summary>
        /// Opens the tactics screen when the manager must act (a player sent off or injured).
        /// </summary>
        public void CheckForcedTactics()
        {
            cTeamStats mine = sm.match.matchStats.teams[homeAway];
            // Counts the managed side's red cards plus injuries. The screen opens only when this
            // count rises above the last one seen, so the same loss never reopens it.
            int lost = mine.rcIDs.Count + mine.injIDs.Count;
            if (lost > playersLost)
            {
                playersLost = lost;
                if (!tacticsOpen)
                {
                    ShowTactics(true);
                }
            }
        }

        /// <summary>
        /// True in the shoot-out's states: its kicks (701), and the whistle (211) of a match that must
        /// have a winner and has none yet: a level cup tie, or a second leg level on aggregate and on
        /// away goals. At 90 minutes such a match goes to extra time, after 120 to the shoot-out.
        /// </summary>
        public bool CheckForShootout(int engineState)
        {
            if (engineState == (int)engineTypes.SHOOTOUT)
            {
                return true;
            }
            if (engineState != (int)engineTypes.SHOOTOUT_WHISTLE)
            {
                return false;
            }
            int home = sm.match.matchStats.teams["home"].score;
            int away = sm.match.matchStats.teams["away"].score;
            SeFixtureInfo.SeFixtureInfoData fix = seFixInfo.fixtureInfo;
            if (fix.isLeg2)
            {
                // In a second leg, this leg's home side was away in leg 1. The first test checks
                // the aggregates are level; the second checks both sides have the same number of
                // away goals. Example: leg 1 ended 2-1. Now 2-1 gives 1+2 = 3 against 2+1 = 3,
                // with away goals 1 and 1, so the result is true. Now 1-0 gives 2 against 2, but
                // away goals are 1 and 0, so the result is false.
                return fix.leg1AwayScore + home == fix.leg1HomeScore + away && fix.leg1AwayScore == away;
            }
            // Otherwise, only a cup fixture that is level goes to the shoot-out.
            return g_matchday_nextfix != null && g_matchday_nextfix.competitiontype == (int)CompetitionType.CUP && home == away;
        }

        /// <summary>
        /// The world position of a pitch point, from this object's position and scale as cached in
        /// Start; local leaves out the position. Pitch x runs along the pitch (x), y across (z), z up (y).
        /// </summary>
        public Vector3 pitchToScreen(v3d pos, bool local = false)
        {
            // Pitch y goes to world z and pitch z to world y. Example: pitch (10, 5, 2) with a
            // scale of 1 gives local (10, 2, 5), and then localPos is added.
            Vector3 v = new Vector3(pos.vx * localScale.x, pos.vz * localScale.y, pos.vy * localScale.z);
            return local ? v : localPos + v;
        }

        const string goalPlusX = "Pitch/Goals/GoalRight", goalMinusX = "Pitch/Goals/GoalLeft";

        /// <summary>
        /// The goal the given side attacks: home attacks +x until the ends are swapped.
        /// </summary>
        public Transform GetOppositionGoalTransform(string homeAway, bool swapped)
        {
            // Home unswapped and away swapped give the +x goal; home swapped and away unswapped
            // give the −x goal.
            return GameObject.Find((homeAway == "home") != swapped ? goalPlusX : goalMinusX).transform;
        }

        public Transform GetClosestGoalToBall()
        {
            // Decided by the sign of ballPos.vx; a ball exactly on x = 0 counts as nearest the −x
            // goal.
            return GameObject.Find(ballPos.vx > 0f ? goalPlusX : goalMinusX).transform;
        }

        /// <summary>
        /// Whether the players' heads may follow the ball in the current state: in play, not at a
        /// goal, stoppage or whistle.
        /// </summary>
        public bool IsValidPlayerLookState()
        {
            int state = sm.match.engineState;
            // Only states below 100, other than GOAL, let heads follow the ball.
            return state < 100 && state != (int)engineTypes.GOAL;
        }

        public void updateSound()
        {
        }

        public void debugPrint()
        {
        }

        public void UpdateRuntimeVars()
        {
        }

        public void debugFormations(float liveTime)
        {
        }

        /// <summary>
        /// The time scale to use while a debug replay runs; no replay is recorded here, so the one
        /// given.
        /// </summary>
        public float debugReplay(float timeScale, float deltaTime)
        {
            return timeScale;
        }

        /// <summary>
        /// The debug run of many matches: the result is logged and the next match (the next seed)
        /// starts on the same figures.
        /// </summary>
        public void debugMatchEnd()
        {
            Debug.Log("debugMatchEnd: " + seFixInfo.fixtureInfo.home.name + " " + sm.match.matchStats.teams["home"].score + " - "
                + sm.match.matchStats.teams["away"].score + " " + seFixInfo.fixtureInfo.away.name + " (seed " + seed + ")");
            // The old match is kept only long enough to carry each player's visual and preferred
            // foot over by cache key. The new engine's squads therefore need the same keys as the
            // old one's.
            cMatch old = sm.match;
            sm = new cSoccerEngine(++seed, this);
            sm.match.setController(this);
            foreach (string teamKey in teamStrings)
            {
                foreach (KeyValuePair<int, cPlayer> kvp in sm.match.teams[teamKey].playerCache)
                {
                    kvp.Value.currentVisual = old.teams[teamKey].playerCache[kvp.Key].currentVisual;
                    kvp.Value.preferredFoot = old.teams[teamKey].playerCache[kvp.Key].preferredFoot;
                }
            }
            // The officials' visuals are relinked, and the shown time restarts at 0 before
            // initMatch starts the new run.
            sm.match.referee.currentVisual = refereeVisual;
            sm.match.physio.currentVisual = physioVisual;
            time = 0f;
            initMatch(seFixInfo);
        }
    }
}
