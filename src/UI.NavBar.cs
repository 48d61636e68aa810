using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

#if !UNITY_WEBGL
using Gif2Textures;
#endif

#pragma warning disable 0664

namespace cyberio
{
    public partial class UI : MonoBehaviour
    {
        #region CORE

        #region NAVIGATION

        public void SetupNavBar()
        {
            if (!Game.isDesktop)
            {
                GameObject SideBar = overlayCanvas.transform.Find("SideBar").gameObject;
                GameObject Menu = SideBar.transform.Find("Menu").gameObject;
                GameObject TopBar = overlayCanvas.transform.Find("TopBar").gameObject;
                Menu.transform.Find("Close").GetComponent<Button>().onClick.AddListener(delegate {
                    if (!mainMenuMoving)
                    {
                        StartCoroutine(ShowHideSidebar());
                    }
                });
                Button NavHome = TopBar.transform.Find("Home").GetComponent<Button>();
                NavHome.onClick.RemoveAllListeners();
                NavHome.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.CLUB_OVERVIEW, false); });
                NavHome.onClick.AddListener(delegate { HideSelectedSubMenu(); });

                Button ClubButton = Menu.transform.Find("Panel/Club").GetComponent<Button>();
                ClubButton.onClick.RemoveAllListeners();
                ClubButton.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SQUAD, false); });

                Button Tactics = Menu.transform.Find("Panel/Tactics").GetComponent<Button>();
                Tactics.onClick.RemoveAllListeners();
                Tactics.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.TACTICS, false); });

                Button Facilities = Menu.transform.Find("Panel/Facilities").GetComponent<Button>();
                Facilities.onClick.RemoveAllListeners();
                Facilities.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.CLUB_FACILITIES); });

                Button Competitions = Menu.transform.Find("Panel/Competitions").GetComponent<Button>();
                Competitions.onClick.RemoveAllListeners();
                Competitions.onClick.AddListener(delegate {
                    ChangeScreen(Constants.Screens.LEAGUE_TABLES);
                    ChangeCompMenuToMatchCountry(Game.instance.g_LeagueData[Club.GetLeagueDataId(Game.GetCurrentUserClubID())].AssociationID,
                        Club.GetLeagueDataId(Game.GetCurrentUserClubID()));
                });

                Button Transfers = Menu.transform.Find("Panel/Transfers").GetComponent<Button>();
                Transfers.onClick.RemoveAllListeners();
                Transfers.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.TRANSFER_MANAGER, TransferScreen.ScreenTypes.TransferList); });

                Button Shop = Menu.transform.Find("Panel/Shop").GetComponent<Button>();
                Shop.onClick.RemoveAllListeners();
                Shop.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Bundles); });

                if (!Game.isDesktop)
                {
                    if (!Application.identifier.Contains("com.jallevik.cyberio"))
                    {
                        Button Community = Menu.transform.Find("Panel/Community").GetComponent<Button>();
                        Community.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("community-page-heading");
                        Community.onClick.RemoveAllListeners();
                        Community.onClick.AddListener(delegate { ChangeScreen(51); });
                    }
                    else
                    {
                        Menu.transform.Find("Panel/Community").gameObject.SetActive(false);
                    }
                }

                Button Settings = Menu.transform.Find("Settings").GetComponent<Button>();
                Settings.onClick.RemoveAllListeners();
                Settings.onClick.AddListener(delegate { ModalController.Instance().ShowSettingsModal(); });
                settingsBlob = Settings.transform.Find("Blob").gameObject;
                UpdateSupportBlobImages(false);

                Button Search = Menu.transform.Find("Panel/Search").GetComponent<Button>();
                Search.onClick.RemoveAllListeners();
                Search.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.CLUB_SEARCH); ClubSearchScreen.resetSearch(); });

                // Club Page

                Button ClubSquad = SideBar.transform.Find("ClubTabs/SquadTab").GetComponent<Button>();
                ClubSquad.onClick.RemoveAllListeners();
                ClubSquad.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SQUAD); });

                Button ClubSchedule = SideBar.transform.Find("ClubTabs/ScheduleTab").GetComponent<Button>();
                ClubSchedule.onClick.RemoveAllListeners();
                ClubSchedule.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.CLUB_FIXTURES); });

                Button ClubFinances = SideBar.transform.Find("ClubTabs/FinanceTab").GetComponent<Button>();
                ClubFinances.onClick.RemoveAllListeners();
                ClubFinances.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.CLUB_FINANCES); });

                Button ClubTransfers = SideBar.transform.Find("ClubTabs/ClubTransfersTab").GetComponent<Button>();
                ClubTransfers.onClick.RemoveAllListeners();
                ClubTransfers.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.CLUB_TRANSFERS); });

                Button Manager = SideBar.transform.Find("ClubTabs/ManagerTab").GetComponent<Button>();
                Manager.onClick.RemoveAllListeners();
                Manager.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.MANAGERS, ManagerScreen.ScreenTypes.Profile); });

                // Facilities Screen

                Button FacOverview = SideBar.transform.Find("FacilitiesTabs/Overview").GetComponent<Button>();
                FacOverview.onClick.RemoveAllListeners();
                FacOverview.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.CLUB_FACILITIES); });

                Button FacTraining = SideBar.transform.Find("FacilitiesTabs/Training").GetComponent<Button>();
                FacTraining.onClick.RemoveAllListeners();
                FacTraining.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.TRAINING, new FacilityScreenStackOpts { forceScreen = 2 }); });

                Button FacScouting = SideBar.transform.Find("FacilitiesTabs/Scouting").GetComponent<Button>();
                FacScouting.onClick.RemoveAllListeners();
                FacScouting.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SCOUTING, new FacilityScreenStackOpts { forceScreen = 2 }); });

                Button FacYouth = SideBar.transform.Find("FacilitiesTabs/Youth").GetComponent<Button>();
                FacYouth.onClick.RemoveAllListeners();
                FacYouth.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.YOUTH, new FacilityScreenStackOpts { forceScreen = 2 }); });

                Button FacStadium = SideBar.transform.Find("FacilitiesTabs/Stadium").GetComponent<Button>();
                FacStadium.onClick.RemoveAllListeners();
                FacStadium.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.STADIUM, new FacilityScreenStackOpts { forceScreen = 2 }); });

                Button BundlesTab = SideBar.transform.Find("ShopTabs/Bundles").GetComponent<Button>();
                BundlesTab.onClick.RemoveAllListeners();
                BundlesTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Bundles); });

                Button CashTab = SideBar.transform.Find("ShopTabs/Cash").GetComponent<Button>();
                CashTab.onClick.RemoveAllListeners();
                CashTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Cash); });

                Button OverviewTab = SideBar.transform.Find("ShopTabs/Overview").GetComponent<Button>();
                OverviewTab.onClick.RemoveAllListeners();
                OverviewTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Front); });

                Button PointsTab = SideBar.transform.Find("ShopTabs/Points").GetComponent<Button>();
                PointsTab.onClick.RemoveAllListeners();
                PointsTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Points); });

                Button CreditsTab = SideBar.transform.Find("ShopTabs/Credits").GetComponent<Button>();
                CreditsTab.onClick.RemoveAllListeners();
                CreditsTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Credits); });

                Button SpotlightTab = SideBar.transform.Find("ShopTabs/Spotlight").GetComponent<Button>();
                SpotlightTab.onClick.RemoveAllListeners();
                SpotlightTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SHOP, ShopScreen.ScreenTypes.Spotlight); });

                if (Application.identifier.Contains("com.jallevik.cyberio"))
                {
                    CashTab.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("ChinaShop/greencash1");
                    PointsTab.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("ChinaShop/clubpoint");
                }

                // Competition Page

                DrawCompTabs(Club.GetAssociationID(Game.GetCurrentUserClubID()), Club.GetLeagueDataId(Game.GetCurrentUserClubID()));

                // Search Screen

                Button SearchPlayer = SideBar.transform.Find("SearchTabs/SearchPlayer").GetComponent<Button>();
                SearchPlayer.onClick.RemoveAllListeners();
                SearchPlayer.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.CLUB_SEARCH); ClubSearchScreen.resetSearch(); });


                Button SearchWorld = SideBar.transform.Find("SearchTabs/SearchWorld").GetComponent<Button>();
                SearchWorld.onClick.RemoveAllListeners();
                SearchWorld.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.WORLD_SEARCH); });

				Button SearchClub = SideBar.transform.Find("SearchTabs/SearchClub").GetComponent<Button>();
				SideBar.transform.Find("SearchTabs/SearchClub/Text").GetComponent<Text>().text = Translation.GetText("club") + " " + Translation.GetText("search");
				SearchClub.onClick.RemoveAllListeners();
                SearchClub.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.SEARCH_CLUB); SearchClubScreen.resetSearch();  });

                // Transfers Screen

                Button AllTransfersTab = SideBar.transform.Find("TransfersTabs/AllTransfers").GetComponent<Button>();
                AllTransfersTab.onClick.RemoveAllListeners();
                AllTransfersTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.TRANSFER_MANAGER, TransferScreen.ScreenTypes.AllTransfers); });

                Button TransfersTab = SideBar.transform.Find("TransfersTabs/TransferList").GetComponent<Button>();
                TransfersTab.onClick.RemoveAllListeners();
                TransfersTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.TRANSFER_MANAGER, TransferScreen.ScreenTypes.TransferList); });

                Button LoansTab = SideBar.transform.Find("TransfersTabs/LoanList").GetComponent<Button>();
                LoansTab.onClick.RemoveAllListeners();
                LoansTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.TRANSFER_MANAGER, TransferScreen.ScreenTypes.LoanList); });

                Button ShortlistTab = SideBar.transform.Find("TransfersTabs/ShortList").GetComponent<Button>();
                ShortlistTab.onClick.RemoveAllListeners();
                ShortlistTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.TRANSFER_MANAGER, TransferScreen.ScreenTypes.ShortList); });

                Button FreeTransferTab = SideBar.transform.Find("TransfersTabs/FreeTransfer").GetComponent<Button>();
                FreeTransferTab.onClick.RemoveAllListeners();
                FreeTransferTab.onClick.AddListener(delegate { ChangeScreen(Constants.Screens.TRANSFER_MANAGER, TransferScreen.ScreenTypes.FreeTransferList); });
                FreeTransferTab.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("free-agent");

                AddButtonClickSounds(SideBar);
            }
            else
            {
                SetupNavBarDesktop();
            }
        }

        #endregion

        #endregion
    }
}
