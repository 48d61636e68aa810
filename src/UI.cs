/*
 * Builds and drives the game's navigation and screen layer on two canvases. On desktop,
 * SetupNavBarDesktop finds the side bar's menu items and pop-out tab groups by fixed child paths
 * and stores the groups in fields. It wires clicks to ChangeScreen or ModalController, and
 * pointer-enter triggers to ShowTabs, which opens the hovered group and closes the rest until the
 * pointer reaches the game canvas. StartUI sets the start-up order: overlay elements, back button,
 * navigation, home screen, then background preloading. Screens are created on demand from
 * Resources prefabs named in screenObjectNames, and a history of screen ids with their options
 * lets GoBack reopen the previous screen.
 */
using DG.Tweening;
using FaabUtils;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace cyberio
{
    public partial class UI : MonoBehaviour
    {
        /// <summary>
        /// Every lookup here is a fixed child path, and Transform.Find returns null for a renamed
        /// or missing child, so the following .gameObject or GetComponent call throws. Only Home
        /// clears its listeners first; on every call each other button gains one more handler and
        /// each hovered item one more EventTrigger component.
        /// </summary>
        private void SetupNavBarDesktop()
        {
            // The local topBar is found under overlayCanvas and hides the topBar field for the
            // rest of this method; the hover trigger further down goes on this found object.
            GameObject menu = sideBar.transform.Find("Menu").gameObject;
            GameObject topBar = overlayCanvas.transform.Find("TopBar").gameObject;
            /* Menu Items */
            Button Home = topBar.transform.Find("Home").GetComponent<Button>();
            // RemoveAllListeners drops only listeners added from code, not those set in the
            // inspector, so Home ends with exactly the two runtime handlers below, run in the
            // order added: the screen change first, then the sub-menu bars are hidden.
            Home.onClick.RemoveAllListeners();
            Home.onClick.AddListener(() => { ChangeScreen((int)enScreens.scrStart, false); });
            Home.onClick.AddListener(() => { HideSelectedSubMenu(); });

            // Items under Menu/Panel; most get a hover trigger below, and Shop, Tactics and
            // Newsfeed also get click handlers.
            GameObject ClubMenu = menu.transform.Find("Panel/Club").gameObject;
            GameObject Tactics = menu.transform.Find("Panel/Tactics").gameObject;
            GameObject Facilities = menu.transform.Find("Panel/Facilities").gameObject;
            GameObject Competitions = menu.transform.Find("Panel/Competitions").gameObject;
            GameObject Transfers = menu.transform.Find("Panel/Transfers").gameObject;
            GameObject Search = menu.transform.Find("Panel/Search").gameObject;
            GameObject Shop = menu.transform.Find("Panel/Shop").gameObject;
            GameObject Settings = menu.transform.Find("Panel/Settings").gameObject;
            GameObject Newsfeed = menu.transform.Find("Panel/Newsfeed").gameObject;
            GameObject BackBtn = menu.transform.Find("Panel/BackBtn").gameObject;

            // Hovering this area hides only the settings group.
            GameObject outsideArea = sideBar.transform.Find("OutsideArea").gameObject;

            /* Side Menu Short cuts */
            clubTabs = sideBar.transform.Find("ClubTabs").gameObject;
            oppClubTabs = sideBar.transform.Find("OppClubTabs").gameObject;
            facilitiesTab = sideBar.transform.Find("FacilitiesTabs").gameObject;
            competitionTabs = sideBar.transform.Find("CompetitionTabs").gameObject;
            transfersTabs = sideBar.transform.Find("TransfersTabs").gameObject;
            searchTabs = sideBar.transform.Find("SearchTabs").gameObject;
            communityTabs = sideBar.transform.Find("CommunityTabs").gameObject;
            shopTabs = sideBar.transform.Find("ShopTabs").gameObject;
            settingsTabs = sideBar.transform.Find("SettingsTabs").gameObject;


            /*Club */

            squadTab = clubTabs.transform.Find("SquadTab").gameObject;
            tacticsTab = clubTabs.transform.Find("TacticsTab").gameObject;
            scheduleTab = clubTabs.transform.Find("ScheduleTab").gameObject;
            clubTransferTab = clubTabs.transform.Find("ClubTransfersTab").gameObject;
            financeTab = clubTabs.transform.Find("FinanceTab").gameObject;
            managerTab = clubTabs.transform.Find("ManagerTab").gameObject;

            // Each club tab opens its screen by Constants.Screens id; only the manager tab passes
            // options, ManagerScreen.ScreenTypes.Profile, to pick the view.
            squadTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.SQUAD); });
            tacticsTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.TACTICS); });
            scheduleTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.CLUB_FIXTURES); });
            clubTransferTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.CLUB_TRANSFERS); });
            financeTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.CLUB_FINANCES); });
            managerTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.MANAGERS, ManagerScreen.ScreenTypes.Profile); });


            /* Facilities */
            GameObject facilitiesOverview = facilitiesTab.transform.Find("Overview").gameObject;
            GameObject facilitiesTraining = facilitiesTab.transform.Find("Training").gameObject;
            GameObject facilitiesStadium = facilitiesTab.transform.Find("Stadium").gameObject;
            GameObject facilitiesScouting = facilitiesTab.transform.Find("Scouting").gameObject;
            GameObject facilitiesYouth = facilitiesTab.transform.Find("Youth").gameObject;

            facilitiesOverview.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.CLUB_FACILITIES); });
            facilitiesTraining.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.TRAINING); });
            facilitiesStadium.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.STADIUM); });
            facilitiesScouting.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.SCOUTING); });
            facilitiesYouth.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.YOUTH); });


            /* Competition */
            DrawCompTabs(Club.GetAssociationID(Game.GetCurrentUserClubID()), Club.GetLeagueDataId(Game.GetCurrentUserClubID()));


            /* Transfer */
            GameObject transferListTab = transfersTabs.transform.Find("TransferList").gameObject;
            GameObject loanListTab = transfersTabs.transform.Find("LoanList").gameObject;
            GameObject shortListTab = transfersTabs.transform.Find("ShortList").gameObject;
            GameObject freeTransferListTab = transfersTabs.transform.Find("FreeTransfer").gameObject;
            GameObject allTransfersTab = transfersTabs.transform.Find("AllTransfers").gameObject;

            // This finds the same FreeTransfer child as freeTransferListTab; its label is set from
            // the translation key instead of the prefab text.
            GameObject freeTransferList = transfersTabs.transform.Find("FreeTransfer").gameObject;
            freeTransferList.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("free-agent");

            // All five tabs open the same transfer screen and differ only by the
            // TransferScreen.ScreenTypes value passed as options.
            transferListTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen((int)enScreens.scrTransfer, TransferScreen.ScreenTypes.TransferList); });
            loanListTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen((int)enScreens.scrTransfer, TransferScreen.ScreenTypes.LoanList); });
            shortListTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen((int)enScreens.scrTransfer, TransferScreen.ScreenTypes.ShortList); });
            freeTransferListTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen((int)enScreens.scrTransfer, TransferScreen.ScreenTypes.FreeTransferList); });
            allTransfersTab.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen((int)enScreens.scrTransfer, TransferScreen.ScreenTypes.AllTransfers); });

            /* Search */
            GameObject searchPlayersTab = searchTabs.transform.Find("SearchPlayer").gameObject;
            GameObject searchClubTab = searchTabs.transform.Find("SearchClub").gameObject;
            GameObject searchWorldTab = searchTabs.transform.Find("SearchWorld").gameObject;

            // Only the club search tab gets its label from a translation key here.
            searchClubTab.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("club-search");

            // The player search tab changes screen first and then resets ClubSearchScreen's search
            // through a static call; the club search tab below does the same for SearchClubScreen,
            // and the world tab resets nothing.
            searchPlayersTab.GetComponent<Button>().onClick.AddListener(() =>
            {
                ChangeScreen((int)enScreens.scrPlayerSearch);
                ClubSearchScreen.resetSearch();
            });

            searchWorldTab.GetComponent<Button>().onClick.AddListener(() =>
            {

                ChangeScreen((int)enScreens.scrWorldWide);

            });

            searchClubTab.GetComponent<Button>().onClick.AddListener(() =>
            {
                ChangeScreen((int)enScreens.scrClubSearchNew);
                SearchClubScreen.resetSearch();
            });

            /* Settings */
            GameObject settingsTab = settingsTabs.transform.Find("Settings").gameObject;
            GameObject saveTab = settingsTabs.transform.Find("SaveTab").gameObject;
            GameObject loadTab = settingsTabs.transform.Find("LoadTab").gameObject;
            GameObject exit = settingsTabs.transform.Find("Exit").gameObject;

            // Settings here is the menu item found under Menu/Panel, not a tab of settingsTabs.
            Settings.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("settings");

            settingsTab.GetComponent<Button>().onClick.AddListener(() =>
            {
                ModalController.Instance().ShowSettingsModal();
            });

            saveTab.GetComponent<Button>().onClick.AddListener(() =>
            {
                ModalController.Instance().ShowSaveLoadModal();
            });

            loadTab.GetComponent<Button>().onClick.AddListener(() =>
            {
                ModalController.Instance().ShowSaveLoadModal(true);
            });

            exit.GetComponent<Button>().onClick.AddListener(() =>
            {
                ModalController.Instance().ExitGame();
            });


            // Each entry fires on PointerEnter, opens one tab group through ShowTabs, closing the
            // others, and sets isSecondBarHoverShowing. AddComponent puts a new EventTrigger on
            // the item, and the entry is added to its triggers list.
            EventTrigger.Entry clubHover = new EventTrigger.Entry();
            clubHover.eventID = EventTriggerType.PointerEnter;
            clubHover.callback.AddListener((eventData) => { ShowTabs((int)SideBarTabs.ClubTabs); isSecondBarHoverShowing = true; });
            ClubMenu.AddComponent<EventTrigger>().triggers.Add(clubHover);

            EventTrigger.Entry facilitiesHover = new EventTrigger.Entry();
            facilitiesHover.eventID = EventTriggerType.PointerEnter;
            facilitiesHover.callback.AddListener((eventData) => { ShowTabs((int)SideBarTabs.FacilitiesTabs); isSecondBarHoverShowing = true; });
            Facilities.AddComponent<EventTrigger>().triggers.Add(facilitiesHover);

            EventTrigger.Entry settingsHover = new EventTrigger.Entry();
            settingsHover.eventID = EventTriggerType.PointerEnter;
            settingsHover.callback.AddListener((eventData) => { ShowTabs((int)SideBarTabs.SettingsTabs); isSecondBarHoverShowing = true; });
            Settings.AddComponent<EventTrigger>().triggers.Add(settingsHover);

            EventTrigger.Entry competitionsHover = new EventTrigger.Entry();
            competitionsHover.eventID = EventTriggerType.PointerEnter;
            competitionsHover.callback.AddListener((eventData) => { ShowTabs((int)SideBarTabs.CompetitionTabs); isSecondBarHoverShowing = true; });
            Competitions.AddComponent<EventTrigger>().triggers.Add(competitionsHover);

            EventTrigger.Entry transfersHover = new EventTrigger.Entry();
            transfersHover.eventID = EventTriggerType.PointerEnter;
            transfersHover.callback.AddListener((eventData) => { ShowTabs((int)SideBarTabs.TransfersTabs); isSecondBarHoverShowing = true; });
            Transfers.AddComponent<EventTrigger>().triggers.Add(transfersHover);

            EventTrigger.Entry searchHover = new EventTrigger.Entry();
            searchHover.eventID = EventTriggerType.PointerEnter;
            searchHover.callback.AddListener((eventData) => { ShowTabs((int)SideBarTabs.SearchTabs); isSecondBarHoverShowing = true; });
            Search.AddComponent<EventTrigger>().triggers.Add(searchHover);

            EventTrigger.Entry shopHover = new EventTrigger.Entry();
            shopHover.eventID = EventTriggerType.PointerEnter;
            shopHover.callback.AddListener((eventData) => { ShowTabs((int)SideBarTabs.ShopTabs); isSecondBarHoverShowing = true; });
            Shop.AddComponent<EventTrigger>().triggers.Add(shopHover);

            // Entering the top bar hides only clubTabs, and still sets the flag to true rather
            // than false.
            EventTrigger.Entry topBarHover = new EventTrigger.Entry();
            topBarHover.eventID = EventTriggerType.PointerEnter;
            topBarHover.callback.AddListener((eventData) => { clubTabs.SetActive(false); isSecondBarHoverShowing = true; });
            topBar.AddComponent<EventTrigger>().triggers.Add(topBarHover);

            // Entering the outside area hides only settingsTabs; other open groups stay as they
            // are, and the flag is set to true.
            EventTrigger.Entry outsideAreaHover = new EventTrigger.Entry();
            outsideAreaHover.eventID = EventTriggerType.PointerEnter;
            outsideAreaHover.callback.AddListener((eventData) => { settingsTabs.SetActive(false); isSecondBarHoverShowing = true; });
            outsideArea.AddComponent<EventTrigger>().triggers.Add(outsideAreaHover);


            // Shop has both a hover that opens shopTabs and a click that opens the shop's front
            // view.
            Shop.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Front); });


            // One entry object is shared by the Tactics and Newsfeed triggers, so both run the
            // same callback. ShowTabs has no line for TacticsTabs, so this call hides each of the
            // eight groups whose SideBarTabs value differs from TacticsTabs.
            EventTrigger.Entry tacticsAndNewsfeedHover = new EventTrigger.Entry();
            tacticsAndNewsfeedHover.eventID = EventTriggerType.PointerEnter;
            tacticsAndNewsfeedHover.callback.AddListener((eventData) => { ShowTabs((int)SideBarTabs.TacticsTabs); isSecondBarHoverShowing = true; });
            Tactics.AddComponent<EventTrigger>().triggers.Add(tacticsAndNewsfeedHover);
            Newsfeed.AddComponent<EventTrigger>().triggers.Add(tacticsAndNewsfeedHover);

            Tactics.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen(Constants.Screens.TACTICS); });
            Newsfeed.GetComponent<Button>().onClick.AddListener(() => { ModalController.Instance().showNewsFeedModal(); });

            // Moving the pointer onto the game canvas closes all eight groups and is the only
            // place in this method that sets isSecondBarHoverShowing back to false; oppClubTabs is
            // not in this list.
            EventTrigger.Entry gameCanvasHover = new EventTrigger.Entry();
            gameCanvasHover.eventID = EventTriggerType.PointerEnter;
            gameCanvasHover.callback.AddListener((eventData) =>
            {
                clubTabs.gameObject.SetActive(false);
                facilitiesTab.gameObject.SetActive(false);
                competitionTabs.gameObject.SetActive(false);
                transfersTabs.gameObject.SetActive(false);
                searchTabs.gameObject.SetActive(false);
                shopTabs.gameObject.SetActive(false);
                settingsTabs.gameObject.SetActive(false);
                communityTabs.gameObject.SetActive(false);


                isSecondBarHoverShowing = false;
            });
            gameCanvas.AddComponent<EventTrigger>().triggers.Add(gameCanvasHover);



            // Blobs are filled and click sounds added last, after every button above has been
            // found and given its listeners; AddButtonClickSounds is given the whole side bar.
            UpdateFacilitiesBlobs();
            AddButtonClickSounds(sideBar);
        }

        /// <summary>
        /// Sets all eight groups in one pass, each active only when its value equals TabsToShow, so
        /// ShowTabs((int)SideBarTabs.SearchTabs) shows searchTabs and hides the other seven; a
        /// value matching none hides all eight. oppClubTabs is never touched. The fields must have
        /// been assigned by SetupNavBarDesktop first.
        /// </summary>
        public void ShowTabs(int TabsToShow)
        {
            clubTabs.SetActive(TabsToShow == (int)SideBarTabs.ClubTabs);
            facilitiesTab.SetActive(TabsToShow == (int)SideBarTabs.FacilitiesTabs);
            competitionTabs.SetActive(TabsToShow == (int)SideBarTabs.CompetitionTabs);
            transfersTabs.SetActive(TabsToShow == (int)SideBarTabs.TransfersTabs);
            searchTabs.SetActive(TabsToShow == (int)SideBarTabs.SearchTabs);
            communityTabs.SetActive(TabsToShow == (int)SideBarTabs.CommunityTabs);
            shopTabs.SetActive(TabsToShow == (int)SideBarTabs.ShopTabs);
            settingsTabs.SetActive(TabsToShow == (int)SideBarTabs.SettingsTabs);
        }

        /// <summary>
        /// Redraws the competition group for one country and league. The league tab always shows.
        /// The cup tabs for cup indices 0 to 3 (CupTab, CupTab2, ShieldTab, SuperCupTab) show only
        /// when Cup.Exists reports that cup. One ContinentalCup tab is filled per continental
        /// competition.
        /// </summary>
        void DrawCompTabs(int countryID, int leagueID)
        {
            Button leagueButton = sideBar.transform.Find("CompetitionTabs/LeagueTab").GetComponent<Button>();
            leagueButton.transform.Find("Text").GetComponent<Text>().text = Helpers.getCompetitionName((int)CompetitionType.NATIONAL, leagueID, countryID);
            // Listeners are cleared before adding, so redrawing for another league replaces the
            // handler instead of adding a second one.
            leagueButton.onClick.RemoveAllListeners();
            leagueButton.onClick.AddListener(() => { ChangeScreen((int)enScreens.scrCompetitions, leagueID); });

            Transform cup0 = sideBar.transform.Find("CompetitionTabs/CupTab");
            // A country without this cup gets the tab hidden, and the listener from an earlier
            // draw stays on the hidden button.
            if (Cup.Exists(countryID, 0))
            {
                cup0.Find("Text").GetComponent<Text>().text = Helpers.getCompetitionName((int)CompetitionType.CUP, 0, countryID);
                cup0.GetComponent<Button>().onClick.RemoveAllListeners();
                // GetCup runs inside the lambda, so the cup is looked up on g_season at click
                // time, not when the tabs are drawn; the lambda captures countryID and the literal
                // index.
                cup0.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen((int)enScreens.scrCups, Game.instance.g_season.GetCup(countryID, 0)); });
                cup0.gameObject.SetActive(true);
            }
            else
            {
                cup0.gameObject.SetActive(false);
            }

            Transform cup1 = sideBar.transform.Find("CompetitionTabs/CupTab2");
            if (Cup.Exists(countryID, 1))
            {
                cup1.Find("Text").GetComponent<Text>().text = Helpers.getCompetitionName((int)CompetitionType.CUP, 1, countryID);
                cup1.GetComponent<Button>().onClick.RemoveAllListeners();
                cup1.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen((int)enScreens.scrCups, Game.instance.g_season.GetCup(countryID, 1)); });
                cup1.gameObject.SetActive(true);
            }
            else
            {
                cup1.gameObject.SetActive(false);
            }

            Transform cup2 = sideBar.transform.Find("CompetitionTabs/ShieldTab");
            if (Cup.Exists(countryID, 2))
            {
                cup2.Find("Text").GetComponent<Text>().text = Helpers.getCompetitionName((int)CompetitionType.CUP, 2, countryID);
                cup2.GetComponent<Button>().onClick.RemoveAllListeners();
                cup2.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen((int)enScreens.scrCups, Game.instance.g_season.GetCup(countryID, 2)); });
                cup2.gameObject.SetActive(true);
            }
            else
            {
                cup2.gameObject.SetActive(false);
            }

            Transform supercup = sideBar.transform.Find("CompetitionTabs/SuperCupTab");
            if (Cup.Exists(countryID, 3))
            {
                supercup.Find("Text").GetComponent<Text>().text = Helpers.getCompetitionName((int)CompetitionType.CUP, 3, countryID);
                supercup.GetComponent<Button>().onClick.RemoveAllListeners();
                supercup.GetComponent<Button>().onClick.AddListener(() => { ChangeScreen((int)enScreens.scrCups, Game.instance.g_season.GetCup(countryID, 3)); });
                supercup.gameObject.SetActive(true);
            }
            else
            {
                supercup.gameObject.SetActive(false);
            }

            // i numbers the ContinentalCupN tabs in the order Values enumerates the competitions,
            // e.g. two competitions show and label ContinentalCup0 and ContinentalCup1. More
            // competitions than tab objects make Find return null and the next call throw.
            // SetContinentalCompTabsSelected counts through the same Values, so both must see the
            // same order.
            int i = 0;
            foreach (var comp in Game.instance.g_continentalCompetitions.Values)
            {
                // compId is copied so each lambda keeps its own competition id; i is one variable
                // for the whole loop and is not used inside the lambda, where it would read its
                // final value.
                int compId = comp.competitionid;

                // Find runs again for each of the four operations on the same tab.
                sideBar.transform.Find("CompetitionTabs/ContinentalCup" + i).gameObject.SetActive(true);
                sideBar.transform.Find("CompetitionTabs/ContinentalCup" + i).GetComponent<Button>().onClick.RemoveAllListeners();
                sideBar.transform.Find("CompetitionTabs/ContinentalCup" + i).GetComponent<Button>().onClick.AddListener(() => { ChangeScreen((int)enScreens.scrStartSeasonGroup, 
                    new ContinentalCompScreenStackOpts { CompID = compId }); });
                sideBar.transform.Find("CompetitionTabs/ContinentalCup" + i + "/Text").GetComponent<Text>().text = ContinentalComp.GetName(compId);
                i++;
            }

            // Only ContinentalCup0 is hidden when there are no competitions; tabs past the last
            // filled one are not hidden here, so they keep whatever state they had.
            if (Game.instance.g_continentalCompetitions.Count == 0) sideBar.transform.Find("CompetitionTabs/ContinentalCup0").gameObject.SetActive(false);
        }

        /// <summary>
        /// Deactivates the bar for each SecondSideBars value; currentSideBar is left as it was.
        /// </summary>
        public void HideSelectedSubMenu()
        {
            foreach(SecondSideBars type in System.Enum.GetValues(typeof(SecondSideBars)))
            {
                secondSideBars[type].SetActive(false);
            }
        }

        /// <summary>
        /// A null selectedTabs equals no value, so every bar is hidden and currentSideBar keeps its
        /// old value. On mobile the selected bar is shown and the others hidden; on desktop every
        /// bar is hidden, the selected one included, but currentSideBar still records the
        /// selection.
        /// </summary>
        void ToggleSideBarTabs(SecondSideBars? selectedTabs)
        {
            if (!Game.isDesktop)
            {
                foreach (SecondSideBars type in System.Enum.GetValues(typeof(SecondSideBars)))
                {
                    if (selectedTabs == type)
                    {
                        secondSideBars[type].SetActive(true);
                        // The cast cannot fail here because selectedTabs has just compared equal
                        // to a non-null value.
                        currentSideBar = (SecondSideBars)selectedTabs;
                    }
                    else
                        secondSideBars[type].SetActive(false);
                }
            }
            else
            {
                foreach (SecondSideBars type in System.Enum.GetValues(typeof(SecondSideBars)))
                {
                    if (selectedTabs == type)
                    {
                        secondSideBars[type].SetActive(false);
                        currentSideBar = (SecondSideBars)selectedTabs;
                    }
                    else
                        secondSideBars[type].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Finds the tab index of compID by counting through g_continentalCompetitions in the order
        /// DrawCompTabs used, e.g. ids 7 then 9 with compID 9 stops at i = 1 and selects
        /// ContinentalCup1. An id not in the collection leaves i at the count, naming the tab after
        /// the last filled one. Only the mobile bar's TabsBlue is updated.
        /// </summary>
        public void SetContinentalCompTabsSelected(int compID)
        {
            int i = 0;
            foreach (var comp in Game.instance.g_continentalCompetitions.Values)
            {
                if (compID == comp.competitionid) break;
                i++;
            }

            if (!Game.isDesktop)
                secondSideBars[SecondSideBars.CompTabs].GetComponent<TabsBlue>().TabSelected(
                    secondSideBars[SecondSideBars.CompTabs].transform.Find("ContinentalCup" + i).gameObject);
        }

        /// <summary>
        /// Passes an empty path, so screenName alone is the path inside a Resources folder.
        /// </summary>
        public Sprite LoadSpriteFromAssetBundleOrResources(ref Sprite sprite, string screenName)
        {
            return LoadSpriteFromAssetBundleOrResources(ref sprite, screenName, string.Empty);
        }

        private Sprite LoadSpriteFromAssetBundleOrResources(ref Sprite sprite, string screenName, string path)
        {
            // The slash is added only for a non-empty path, e.g. path "Screens" and name
            // "squadScreen" give "Screens/squadScreen", while an empty path leaves the name as is.
            if (path != string.Empty)
                path = path + "/";

            // Resources.Load takes the path relative to a Resources folder without file extension
            // and returns null when no asset of that type is found there.
            Sprite loaded = Resources.Load<Sprite>(path + screenName);
            // A copy of the loaded asset is instantiated, so changes to sprite do not touch the
            // shared asset. On a failed load, sprite is set to null.
            sprite = loaded != null ? Instantiate(loaded, transform, false) : null;

            if (sprite != null)
                Debug.Log("obj " + screenName + " instantiated from resources");
            else
                Debug.LogError("obj " + screenName + " Failed to load from resources");

            // The result is both written through sprite and returned, so callers can use either one.
            return sprite;
        }
        /// <summary>
        /// Same path rule as the sprite loader, with an empty folder.
        /// </summary>
        public Material LoadMaterialFromAssetBundleOrResources(ref Material material, string screenName)
        {
            return LoadMaterialFromAssetBundleOrResources(ref material, screenName, string.Empty);
        }

        private Material LoadMaterialFromAssetBundleOrResources(ref Material material, string screenName, string path)
        {
            if (path != string.Empty)
                path = path + "/";

            Material loaded = Resources.Load<Material>(path + screenName);
            // A copy is made here as well, and a missing material leaves material null after the error
            // is logged.
            material = loaded != null ? Instantiate(loaded, transform, false) : null;

            if (material != null)
                Debug.Log("obj " + screenName + " instantiated from resources");
            else
                Debug.LogError("obj " + screenName + " Failed to load from resources");

            return material;
        }
        /// <summary>
        /// With the empty path the prefab is instantiated under gameCanvas, since an empty path
        /// matches neither "Modals/" nor "Overlay/".
        /// </summary>
        public GameObject LoadScreenFromAssetBundleOrResources(ref GameObject screen, string screenName)
        {
            return LoadScreenFromAssetBundleOrResources(ref screen, screenName, string.Empty);
        }

        /// <summary>
        /// Loads a prefab from Resources. Under path "Modals" the prefab itself is returned, for
        /// ModalController.DisplayModal to instantiate. Under "Overlay" it is instantiated on the
        /// overlay canvas, and under any other path (the screens) on the game canvas.
        /// </summary>
        public GameObject LoadScreenFromAssetBundleOrResources(ref GameObject screen, string screenName, string path)
        {
            if (path != string.Empty)
                path = path + "/";

            GameObject loaded = Resources.Load<GameObject>(path + screenName);
            // The comparisons below run after the slash was appended, so callers pass "Modals" or
            // "Overlay" without a slash; "Modals/" would become "Modals//" and match neither case.
            // A missing prefab leaves screen null, and the caller gets null back after the error
            // is logged.
            if (loaded == null)
                screen = null;
            else if (path == "Modals/")
                screen = loaded;
            else
                screen = Instantiate(loaded, path == "Overlay/" ? overlayCanvas.transform : gameCanvas.transform, false);

            if (screen != null)
                Debug.Log("obj " + screenName + " loaded from resources");
            else
                Debug.LogError("obj " + screenName + " Failed to load from resources");

            return screen;
        }

        /// <summary>
        /// Screen ids as the screens name them, taken from Constants.Screens.
        /// </summary>
        public static class Screens
        {
            public const int CUPPREV = Constants.Screens.CONTINENTAL_COMP;
            public const int OVERVIEW = Constants.Screens.CLUB_OVERVIEW;
            public const int SHOP = Constants.Screens.SHOP;
            public const int FIXTURES = Constants.Screens.CLUB_FIXTURES;
            public const int LEAGUE_TABLES = Constants.Screens.LEAGUE_TABLES;
            /// <summary>
            /// PLAYOFF_TREE is a literal, not a Constants.Screens value; screenObjectNames keys the
            /// playoff tree prefab by it.
            /// </summary>
            public const int PLAYOFF_TREE = 26;
            public const int FacilitiesOverviewScreen = Constants.Screens.CLUB_FACILITIES;
        }

        /// <summary>
        /// Set by Awake, or found by GetInstance when read before Awake has run.
        /// </summary>
        public static UI instance;

        /// <summary>
        /// If left unset in the inspector, Awake fills the two canvases by scene object name.
        /// </summary>
        public GameObject overlayCanvas;
        public GameObject gameCanvas;
        public GameObject sideBar;
        /// <summary>
        /// UpdateTopBar uses this field; bottomBar may be unset, which updateBottomBar allows for.
        /// </summary>
        public GameObject topBar;
        public GameObject bottomBar;
        public GameObject modalController;
        public GameObject Menu;
        public GameObject settingsBlob;
        public GameObject tutorial;

        // Desktop side bar pop-outs and club tabs (SetupNavBarDesktop).
        public GameObject clubTabs;
        public GameObject oppClubTabs;
        public GameObject facilitiesTab;
        public GameObject competitionTabs;
        public GameObject transfersTabs;
        public GameObject searchTabs;
        public GameObject communityTabs;
        public GameObject shopTabs;
        public GameObject settingsTabs;
        public GameObject squadTab;
        public GameObject tacticsTab;
        public GameObject scheduleTab;
        public GameObject clubTransferTab;
        public GameObject financeTab;
        public GameObject managerTab;
        /// <summary>
        /// True once a hover has opened or touched a pop-out group; only the game canvas hover sets
        /// it back to false.
        /// </summary>
        public bool isSecondBarHoverShowing;

        public GameObject flyingManagerPrefab;
        public GameObject flyingCashPrefab;
        public GameObject flyingCreditsPrefab;
        public GameObject flyingVIPPrefab;
        public GameObject flyingTokenPrefab;

        public Toast toast;
        public Toast saveToast;
        public Toast musicToast;

        public bool loadingUI;
        /// <summary>
        /// Flipped by ShowHideSidebar, which then shows or hides the Menu child to match.
        /// </summary>
        public bool menuShown;
        public bool mainMenuMoving;
        /// <summary>
        /// Set true by GoBack just before it calls ChangeScreen; nothing here sets it back to
        /// false.
        /// </summary>
        public bool backBtnPressed;
        public int g_currentscreen;
        /// <summary>
        /// Written by ToggleSideBarTabs whenever it is given a non-null bar.
        /// </summary>
        public SecondSideBars currentSideBar;
        // The club shown on the opposition club screens.
        public short oppClubID;

        // The screens' components, bound by CreateScreen.
        public OverviewScreen overviewScreen;
        public ManagerScreen managerScreen;
        public ShopScreen shopScreen;
        public TransferScreen transferScreen;
        public FacilitiesOverviewScreen faciltiiesOverviewScreen;
        public TrainingScreen trainingScreen;
        public ScoutScreen scoutScreen;
        public StadiumScreen stadiumScreen;
        public YouthScreen youthScreen;
        public MedicalScreen medicalScreen;
        public MatchdayResultsFixturesScreen matchdayResultsFixturesScreen;
        public ContinentalCompScreen continentalCompScreen;
        public SquadScreen squadScreen;
        public SquadScreen unmanagedSquadScreen;
        public UnmanagedStadiumScreen unmanagedStadiumScreen;
        public TacticsScreen tacticsScreen;
        public LeagueTablesScreen leagueTablesScreen;
        public ScheduleScreen scheduleScreen;
        public ScheduleScreen unmanagedScheduleScreen;
        public FinanceScreen financeScreen;
        public ClubListScreen clubListScreen;
        public MatchReportScreen matchReportScreen;
        public MatchPreviewScreen matchPreviewScreen;
        public ClubTransfersScreen clubTransfersScreen;
        public ClubTransfersScreen unmanagedTransfersScreen;
        public CupDrawScreen cupDrawScreen;
        public ClubSearchScreen searchScreen;
        public CupScreen cupScreen;
        public PlayerCompareScreen playerCompareScreen;

        // The screens visited, oldest first, each with the options it was opened with.
        private List<KeyValuePair<int, object>> screenHistory = new List<KeyValuePair<int, object>>();

        /// <summary>
        /// instance is assigned before the fallbacks. GameObject.Find returns only active objects,
        /// so an unset canvas must be active in the scene when Awake runs, or the field stays null.
        /// </summary>
        void Awake()
        {
            instance = this;
            if (overlayCanvas == null) overlayCanvas = GameObject.Find("OverlayCanvas");
            if (gameCanvas == null) gameCanvas = GameObject.Find("GameCanvas");
        }

        public static UI GetInstance()
        {
            // Before Awake, the instance is taken from the active object named "UI"; Find returns
            // null if there is none and GetComponent then throws.
            if (instance == null) instance = GameObject.Find("UI").GetComponent<UI>();
            return instance;
        }

        public void AddToStack(int screenID, object opts)
        {
            // Appends without checking for duplicates or size, so the same screen can appear
            // several times in a row.
            screenHistory.Add(new KeyValuePair<int, object>(screenID, opts));
        }

        public void ClearStack()
        {
            // After clearing, GoBack does nothing until two more screens have been added.
            screenHistory.Clear();
        }

        /// <summary>
        /// The game hands the screen over once its data is loaded: the overlay elements, the
        /// back button and bottom bar, the navigation, the home screen, then the modals preloaded.
        /// </summary>
        public void StartUI()
        {
            // The overlay elements are made sure of before anything looks inside them, since
            // sideBar is searched for the back button next and bottomBar on mobile.
            resetDictionaries();
            CheckForOverlayElement(Constants.OverlayElement.MODAL_CONTROLLER);
            CheckForOverlayElement(Constants.OverlayElement.SIDE_BAR);
            CheckForOverlayElement(Constants.OverlayElement.TOP_BAR);
            CheckForOverlayElement(Constants.OverlayElement.BOTTOM_BAR);
            // The back button sits at a different path on desktop and mobile. Clearing first keeps
            // a repeated StartUI from attaching GoBack twice.
            Button back = sideBar.transform.Find(Game.isDesktop ? "Menu/Panel/BackBtn" : "BackBtn").GetComponent<Button>();
            back.onClick.RemoveAllListeners();
            back.onClick.AddListener(GoBack);
            if (!Game.isDesktop)
            {
                // The mobile unmanaged club bar is registered in bottomBars before its click
                // handlers are set and the club points shown.
                bottomBars[Constants.ScreenBottomBars.UNMANAGED_CLUB_BOTTOM_BAR] = bottomBar.transform.Find("UnmanagedClubBar").gameObject;
                setUnmanagedClubBottomBarOnclicks();
                updateBottomBar();
            }
            SetupNavBar();
            // The home screen is shown first, and the other screens are preloaded afterwards by a
            // coroutine that runs across frames.
            ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
            StartCoroutine(LoadAllScreensIntoMemory());
        }

        /// <summary>
        /// The back button: the previous screen of the history, with the options it was opened with.
        /// </summary>
        public void GoBack()
        {
            // The last entry is the screen now showing, so fewer than two entries leave nothing to
            // go back to. With history [A, B, C], C is removed and B is reopened with its saved
            // options; B stays as the last entry.
            if (screenHistory.Count < 2) return;
            screenHistory.RemoveAt(screenHistory.Count - 1);
            KeyValuePair<int, object> previous = screenHistory[screenHistory.Count - 1];
            // Set before ChangeScreen runs, so it is already true during that call.
            backBtnPressed = true;
            ChangeScreen(previous.Key, previous.Value);
        }

        public void CheckForAndCreateScreenIfNeeded(int screenID)
        {
            // A screen id is created only when screens has no entry for it, so its object is built
            // once.
            if (!screens.ContainsKey(screenID)) CreateScreen(screenID);
        }

        /// <summary>
        /// Creates the screen's object (prefab "Screens/" + its name) on the game canvas, hidden,
        /// registers it in screens and binds its component field.
        /// </summary>
        public void CreateScreen(int screenID)
        {
            // The dictionary indexer throws KeyNotFoundException for an id without a name in
            // screenObjectNames.
            string screenName = screenObjectNames[screenID];
            GameObject screen = null;
            // Path "Screens" instantiates the prefab under gameCanvas; a missing prefab returns
            // null and the next line throws.
            screen = LoadScreenFromAssetBundleOrResources(ref screen, screenName, "Screens");
            screen.name = screenName;
            // The new screen is stored hidden in screens before its field is bound, and stays
            // hidden until something activates it.
            screen.SetActive(false);
            screens[screenID] = screen;

            // Ids without a case here, such as WORLD_SEARCH or COACH_PROFILE, are still created
            // and registered but get no typed field.
            switch (screenID)
            {
                case Constants.Screens.CLUB_OVERVIEW:
                    // On the game canvas, active while either overview screen shows; it finds its screen there.
                    overviewScreen = gameCanvas.GetComponent<OverviewScreen>();
                    overviewScreen.InitOverviewScreen();
                    break;
                // Each case reads the component from the new screen object, so a prefab without
                // that component leaves the field null.
                case Constants.Screens.MANAGERS: managerScreen = screen.GetComponent<ManagerScreen>(); break;
                case Constants.Screens.SHOP: shopScreen = screen.GetComponent<ShopScreen>(); break;
                case Constants.Screens.TRANSFER_MANAGER: transferScreen = screen.GetComponent<TransferScreen>(); break;
                case Constants.Screens.CLUB_FACILITIES: faciltiiesOverviewScreen = screen.GetComponent<FacilitiesOverviewScreen>(); break;
                case Constants.Screens.TRAINING: trainingScreen = screen.GetComponent<TrainingScreen>(); break;
                case Constants.Screens.SCOUTING: scoutScreen = screen.GetComponent<ScoutScreen>(); break;
                case Constants.Screens.STADIUM: stadiumScreen = screen.GetComponent<StadiumScreen>(); break;
                case Constants.Screens.YOUTH: youthScreen = screen.GetComponent<YouthScreen>(); break;
                case Constants.Screens.MEDICAL: medicalScreen = screen.GetComponent<MedicalScreen>(); break;
                case Constants.Screens.MATCHDAY_RESULTS_FIXTURES: matchdayResultsFixturesScreen = screen.GetComponent<MatchdayResultsFixturesScreen>(); break;
                case Constants.Screens.CONTINENTAL_COMP: continentalCompScreen = screen.GetComponent<ContinentalCompScreen>(); break;
                case Constants.Screens.SQUAD: squadScreen = screen.GetComponent<SquadScreen>(); break;
                case Constants.Screens.UNMANAGED_SQUAD: unmanagedSquadScreen = screen.GetComponent<SquadScreen>(); break;
                case Constants.Screens.UNMANAGED_STADIUM: unmanagedStadiumScreen = screen.GetComponent<UnmanagedStadiumScreen>(); break;
                case Constants.Screens.TACTICS: tacticsScreen = screen.GetComponent<TacticsScreen>(); break;
                case Constants.Screens.LEAGUE_TABLES: leagueTablesScreen = screen.GetComponent<LeagueTablesScreen>(); break;
                case Constants.Screens.CLUB_FIXTURES: scheduleScreen = screen.GetComponent<ScheduleScreen>(); break;
                case Constants.Screens.UNMANAGED_CLUB_SCHEDULE: unmanagedScheduleScreen = screen.GetComponent<ScheduleScreen>(); break;
                case Constants.Screens.CLUB_FINANCES: financeScreen = screen.GetComponent<FinanceScreen>(); break;
                case Constants.Screens.CLUB_LIST: clubListScreen = screen.GetComponent<ClubListScreen>(); break;
                case Constants.Screens.MATCH_REPORT: matchReportScreen = screen.GetComponent<MatchReportScreen>(); break;
                case Constants.Screens.MATCH_PREVIEW: matchPreviewScreen = screen.GetComponent<MatchPreviewScreen>(); break;
                case Constants.Screens.CLUB_TRANSFERS: clubTransfersScreen = screen.GetComponent<ClubTransfersScreen>(); break;
                case Constants.Screens.UNMANAGED_CLUB_TRANSFERS: unmanagedTransfersScreen = screen.GetComponent<ClubTransfersScreen>(); break;
                case Constants.Screens.CUP_DRAW: cupDrawScreen = screen.GetComponent<CupDrawScreen>(); break;
                case Constants.Screens.CLUB_SEARCH: searchScreen = screen.GetComponent<ClubSearchScreen>(); break;
                case Constants.Screens.CUP_TABLES: cupScreen = screen.GetComponent<CupScreen>(); break;
                case Constants.Screens.PLAYER_COMPRARE: playerCompareScreen = screen.GetComponent<PlayerCompareScreen>(); break;
            }
        }

        // The object name of each screen on the game canvas, which is also its prefab's name.
        private static readonly Dictionary<int, string> screenObjectNames = new Dictionary<int, string>
        {
            {Constants.Screens.CLUB_FINANCES, "financeScreen"},
            {Constants.Screens.CUP_TABLES, "cupScreen"},
            {Constants.Screens.CONTINENTAL_COMP, "continentalCompScreen"},
            {Constants.Screens.CLUB_OVERVIEW, "overviewScreen"},
            {Constants.Screens.WORLD_SEARCH, "worldSearchScreen"},
            {Constants.Screens.CLUB_SEARCH, "searchScreen"},
            {Constants.Screens.CLUB_LIST, "clubListScreen"},
            {Constants.Screens.SHOP, "shopScreen"},
            {Constants.Screens.SQUAD, "squadScreen"},
            {Constants.Screens.PLAYER_COMPRARE, "playerCompareScreen"},
            {Constants.Screens.CLUB_FIXTURES, "scheduleScreen"},
            {Constants.Screens.LEAGUE_TABLES, "leagueTablesScreen"},
            {Constants.Screens.TRAINING, "trainingScreen"},
            {Constants.Screens.TACTICS, "tacticsScreen"},
            {Constants.Screens.MANAGERS, "managerScreen"},
            {Constants.Screens.COACH_PROFILE, "coachProfileScreen"},
            {Constants.Screens.MEDICAL, "medicalScreen"},
            {Constants.Screens.FACILITIES_MENU, "facilitiesMenuScreen"},
            {Constants.Screens.MATCHDAY_RESULTS_FIXTURES, "matchdayResultsFixturesScreen"},
            {Constants.Screens.SCOUTING, "scoutScreen"},
            {Constants.Screens.UNMANAGED_SQUAD, "unmanagedSquadScreen"},
            {Constants.Screens.UNMANAGED_CLUB_OVERVIEW, "unmanagedOverviewScreen"},
            {Constants.Screens.UNMANAGED_CLUB_SCHEDULE, "unmanagedScheduleScreen"},
            {Constants.Screens.UNMANAGED_CLUB_TRANSFERS, "unmanagedTransfersScreen"},
            {Constants.Screens.UNMANAGED_STADIUM, "unmanagedStadiumScreen"},
            {Screens.PLAYOFF_TREE, "playoffTreeScreen"},
            {(int)UIScreenConstants.xpScreen, "xpScreen"},
            {Constants.Screens.MATCH_PREVIEW, "matchPreviewScreen"},
            {Constants.Screens.CUP_DRAW, "cupDrawScreen"},
            {Constants.Screens.CLUB_TRANSFERS, "clubTransfersScreen"},
            {Constants.Screens.YOUTH, "youthScreen"},
            {Constants.Screens.STADIUM, "stadiumScreen"},
            {Constants.Screens.CLUB_FACILITIES, "facilitiesOverviewScreen"},
            {Constants.Screens.TRANSFER_MANAGER, "transferScreen"},
            {Constants.Screens.MATCH_REPORT, "matchReportScreen"},
            {Constants.Screens.SEARCH_CLUB, "searchClubScreen"},
            {51, "communityScreen"}
        };

        public void ShowGenericLoading()
        {
            // Finds the GenericLoading child on every call, so it must exist under overlayCanvas.
            overlayCanvas.transform.Find("GenericLoading").gameObject.SetActive(true);
        }

        public void HideGenericLoading()
        {
            overlayCanvas.transform.Find("GenericLoading").gameObject.SetActive(false);
        }

        /// <summary>
        /// Opens or closes the mobile side menu.
        /// </summary>
        public IEnumerator ShowHideSidebar()
        {
            // The body runs only when the iterator is advanced, e.g. by StartCoroutine; calling
            // the method alone toggles nothing. Once started, the toggle and the Menu change
            // happen in the first step, before yield break.
            menuShown = !menuShown;
            sideBar.transform.Find("Menu").gameObject.SetActive(menuShown);
            yield break;
        }

        /// <summary>
        /// The slide-in of a newly shown screen is visual only; the screen appears in place.
        /// </summary>
        public IEnumerator SlideScreenTransition(GameObject screen, int screenID)
        {
            // Finishes on its first step without touching screen or screenID.
            yield break;
        }

        /// <summary>
        /// Shows count on the blob, or hides the blob when there is nothing to count.
        /// </summary>
        public void UpdateCountBlob(GameObject blob, int count)
        {
            // Zero or a negative count hides the blob; a count of 3 shows it with the text "3".
            if (count > 0)
            {
                blob.SetActive(true);
                blob.transform.Find("Text").GetComponent<Text>().text = count.ToString();
            }
            else
            {
                blob.SetActive(false);
            }
        }

        /// <summary>
        /// The facilities menu item shows the sum of the facility tabs' counts.
        /// </summary>
        public void UpdateFacilitiesBlobs()
        {
            // The menu blob shows the sum, e.g. 2 training, 0 scouting and 1 unviewed youth player
            // show 3, while the side tabs show 2, hidden, and 1. Each count getter is called twice
            // per update, once here and once in UpdateFacilitiesSideBarBlobs.
            UpdateCountBlob(sideBar.transform.Find("Menu/Panel/Facilities/Blob").gameObject,
                Training.GetNumTraingingBlobs() + Scouting.GetNumScoutingBlobs() + YouthAcademy.GetNumUnviewedYouthPlayers());
            UpdateFacilitiesSideBarBlobs();
        }

        public void UpdateFacilitiesSideBarBlobs()
        {
            // The tabs are looked up from the FacilitiesTabs child directly, so this works whether
            // or not SetupNavBarDesktop has stored facilitiesTab.
            Transform facilityTabs = sideBar.transform.Find("FacilitiesTabs");
            UpdateCountBlob(facilityTabs.Find("Training/Blob").gameObject, Training.GetNumTraingingBlobs());
            UpdateCountBlob(facilityTabs.Find("Scouting/Blob").gameObject, Scouting.GetNumScoutingBlobs());
            UpdateCountBlob(facilityTabs.Find("Youth/Blob").gameObject, YouthAcademy.GetNumUnviewedYouthPlayers());
        }

        public void UpdateTopBar()
        {
            // Uses the topBar field, not the object SetupNavBarDesktop found, and needs a TopBar
            // component on it.
            topBar.GetComponent<TopBar>().ShowManagedClub();
        }

        /// <summary>
        /// The mobile bottom bar shows the club points there are to spend on the facilities.
        /// </summary>
        public void updateBottomBar()
        {
            // With no bottom bar assigned the call does nothing; otherwise the ClubPoints label
            // shows Game.instance.ClubPoints.
            if (bottomBar != null)
                bottomBar.transform.Find("ClubPoints/Text").GetComponent<Text>().text = Game.instance.ClubPoints.ToString();
        }

        /// <summary>
        /// In the match scene the tactics screen is the match's.
        /// </summary>
        public void SetupUIMatch()
        {
            // Replaces the tacticsScreen field with the match scene's tactics object, so later
            // uses of the field reach that one; SeController.instance must be set first.
            tacticsScreen = SeController.instance.tacticsGameObject.GetComponent<TacticsScreen>();
        }
    }
}
