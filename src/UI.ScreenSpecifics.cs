/*
 * Draws the body of whichever screen is being shown and sets up the bars, tabs and back button
 * around it. ScreenSpecifics picks a branch by screen id, casts the loosely typed opts to what
 * that screen expects, draws it and highlights its second side bar tab, and then updates the top
 * bar. OverlaySpecifics sets up the chrome: the page title, the back button, the bottom bar and
 * which group of side bar tabs is shown. Both methods share the static bar dictionaries and the
 * oppClubID field. The unmanaged-club branches write oppClubID, and HideSideBarTabsForOutsideClub
 * and the unmanaged bottom bar buttons read it later.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Facebook.Unity;

namespace cyberio {
	public partial class UI : MonoBehaviour {

		private static bool isFirstDraw = true;
		public static AssetBundle prefabAssetBundle = new AssetBundle();
		public static AssetBundle matchSceneBundle = new AssetBundle();

		/// <summary>
		/// Screen objects keyed by screen id; hideScreens reads only key 0, so that entry must be
		/// registered before it is called.
		/// </summary>
		public static Dictionary<int, GameObject> screens = new Dictionary<int, GameObject>();
		/// <summary>
		/// Bottom bars keyed by their enum value; ChangeBottomBar skips enum values with no entry,
		/// so a bar that was never registered is simply ignored.
		/// </summary>
		public static Dictionary<Constants.ScreenBottomBars, GameObject> bottomBars = new Dictionary<Constants.ScreenBottomBars, GameObject>();
		/// <summary>
		/// Second side bars keyed by group. ScreenSpecifics indexes this with currentSideBar
		/// without checking, so on mobile the current group must be registered or a
		/// KeyNotFoundException is thrown.
		/// </summary>
		public static Dictionary<SecondSideBars, GameObject> secondSideBars = new Dictionary<SecondSideBars, GameObject>();

		// Draws the contents of the screen specified by the int
		public void ScreenSpecifics(int screenID, System.Object opts) {
			//The back button options don't always contain options - so set to defaults
			PlayerScreenStackOpts playerScreenOpts = null;
			// Starts as the first managed club. The unmanaged branches overwrite it with the
			// viewed club, and the top bar at the end of the method shows whichever value is left.
			short activeClubID = Game.instance.ManagedClub[0].ClubID;
		    // Never changed below, so both squad branches always highlight tab 0.
		    int activeClubTab = 0;

			// Existing listeners are removed first because this runs on every screen change;
			// without it each redraw would add another ChangeScreen handler to the same click.
			topBar.transform.Find("TeamName").GetComponent<Button>().onClick.RemoveAllListeners();
			topBar.transform.Find("TeamName").GetComponent<Button>().onClick.AddListener(() => {
				ChangeScreen(Constants.Screens.SQUAD);
			});

			topBar.transform.Find("ClubLogo").GetComponent<Button>().onClick.RemoveAllListeners();
			topBar.transform.Find("ClubLogo").GetComponent<Button>().onClick.AddListener(() => {
				ChangeScreen(Constants.Screens.SQUAD);
			});
			
			// An id with no case below draws nothing, but it still reaches the top bar update
			// after the switch.
			switch (screenID) {
				case Constants.Screens.MANAGERS:
					if(!Game.isDesktop)
					{
						// With null opts the manager screen is not redrawn and keeps what it last
						// showed.
						if(opts != null)
						{
							ManagerScreen.ScreenTypes managerType = (ManagerScreen.ScreenTypes)opts;
							managerScreen.DrawManagerScreen(managerType);
							if(!Game.isDesktop)
							{
								//Set tab pressed from ScreenTypes
								secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(5);
							}
						}
					}
					else
					{
						if(opts != null)
						{
							ManagerScreen.ScreenTypes managerType = (ManagerScreen.ScreenTypes)opts;
							managerScreen.DrawManagerScreen(managerType);
							if(!Game.isDesktop)
							{
								//Set tab pressed from ScreenTypes
								secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(5);
							}
						}
					}
					break;
				// The shop is handled in two passes: the first draws the chosen section and
				// highlights the tab whose index is that section's integer value, and the second
				// records analytics for the visit.
				case Constants.Screens.SHOP:
					if(opts != null)
					{
						ShopScreen.ScreenTypes shopType = (ShopScreen.ScreenTypes)opts;
						shopScreen.DrawShopScreen(shopType);
						if(!Game.isDesktop)
						{
							secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex((int)shopType);
						}
					}

					if(opts != null)
					{
						ShopScreen.ScreenTypes shopType = (ShopScreen.ScreenTypes) opts;
						if(shopType == ShopScreen.ScreenTypes.Spotlight)
						{
							// The PlayerPrefs key works as a one-time flag, so the first-visit
							// event is sent once for as long as the pref exists, while the
							// per-visit events below are sent on every visit.
							if (!PlayerPrefs.HasKey("prefanalyticsvisitedshopspotlight"))
							{
								AppsFlyerPluginWrapper.TrackEvent("VisitedShopSpotlight", "true");
								Analytics.CustomEvent("VisitedShopSpotlight");
								FacebookManager.CustomEvent("VisitedShopSpotlight");

								PlayerPrefs.SetInt("prefanalyticsvisitedshopspotlight", 1);
							}
							AppsFlyerPluginWrapper.TrackEvent("VisitShopSpotlight", "true");
							Analytics.CustomEvent("VisitShopSpotlight");
							FacebookManager.CustomEvent("VisitedShopSpotlight");
						}
						else if(shopType == ShopScreen.ScreenTypes.Bundles)
						{
							AppsFlyerPluginWrapper.TrackEvent("VisitShopBundles", "true");
							Analytics.CustomEvent("VisitShopBundles");
							FacebookManager.CustomEvent("VisitShopBundles");
						}
						else if(shopType == ShopScreen.ScreenTypes.Cash)
						{
							AppsFlyerPluginWrapper.TrackEvent("VisitShopCash", "true");
							Analytics.CustomEvent("VisitShopCash");
							FacebookManager.CustomEvent("VisitShopCash");
						}
						else if(shopType == ShopScreen.ScreenTypes.Points)
						{
							AppsFlyerPluginWrapper.TrackEvent("VisitShopPoints", "true");
							Analytics.CustomEvent("VisitShopPoints");
							FacebookManager.CustomEvent("VisitShopPoints");

						}
						else if(shopType == ShopScreen.ScreenTypes.Credits)
						{
							AppsFlyerPluginWrapper.TrackEvent("VisitShopCredits", "true");
							Analytics.CustomEvent("VisitShopCredits");
							FacebookManager.CustomEvent("VisitShopCredits");
						}
						else
						{
							// Any shop section not matched above is recorded as a bundles visit.
							AppsFlyerPluginWrapper.TrackEvent("VisitShopBundles", "true");
							Analytics.CustomEvent("VisitShopBundles");
							FacebookManager.CustomEvent("VisitShopBundles");
						}
					}
					else
					{
						// Opening the shop with no section records the first-ever shop visit once,
						// then records a bundles visit as the default.
						if (!PlayerPrefs.HasKey("prefanalyticsvisitedshop"))
						{
							AppsFlyerPluginWrapper.TrackEvent("VisitedShop", "true");
							Analytics.CustomEvent("VisitedShop");
							FacebookManager.CustomEvent("VisitedShop");
							PlayerPrefs.SetInt("prefanalyticsvisitedshop", 1);
						}
						AppsFlyerPluginWrapper.TrackEvent("VisitShopBundles", "true");
						Analytics.CustomEvent("VisitShopBundles");
						FacebookManager.CustomEvent("VisitShopBundles");
					}
					break;
				case Constants.Screens.TRANSFER_MANAGER:
					if(opts != null)
					{
						// Null opts leaves the transfer screen undrawn and no tab highlighted.
						TransferScreen.ScreenTypes transferType = (TransferScreen.ScreenTypes)opts;
						transferScreen.drawScreen(transferType);
						if(!Game.isDesktop)
						{
							secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex((int)transferType);
						}
					}
					break;
				case Constants.Screens.CLUB_FACILITIES:
					faciltiiesOverviewScreen.DrawFacilitiesOverviewScreen();
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(0);
					}
					// Same one-time flag pattern as the shop: the first facilities visit is
					// recorded once and never again while the pref key exists.
					if (!PlayerPrefs.HasKey("prefanalyticsvisitedfacilities"))
				    {
				        AppsFlyerPluginWrapper.TrackEvent("VisitedFacilities", "true");
				        Analytics.CustomEvent("VisitedFacilities");
				        FacebookManager.CustomEvent("VisitedFacilities");

				        PlayerPrefs.SetInt("prefanalyticsvisitedfacilities", 1);
				    }
					break;
				case Constants.Screens.TRAINING:
					// Unlockables are redrawn before the sub-screen switch so the sub-screen that
					// is shown reflects the current unlock state.
					trainingScreen.RedrawAllUnlockedUnlockables();
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(1);
					}
					if(opts != null)
					{
						// opts must be a FacilityScreenStackOpts here; any other non-null type
						// makes the cast throw an InvalidCastException.
						FacilityScreenStackOpts facilityOpts = (FacilityScreenStackOpts)opts;
						trainingScreen.switchScreens(facilityOpts.forceScreen);
					}
					else
					{
						// Without opts the training screen falls back to sub-screen 2, as scouting
						// and youth do.
						trainingScreen.switchScreens(2);
					}
					break;
				case Constants.Screens.SCOUTING:
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(2);
					}
					if(opts != null)
					{
						FacilityScreenStackOpts facilityOpts = (FacilityScreenStackOpts)opts;
						scoutScreen.switchScreens(facilityOpts.forceScreen);
					}
					else
					{
						scoutScreen.switchScreens(2);
					}
					break;
				case Constants.Screens.STADIUM:
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(3);
					}
					if(opts != null)
					{
						FacilityScreenStackOpts facilityOpts = (FacilityScreenStackOpts)opts;
						stadiumScreen.SwitchScreens(facilityOpts.forceScreen);
					}
					else
					{
						// The stadium's default sub-screen is 1, unlike the other facility
						// screens.
						stadiumScreen.SwitchScreens(1);
					}

	                // Replaces the page title with the managed club's stadium name, looked up
	                // through the club's stadium data id.
	                topBar.transform.Find("PageName").GetComponent<Text>().text = StadiumData.GetName(Club.GetStadiumDataID(activeClubID));

					StadiumBuilderModel stadiumBuilder = stadiumScreen.GetComponentInChildren<StadiumBuilderModel>(true);
					StadiumBuilder stadiumBuilderView = stadiumScreen.GetComponentInChildren<StadiumBuilder>(true);
					// Leaves edit mode and closes the part picker before the model is rebuilt, so
					// the screen reopens in its normal viewing state and not part-way through an
					// edit.
					if (stadiumBuilder.inEditMode)
					{
						stadiumBuilderView.ToggleEditScreen();
					}
					stadiumBuilder.HideStadiumPartPickerModal();

					//hide the stadium and create a new one from the data
					if (stadiumScreen.GetComponentInChildren<StadiumGenerator>(true) != null)
					{
						// The stadium model is rebuilt from the current user's club data each time
						// the screen is entered; this is skipped when no generator exists under
						// the stadium screen.
						stadiumScreen.GetComponentInChildren<StadiumGenerator>(true).GenerateStadium(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID, false, true);
					}

					//draw all stadium UI
					stadiumScreen.drawStadiumScreen();
					break;
				case Constants.Screens.YOUTH:
					youthScreen.RedrawAllUnlockedUnlockables();
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(4);
					}
					if(opts != null)
					{
						FacilityScreenStackOpts facilityOpts = (FacilityScreenStackOpts)opts;
						youthScreen.SwitchScreens(facilityOpts.forceScreen);
					}
					else
					{
						youthScreen.SwitchScreens(2);
					}
					break;
				case Constants.Screens.MEDICAL:
					medicalScreen.RedrawAllUnlockedUnlockables();
					break;
				case Constants.Screens.MATCHDAY_RESULTS_FIXTURES:
					if(opts != null)
					{
						MatchdayResultsFixturesScreenStackOpts fixOpts = (MatchdayResultsFixturesScreenStackOpts)opts;
						matchdayResultsFixturesScreen.drawMatchdayFixtures(fixOpts);
					}
					break;
				case Constants.Screens.CONTINENTAL_COMP:
					// Casting a null opts to a class gives null, so the null check below still
					// guards every use of continentalOpts.
					ContinentalCompScreenStackOpts continentalOpts = (ContinentalCompScreenStackOpts)opts;
					if(opts != null)
					{
						continentalCompScreen.drawContinentalCompScreen(continentalOpts.CompID);

						//get the second side bar index if comp can be found
						int index = 0;
						// The tab index is the position of the matching competition in the
						// dictionary's enumeration order. For example, with competitions 7, 3 and
						// 9 enumerated in that order and CompID 3, index becomes 1 and tab
						// "ContinentalCup1" is selected. If nothing matches, index equals the
						// competition count, Find returns null and reading gameObject throws.
						foreach(ContinentalComp comp in Game.instance.g_continentalCompetitions.Values)
						{
							if(comp.competitionid == continentalOpts.CompID)
							{
								break;
							}
							index++;
						}

						//set second side tab pressed
						if(!Game.isDesktop)
						{
							secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelected(secondSideBars[currentSideBar].transform.Find("ContinentalCup" + index).gameObject);
						}
					}
					break;
				case Constants.Screens.SQUAD:
					
					// Always draws the first managed club's squad, whatever opts holds.
					squadScreen.DrawSquad(Game.instance.ManagedClub[0].ClubID);
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(activeClubTab);
					}
					break;

				case Constants.Screens.UNMANAGED_SQUAD:
					// opts must be a non-null SquadScreenStackOpts; the club id is kept in
					// oppClubID so that the unmanaged bottom bar buttons and the outside-club tab
					// filtering act on this club later.
					SquadScreenStackOpts squadOpts = (SquadScreenStackOpts)opts;
				    activeClubID = squadOpts.clubID;
				    oppClubID = squadOpts.clubID;

					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(activeClubTab);
					}
					unmanagedSquadScreen.DrawSquad(activeClubID);
					break;

				case Constants.Screens.UNMANAGED_STADIUM:
					// Same contract as the unmanaged squad: the club id from opts becomes both the
					// displayed club and oppClubID.
					StadiumScreenStackOpts stadiumOpts = (StadiumScreenStackOpts)opts;
				    activeClubID = stadiumOpts.clubID;
				    oppClubID = stadiumOpts.clubID;
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(4);
					}
					unmanagedStadiumScreen.drawStadiumScreenUnmanaged(activeClubID);
					topBar.transform.Find("PageName").GetComponent<Text>().text = StadiumData.GetName(Club.GetStadiumDataID(activeClubID));
					break;

				case Constants.Screens.TACTICS:
					// The redraw flag is raised before drawing, so every visit draws with it set.
					tacticsScreen.redraw = true;
					tacticsScreen.DrawTacticsScreen();
					break;
				case Constants.Screens.LEAGUE_TABLES:
					// When returning with the back button the table is not redrawn and keeps its
					// previous competition. opts must be a boxed int, and null draws competition
					// 0.
					if(!backBtnPressed)
					{
						if(opts != null)
						{
							leagueTablesScreen.drawLeagueTablesScreen((int) opts);
						}
						else
						{
							leagueTablesScreen.drawLeagueTablesScreen(0);
						}
						if(!Game.isDesktop)
						{
							secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(0);
						}
					}
					break;
				case Constants.Screens.CLUB_FIXTURES:
					if(!backBtnPressed)
					{
						// The fixtures tab is highlighted even on a back press, when the schedule
						// itself is not redrawn.
						scheduleScreen.drawScheduleScreen(0);
					}
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(2);
					}
					break;
				case Constants.Screens.CLUB_FINANCES:
					if(!Game.isDesktop)
					{
						if(!backBtnPressed)
						{
							// On a back press the finance screen keeps its last drawing; only the
							// tab highlight is refreshed, and only on mobile.
							financeScreen.drawFinanceScreen();
						}
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(4);
						
					}
					else
					{
						if(!backBtnPressed)
						{
							financeScreen.drawFinanceScreen();
						}
						if(!Game.isDesktop)
						{
							secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(4);
						}
					}
					break;
				case Constants.Screens.CLUB_LIST:
					if(!backBtnPressed)
					{
						if(opts != null)
						{
							// Only a non-null boxed int draws the list; null opts or a back press
							// leaves it as it was.
							clubListScreen.drawClubList((int) opts);
						}
					}
					break;
				case Constants.Screens.MATCH_REPORT:
					if(opts != null)
					{
						// The report draws the fixture carried in the opts object.
						MatchReportScreenStackOpts matchOpts = (MatchReportScreenStackOpts)opts;
						matchReportScreen.DrawMatchReport(matchOpts.fixture);
					}
					break;
				case Constants.Screens.MATCH_PREVIEW:
					if(opts != null)
					{
						MatchPreviewScreenStackOpts MatchPreviewOpts = (MatchPreviewScreenStackOpts)opts;
						matchPreviewScreen.DrawMatchPreview();
					}
					break;
				case Constants.Screens.CLUB_OVERVIEW:
					// The managed overview is always drawn with 0, while the unmanaged overview
					// below passes a club id.
					overviewScreen.DrawOverviewScreen(0);
					break;
				case Constants.Screens.UNMANAGED_CLUB_OVERVIEW:
					if(opts != null)
					{
						// Unboxing needs opts to be a boxed short; a boxed int would throw an
						// InvalidCastException.
						overviewScreen.DrawOverviewScreen((short) opts);
					}
					break;
				case Constants.Screens.UNMANAGED_CLUB_SCHEDULE:
					if(opts != null)
					{
					    // The club id also becomes activeClubID so the top bar shows this club,
					    // because the schedule screen counts as an opposition screen.
					    activeClubID = (short)opts;
						unmanagedScheduleScreen.drawScheduleScreen((short) opts);
						if(!Game.isDesktop)
						{
							secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(1);
						}
					}
					break;
				case Constants.Screens.UNMANAGED_CLUB_TRANSFERS:
					if(opts != null)
					{
					    activeClubID = (short)opts;
						unmanagedTransfersScreen.DrawClubTransfers((short)opts);
						if(!Game.isDesktop)
						{
							secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(2);
						}		
					}
					break;
				case Constants.Screens.CUP_DRAW:
					if(opts != null)
					{
						// The exact runtime type is compared, so a subclass of ContinentalComp or
						// Cup matches neither branch and nothing is drawn.
						if (opts.GetType() == typeof(ContinentalComp))
						{
							ContinentalComp continentalComp = (ContinentalComp)opts;
							cupDrawScreen.drawGroupDrawScreen(continentalComp);
						}
						else if (opts.GetType() == typeof(Cup))
						{
							Cup cup = (Cup)opts;
							// The second argument is the opposite of DrawIsDue, so a cup whose
							// draw is due is passed false.
							cupDrawScreen.drawCupDrawScreen(cup, !cup.DrawIsDue);
						}
					}
					break;
				case Constants.Screens.CLUB_SEARCH:
					// The base search screen is always drawn; a boxed bool then adds the transfer
					// list (true) or the loan list (false), and null adds neither.
					searchScreen.drawClubSearchScreen();
					if(opts != null)
					{
						bool isTransfer = (bool) opts;
						if(isTransfer)
						{
							searchScreen.drawTransferList();
						}
						else
						{
							searchScreen.drawLoanList();
						}
					}
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(0);
					}
					break;
				case Constants.Screens.WORLD_SEARCH:
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(1);
					}
					break;
				case Constants.Screens.SEARCH_CLUB:
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(2);
					}
					break;
				case Constants.Screens.CLUB_TRANSFERS:
					clubTransfersScreen.DrawClubTransfers(0);
					if(!Game.isDesktop)
					{
						secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(3);
					}
					break;
				case Constants.Screens.CUP_TABLES:
					if(opts != null)
					{
						Cup cup = (Cup)opts;
						cupScreen.drawCupScreen(cup);
						if(!Game.isDesktop)
						{
							// Tab index is the competition id plus one; for example competition 2
							// selects tab 3.
							secondSideBars[currentSideBar].GetComponent<TabsBlue>().TabSelectedIndex(cup.CompetitionID + 1);
						}
					}
					break;
				case Constants.Screens.PLAYER_COMPRARE:
					if(opts != null)
					{
						// Only the first two ids are compared and any extras are ignored; a list
						// with fewer than two ids throws an ArgumentOutOfRangeException.
						List<int> playerIDs = (List<int>)opts;
						playerCompareScreen.DrawPlayerCompareScreen(playerIDs[0], playerIDs[1]);
					}
					break;
			}

			// While returning from matchday the top bar is left untouched.
			if (!Game.instance.ReturningFromMatchday) {
				// For opposition screens the top bar shows activeClubID. COACH_PROFILE has no case
				// above, so it shows the first managed club.
				if (IsOppositionClubScreen(screenID)) {
					topBar.GetComponent<TopBar>().ShowUnmanagedClub(activeClubID);
				} else {
					topBar.GetComponent<TopBar>().ShowManagedClub();

					// On desktop the global menu buttons are shown again here, because
					// HideSideBarTabsForOutsideClub hides them while an opposition club from a
					// chosen country is being viewed.
					if (Game.isDesktop) {
						GameObject menu = sideBar.transform.Find("Menu").gameObject;
						GameObject searchBtn = menu.transform.Find("Panel/Search").gameObject;
						GameObject shopBtn = menu.transform.Find("Panel/Shop").gameObject;
						GameObject settingsBtn = menu.transform.Find("Panel/Settings").gameObject;
						GameObject newsFeedBtn = menu.transform.Find("Panel/Newsfeed").gameObject;
						GameObject transfersBtn = menu.transform.Find("Panel/Transfers").gameObject;

						searchBtn.SetActive(true);
						shopBtn.SetActive(true);
						settingsBtn.SetActive(true);
						newsFeedBtn.SetActive(true);
						transfersBtn.SetActive(true);
					}
				}
			}
		}

		/// <summary>
		/// Sets up the chrome around a screen: the page title and back button, the country of the
		/// competition menu on desktop, the bottom bar, and the side bar tab group chosen by the
		/// switch; clubID is not read in this body.
		/// </summary>
		public void OverlaySpecifics(int screenID, int clubID = 0) {
			// Menu is looked up again on every call, and the desktop back button lookups below go
			// through it.
			Menu = overlayCanvas.transform.Find("SideBar/Menu/Panel").gameObject;
			// Stays true when topBar is null, so a missing top bar does not log the unknown-screen
			// error.
			bool transateFound = true;
			// have to set this here in case topbar hasn't been created.
			if (topBar != null) {
				topBar.SetActive(true);
				// Returns false when the id has no entry in the screen names, which makes the
				// error below be logged.
				transateFound = Translation.TranslateScreenName(topBar.transform.Find("PageName").gameObject, screenID);
			}

			if(!transateFound)
			{
				Debug.LogError("Screen ID '" + screenID + "' not found in Constants.ScreenNames!");
			}

			if(!Game.isDesktop) {
				if(overlayCanvas.transform.Find("SideBar/BackBtn") != null) {
					overlayCanvas.transform.Find("SideBar/BackBtn").gameObject.SetActive(true);
					transateFound = Translation.TranslateScreenName(topBar.transform.Find("PageName").gameObject, screenID);
				}
				if(bottomBar != null) {
					bottomBar.SetActive(true);
				}
			} else {
				if(Menu.transform.Find("BackBtn") != null) {
					Menu.transform.Find("BackBtn").gameObject.SetActive(true);
				}

				// A club id of 0 skips the change. Competition screens are also skipped, so they
				// keep the competition menu they chose for themselves instead of being reset to
				// the user's own country and league.
				short clubOverlayID = Game.GetCurrentUserClubID();

				if(clubOverlayID != 0 && screenID != Constants.Screens.LEAGUE_TABLES && screenID != Constants.Screens.CONTINENTAL_COMP && screenID != Constants.Screens.CUP_TABLES) {
					GetInstance().ChangeCompMenuToMatchCountry(Club.GetAssociationID(clubOverlayID), Club.GetLeagueDataId(clubOverlayID));
				}
			}

			// have to set this here too
			topBar.SetActive(true);
			if(!Game.isDesktop) {
				
				// bottomBar is used here without the null check above, so on mobile it must exist
				// by this point.
				bottomBar.SetActive(true);
			}
			sideBar.SetActive(true);
			// The opposition club's bottom bar shows on its screens only.
			ChangeBottomBar(IsOppositionClubScreen(screenID) || screenID == Constants.Screens.UNMANAGED_CLUB_OVERVIEW ? Constants.ScreenBottomBars.UNMANAGED_CLUB_BOTTOM_BAR : null);
			// Picks the second side bar group for the screen; some screens also hide the top bar,
			// bottom bar or back button after the general setup above.
			switch (screenID) {
				case Constants.Screens.TACTICS:
					HideSelectedSubMenu();
					break;
				case Constants.Screens.SQUAD:
				case Constants.Screens.CLUB_FIXTURES:
				case Constants.Screens.MANAGERS:
				case Constants.Screens.PLAYER_COMPRARE:
				case Constants.Screens.CLUB_TRANSFERS:
				case Constants.Screens.CLUB_FINANCES:
					ToggleSideBarTabs(SecondSideBars.ClubTabs);
					break;
				case Constants.Screens.TRAINING:
				case Constants.Screens.SCOUTING:
				case Constants.Screens.YOUTH:
				case Constants.Screens.MEDICAL:
				case Constants.Screens.STADIUM:
				case Constants.Screens.FACILITIES_MENU:
				case Constants.Screens.CLUB_FACILITIES:
					ToggleSideBarTabs(SecondSideBars.FacilitiesTabs);
					// Facilities screens also refresh the counters on their side bar tabs each
					// time they open.
					UpdateFacilitiesSideBarBlobs();
					break;
				case Constants.Screens.LEAGUE_TABLES:
				case Constants.Screens.CONTINENTAL_COMP:
				case Constants.Screens.CUP_TABLES:
					ToggleSideBarTabs(SecondSideBars.CompTabs);
					break;
				case Constants.Screens.TRANSFER_MANAGER:
					ToggleSideBarTabs(SecondSideBars.TransferTabs);
					break;
				case Constants.Screens.SHOP:
					ToggleSideBarTabs(SecondSideBars.ShopTabs);
					// On mobile the shop takes over the top bar space; on desktop the top bar
					// stays visible.
					if(!Game.isDesktop) {
						topBar.SetActive(false);
					} else {
						topBar.SetActive(true);
					}
					break;
				case 51:
					ToggleSideBarTabs(SecondSideBars.CommunityTabs);
					break;
				case Constants.Screens.SEARCH_CLUB:
				case Constants.Screens.CLUB_SEARCH:
				case Constants.Screens.CLUB_LIST:
				case Constants.Screens.WORLD_SEARCH:
					ToggleSideBarTabs(SecondSideBars.SearchTabs);
					break;
				case Constants.Screens.UNMANAGED_CLUB_OVERVIEW:
				case Constants.Screens.UNMANAGED_CLUB_SCHEDULE:
				case Constants.Screens.UNMANAGED_CLUB_TRANSFERS:
				case Constants.Screens.UNMANAGED_STADIUM:
				case Constants.Screens.UNMANAGED_SQUAD:
				case Constants.Screens.COACH_PROFILE:
				    ToggleSideBarTabs(SecondSideBars.OppClubTabs);
				    // The tab set is then narrowed from oppClubID, so it uses whichever club was
				    // stored last.
				    HideSideBarTabsForOutsideClub();
				    break;
				case Constants.Screens.MATCH_REPORT:
					// The match report hides the bars and the back button on both platforms; on
					// desktop the whole side bar is hidden as well.
					if(!Game.isDesktop){
						bottomBar.SetActive(false);
						topBar.SetActive(false);
						if(overlayCanvas.transform.Find("SideBar/BackBtn") != null)
						{
							overlayCanvas.transform.Find("SideBar/BackBtn").gameObject.SetActive(false);
						}
					}else{
						topBar.SetActive(false);
						sideBar.SetActive(false);
						if(Menu.transform.Find("BackBtn") != null) {
							Menu.transform.Find("BackBtn").gameObject.SetActive(false);
						}
					}
					break;
				case Constants.Screens.MATCH_PREVIEW:
				case Constants.Screens.CUP_DRAW:
					ToggleSideBarTabs(null);
					if(!Game.isDesktop)
					{
						bottomBar.SetActive(false);
						topBar.SetActive(false);
						// Unlike the match report, these lookups are not null-checked, so the back
						// button objects must exist on both platforms.
						overlayCanvas.transform.Find("SideBar/BackBtn").gameObject.SetActive(false);
					}
					else
					{
						Menu.transform.Find("BackBtn").gameObject.SetActive(false);
					}
					break;
				default:
					//hide both side bars
					ToggleSideBarTabs(null);

					//No back button
					if(!Game.isDesktop) {
						overlayCanvas.transform.Find("SideBar/BackBtn").gameObject.SetActive(false);
					} else {
						Menu.transform.Find("BackBtn").gameObject.SetActive(false);
					}
					break;
			}
		}

		/// <summary>
		/// Changes what is visible according to whether oppClubID belongs to one of the chosen
		/// countries. On desktop such a club gets its own tab strip and the global menu buttons are
		/// hidden; any other club hides the strip and restores the buttons. On mobile the schedule
		/// and transfers tabs appear only for chosen-country clubs, while the stadium tab is shown
		/// in both cases.
		/// </summary>
		private void HideSideBarTabsForOutsideClub() {
			if(Game.isDesktop) {
				GameObject menu = sideBar.transform.Find("Menu").gameObject;
				GameObject oppClubTab = sideBar.transform.Find("OppClubTabs").gameObject;
				GameObject searchBtn = menu.transform.Find("Panel/Search").gameObject;
				GameObject shopBtn = menu.transform.Find("Panel/Shop").gameObject;
				GameObject settingsBtn = menu.transform.Find("Panel/Settings").gameObject;
				GameObject newsFeedBtn = menu.transform.Find("Panel/Newsfeed").gameObject;
				GameObject transfersBtn = menu.transform.Find("Panel/Transfers").gameObject;

				if (Game.instance.ChosenCountries.Contains(Club.GetAssociationID(oppClubID))) {
					oppClubTab.SetActive(true);
					searchBtn.SetActive(false);
					shopBtn.SetActive(false);
					settingsBtn.SetActive(false);
					newsFeedBtn.SetActive(false);
					transfersBtn.SetActive(false);
				} else {
					oppClubTab.SetActive(false);
					sideBar.SetActive(true);
					searchBtn.SetActive(true);
					shopBtn.SetActive(true);
					settingsBtn.SetActive(true);
					newsFeedBtn.SetActive(true);
					transfersBtn.SetActive(true);
				}
			} else {
				//Submenu specific for unmanaged, if club does not belong to a chosen country
				if (Game.instance.ChosenCountries.Contains(Club.GetAssociationID(oppClubID))) {
				    secondSideBars[SecondSideBars.OppClubTabs].transform.Find("ScheduleTab").gameObject.SetActive(true);
				    secondSideBars[SecondSideBars.OppClubTabs].transform.Find("ClubTransfersTab").gameObject.SetActive(true);
				    secondSideBars[SecondSideBars.OppClubTabs].transform.Find("StadiumTab").gameObject.SetActive(true);
				} else {
					secondSideBars[SecondSideBars.OppClubTabs].transform.Find("ScheduleTab").gameObject.SetActive(false);
					secondSideBars[SecondSideBars.OppClubTabs].transform.Find("ClubTransfersTab").gameObject.SetActive(false);
				    secondSideBars[SecondSideBars.OppClubTabs].transform.Find("StadiumTab").gameObject.SetActive(true);
				}
			}
		}

		// Changes the bottom navigation bar by hiding all except the one specified by id
		public void ChangeBottomBar(Constants.ScreenBottomBars? bottomBarID) {
			// Loop through all bottom bars & set active
			Constants.ScreenBottomBars[] screenBottomBars = (Constants.ScreenBottomBars[])System.Enum.GetValues(typeof(Constants.ScreenBottomBars));
			
			// Each enum value is compared with the requested id. For example, with bars A, B and C
			// and B requested, B is shown and A and C are hidden, while null hides all of them.
			// Values with no registered object are skipped.
			for (int i = 0; i < screenBottomBars.Length; i++)
			{
				if (screenBottomBars[i] == bottomBarID 
				    && bottomBarID != null)
				{
					if (bottomBars.ContainsKey(screenBottomBars[i]))
					{
						bottomBars[screenBottomBars[i]].SetActive(true);
					}
				}
				else
				{
					if (bottomBars.ContainsKey(screenBottomBars[i]))
					{
						bottomBars[screenBottomBars[i]].SetActive(false);
					}
				}
			}
		}

		public void setUnmanagedClubBottomBarOnclicks()
		{
			// The indexer throws a KeyNotFoundException if the unmanaged bar has not been
			// registered.
			var unmanagedClubBar = bottomBars[Constants.ScreenBottomBars.UNMANAGED_CLUB_BOTTOM_BAR];
			
			// Clears every child's handlers first so that calling this again does not stack them;
			// each child must have a Button or GetComponent returns null and the call throws.
			for (int i = 0; i < unmanagedClubBar.transform.childCount; ++i)
			{
				unmanagedClubBar.transform.GetChild(i).GetComponent<Button>().onClick.RemoveAllListeners();
			}

			unmanagedClubBar.transform.Find("OverviewBtn").GetComponent<Button>().onClick.AddListener (() => {
			    // The lambdas read oppClubID when the button is clicked, not when it is
			    // registered, so a single registration follows whichever club was stored most
			    // recently.
			    ChangeScreen(Constants.Screens.UNMANAGED_CLUB_OVERVIEW, oppClubID);
			});

			unmanagedClubBar.transform.Find("SquadBtn").GetComponent<Button>().onClick.AddListener(() => {
			    DrawClubScreen(oppClubID);
			});

			unmanagedClubBar.transform.Find("ScheduleBtn").GetComponent<Button>().onClick.AddListener (() => {
			    ChangeScreen(Constants.Screens.UNMANAGED_CLUB_SCHEDULE, oppClubID);
			});

			unmanagedClubBar.transform.Find("TransfersBtn").GetComponent<Button>().onClick.AddListener (() => {
			    ChangeScreen(Constants.Screens.UNMANAGED_CLUB_TRANSFERS, oppClubID);
			});
		}

		/// <summary>
		/// UNMANAGED_CLUB_OVERVIEW is left out, so its top bar shows the managed club;
		/// OverlaySpecifics adds it separately when choosing the bottom bar.
		/// </summary>
		public bool IsOppositionClubScreen(int screenID) {
		    return screenID == Constants.Screens.UNMANAGED_SQUAD 
		           || screenID == Constants.Screens.COACH_PROFILE 
		           || screenID == Constants.Screens.UNMANAGED_CLUB_SCHEDULE 
		           || screenID == Constants.Screens.UNMANAGED_CLUB_TRANSFERS 
		           || screenID == Constants.Screens.UNMANAGED_STADIUM;
		}
		

		/// <summary>
		/// Only the screen stored under key 0 is hidden.
		/// </summary>
		public void hideScreens() {
			screens[0].SetActive(false);
		}

		public Toast getToast() {
			return toast;
		}
		
		public Toast getSaveToast() {
			return saveToast;
		}
		
		public Toast getMusicToast() {
			return musicToast;
		}

		/// <summary>
		/// New dictionaries are created instead of clearing the old ones, so anything still holding
		/// an old dictionary keeps its entries. The bars must be registered again before
		/// ScreenSpecifics indexes secondSideBars.
		/// </summary>
		public static void resetDictionaries() {
			screens = new Dictionary<int, GameObject>();
			bottomBars = new Dictionary<Constants.ScreenBottomBars, GameObject>();
			secondSideBars = new Dictionary<SecondSideBars, GameObject>();
		}

		public void DrawManagerFlying(GameObject source) {
			// With worldPositionStays false the prefab keeps its local position, rotation and
			// scale relative to source.
			Instantiate(flyingManagerPrefab, source.transform, false);
		}
		
		public void DrawCashFlying(GameObject source) {
			Instantiate(flyingCashPrefab, source.transform, false);
		}
		public void DrawCreditsFlying(GameObject source) {
			Instantiate(flyingCreditsPrefab, source.transform, false);
		}

		public void DrawVIPFlying(GameObject source)
		{
			// The effect is parented to the object named "shopScreen" rather than to source;
			// GameObject.Find only finds active objects and returns null otherwise, which would
			// make reading transform throw.
			Instantiate(flyingVIPPrefab, GameObject.Find("shopScreen").transform, false);
		}

		public void DrawTokensFlying(GameObject source) {
			Instantiate(flyingTokenPrefab, source.transform, false);
		}

		public Tutorial getTutorialObject()
		{
			return tutorial.GetComponent<Tutorial>();
		}

		/// <summary>
		/// Forwards to DrawCompTabs, so the competition tabs are rebuilt for the given country and
		/// league.
		/// </summary>
		public void ChangeCompMenuToMatchCountry(int countryID, int leagueID) {
			DrawCompTabs(countryID, leagueID);
		}

		/// <summary>
		/// hideBlobs forces the counter off. Otherwise it shows the unread support message count,
		/// so for example 3 unread shows "3", and a count of 0 hides it; nothing happens when
		/// settingsBlob is null.
		/// </summary>
		public void UpdateSupportBlobImages(bool hideBlobs = false) {
			if(settingsBlob != null) {
				if(!hideBlobs) {
					if(Game.instance.NumUnreadSupportMsgs > 0) {
						settingsBlob.gameObject.SetActive(true);
						settingsBlob.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Game.instance.NumUnreadSupportMsgs.ToString();
					}
					else {
						settingsBlob.SetActive(false);
					}
				}
				else {
					settingsBlob.SetActive(false);
				}
			}
		}
	}
}
