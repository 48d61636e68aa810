/*
 * Starts the game through TestGame and checks what the UI draws from its data: the home screen's
 * top bar, next fixture, facilities, league table, inbox, stats and transfers panels, the free
 * bonus and spotlight timers, side-bar navigation with its back history, and an opposition club's
 * screens. Tests change game state directly, such as facility levels, fixtures, transfer history,
 * the current date or the managed club id, then call ChangeScreen so the screen is redrawn from
 * that state before its texts are read through object paths. Several tests finish by checking that
 * the frame loop logged no exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests {
    // The start handing over to the UI, navigation, bars and the home screen.
    public class UiTests {
        const string Home = "GameCanvas/overviewScreen/";
        /// <summary>
        /// Labels of the home screen's next fixture panel, one per team side.
        /// </summary>
        const string Fix = Home + "CentreElements/NextFixture/Container/Details1/";
        const string SideBar = "OverlayCanvas/SideBar/";

        [Fact]
        public void TheStartOpensTheHomeScreenOnTheClubsData() {
            Game game = TestGame.Start();
            short club = Game.GetCurrentUserClubID();
            // Facility 3 at level 2 shows as 2 / 54 in the training container, and after the
            // progress message the inbox blob reads 1 and its first row holds the club's first
            // message.
            game.ManagedClub[0].FacilityLevels[3] = 2;
            game.sendUserProgressMessage();
            UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);

            Fixture next = game.GetNextFixture(club).fixture;
            // The own club's name sits on the side it plays the next fixture on; the other label
            // holds the opponent's Club.GetLink text, not its plain name.
            bool home = next.clubid[0] == club;
            Assert.Equal("Home", TestGame.Text("OverlayCanvas/TopBar/PageName"));
            Assert.Equal(Club.GetName(club), TestGame.Text("OverlayCanvas/TopBar/TeamName"));
            Assert.Equal(Club.GetName(club), TestGame.Text(Fix + (home ? "HomeTeamName" : "AwayTeamName")));
            Assert.Equal(Club.GetLink(next.clubid[home ? 1 : 0]), TestGame.Text(Fix + (home ? "AwayTeamName" : "HomeTeamName")));
            Assert.Equal(StadiumData.GetName(next.stadiumid), TestGame.Text(Home + "CentreElements/NextFixture/Container/Details2/Stadium"));
            string facilities = Home + "CentreElements/Facilities/";
            Assert.Equal("Training", TestGame.Text(facilities + "FacilitiesContainer/TrainingContainer/TitleBox/Title"));
            Assert.Equal("2 / 54", TestGame.Text(facilities + "FacilitiesContainer/TrainingContainer/Pointstotal"));
            // Table row 1 shows the club at ClubIX[0], the first place in the league's ordering.
            League league = Helpers.GetLeagueFromSeason(Club.GetLeagueDataId(club));
            Assert.Equal(Club.GetName(league.ClubID[league.ClubIX[0]]),
                TestGame.Text(Home + "LeftElements/Stats/Container/LeagueTable/LeagueContainer/LeagueTableRow1/ClubName"));
            string inbox = Home + "RightElements/Inbox/InboxContainer/";
            Assert.Equal("Inbox", TestGame.Text(inbox + "Inbox/Text"));
            Assert.Equal("1", TestGame.Text(inbox + "Inbox/Blob/Text"));
            Assert.Equal(game.ManagedClub[0].messages[0].Text, TestGame.Text(inbox + "Messages/Message0/Text"));

            // The right-scroll buttons page the facilities panel on to the stadium and the stats
            // panel on to goals.
            TestGame.Click(facilities + "Header/RightScroll");
            Assert.Equal("Stadium", TestGame.Text(facilities + "FacilitiesContainer/StadiumContainer/TitleBox/Title"));
            TestGame.Click(Home + "LeftElements/Stats/RightScroll");
            Assert.Equal("Goals", TestGame.Text(Home + "LeftElements/Stats/Header/Text"));
            Assert.Empty(TestGame.Exceptions());
        }

        [Fact]
        public void TheHomeTableTintsEveryPromotionAndRelegationPlace() {
            Game game = TestGame.Start();
            // Relegation rows are tinted full red and promotion rows a translucent green, compared
            // as exact colours.
            Color red = Helpers.HexToColour("FF0000FF"), green = Helpers.HexToColour("00FF2188");
            Func<int, Image> row = n => GameObject.Find(Home + "LeftElements/Stats/Container/LeagueTable/LeagueContainer/LeagueTableRow" + n).GetComponent<Image>();
            // Before a match the tables are in club order, so the top club's table shows places 1 to 9.
            // The managed club's league 1 sends two of its ten clubs down.
            Assert.Equal(new[] { false, true }, new[] { 8, 9 }.Select(n => row(n).color.Equals(red)));
            // league 2 sends two of its ten up; the rows, untinted again, are drawn for its top club
            for (int n = 1; n <= 9; n++) row(n).color = Color.white;
            // Only the managed club id changes, so the redraw takes its league from that id; with
            // the rows reset to white first, any green read afterwards comes from this redraw.
            game.ManagedClub[0].ClubID = game.g_LeagueData[2].ClubIDs[0];
            UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
            Assert.Equal(new[] { true, true, false }, new[] { 1, 2, 3 }.Select(n => row(n).color.Equals(green)));
        }

        [Fact]
        public void RedrawsLeaveOneLinkOnTheFixtureAndNoneOnTheOwnClub() {
            Game game = TestGame.Start();
            UI ui = UI.GetInstance();
            short club = Game.GetCurrentUserClubID();
            // Every fixture of the managed club paired with its matchday date, in schedule order.
            var fixtures = game.g_season.Schedule.schedule
                .SelectMany(set => set.Fixtures.Where(f => f.clubid.Contains(club)).Select(f => (set.Date, f))).ToList();
            bool firstHome = fixtures[0].f.clubid[0] == club;
            // The date moves to the first fixture where the club plays on the other side than in
            // its first one, so the label clicked below is the opponent's side in the first
            // fixture but the own club's side in the one now next; clicking it must stay on the
            // overview.
            game.CurrentDate = fixtures.First(x => (x.f.clubid[0] == club) != firstHome).Date;
            ui.ChangeScreen(Constants.Screens.CLUB_OVERVIEW);

            TestGame.Click(Fix + (firstHome ? "AwayTeamName" : "HomeTeamName"));
            Assert.Equal(Constants.Screens.CLUB_OVERVIEW, ui.g_currentscreen);
            // The fixture panel itself links to the fixtures screen, and back returns to the
            // overview.
            TestGame.Click(Home + "CentreElements/NextFixture");
            Assert.Equal(Constants.Screens.CLUB_FIXTURES, ui.g_currentscreen);
            TestGame.Click(SideBar + "BackBtn");
            Assert.Equal(Constants.Screens.CLUB_OVERVIEW, ui.g_currentscreen);
        }

        [Fact]
        public void SideBarButtonsOpenTheirScreensAndBackReturnsWithTheOptions() {
            TestGame.Start();
            UI ui = UI.GetInstance();
            // Each entry is a side-bar button path, the screen it must open and the page title to
            // expect, where null skips the title check; each tab entry follows the menu entry of
            // its section.
            var buttons = new (string, int, string)[] {
                ("Menu/Panel/Club", Constants.Screens.SQUAD, "Squad"), ("ClubTabs/ScheduleTab", Constants.Screens.CLUB_FIXTURES, "Schedule"), ("ClubTabs/FinanceTab", Constants.Screens.CLUB_FINANCES, "Finances"),
                ("ClubTabs/ClubTransfersTab", Constants.Screens.CLUB_TRANSFERS, "Club Transfers"), ("ClubTabs/ManagerTab", Constants.Screens.MANAGERS, "Manager"),
                ("Menu/Panel/Facilities", Constants.Screens.CLUB_FACILITIES, "Facilities"), ("FacilitiesTabs/Training", Constants.Screens.TRAINING, "Training"),
                ("FacilitiesTabs/Scouting", Constants.Screens.SCOUTING, "Scouting"), ("FacilitiesTabs/Stadium", Constants.Screens.STADIUM, null),
                ("Menu/Panel/Competitions", Constants.Screens.LEAGUE_TABLES, "League Tables"), ("CompetitionTabs/CupTab", Constants.Screens.CUP_TABLES, "Cups"),
                ("CompetitionTabs/ContinentalCup0", Constants.Screens.CONTINENTAL_COMP, "Continental"), ("Menu/Panel/Search", Constants.Screens.CLUB_SEARCH, "Player Search"),
                ("SearchTabs/SearchWorld", Constants.Screens.WORLD_SEARCH, "World Search"), ("SearchTabs/SearchClub", Constants.Screens.SEARCH_CLUB, "Club Search"),
                ("Menu/Panel/Tactics", Constants.Screens.TACTICS, "Tactics"), ("Menu/Panel/Community", 51, "Community"),
                ("Menu/Panel/Transfers", Constants.Screens.TRANSFER_MANAGER, "Transfers"), ("TransfersTabs/LoanList", Constants.Screens.TRANSFER_MANAGER, "Transfers")
            };
            foreach (var (button, screen, title) in buttons) {
                TestGame.Click(SideBar + button);
                Assert.Equal(screen, ui.g_currentscreen);
                if (title != null) Assert.Equal(title, TestGame.Text("OverlayCanvas/TopBar/PageName"));
            }
            // LoanList keeps the transfer manager screen and only moves the tab bar's selection;
            // the first back undoes that tab change to TransferList on the same screen, and the
            // second returns to screen 51, the one opened just before Transfers.
            TabsBlue tabs = UI.secondSideBars[SecondSideBars.TransferTabs].GetComponent<TabsBlue>();
            Assert.Equal((int)TransferScreen.ScreenTypes.LoanList, tabs.selectedIndex);
            TestGame.Click(SideBar + "BackBtn");
            Assert.Equal(Constants.Screens.TRANSFER_MANAGER, ui.g_currentscreen);
            Assert.Equal((int)TransferScreen.ScreenTypes.TransferList, tabs.selectedIndex);
            TestGame.Click(SideBar + "BackBtn");
            Assert.Equal(51, ui.g_currentscreen);
            Assert.Empty(TestGame.Exceptions());
        }

        [Fact]
        public void TheHomeScreenClearsTheHistory() {
            TestGame.Start();
            UI ui = UI.GetInstance();
            TestGame.Click(SideBar + "Menu/Panel/Club");
            TestGame.Click(SideBar + "ClubTabs/ScheduleTab");
            TestGame.Click(SideBar + "BackBtn");
            // Back from the schedule tab returns to the squad screen it was opened from.
            Assert.Equal(Constants.Screens.SQUAD, ui.g_currentscreen);
            TestGame.Click(SideBar + "ClubTabs/ScheduleTab");
            // The Home button empties the history: back right after it stays on the overview
            // instead of returning to the schedule.
            TestGame.Click("OverlayCanvas/TopBar/Home");
            TestGame.Click(SideBar + "BackBtn");
            Assert.Equal(Constants.Screens.CLUB_OVERVIEW, ui.g_currentscreen);
        }

        [Fact]
        public void AnOppositionClubHasItsTopBarBottomBarAndOverview() {
            Game game = TestGame.Start();
            UI ui = UI.GetInstance();
            short club = Game.GetCurrentUserClubID();
            // The opposition club is a league rival whose next fixture is not against the managed
            // club.
            short opp = game.g_LeagueData[Club.GetLeagueDataId(club)].ClubIDs
                .First(c => c != club && !game.GetNextFixture(c).fixture.clubid.Contains(club));
            ui.DrawClubScreen(opp);
            Assert.Equal(Constants.Screens.UNMANAGED_SQUAD, ui.g_currentscreen);
            Assert.Equal(Club.GetName(opp), TestGame.Text("OverlayCanvas/TopBar/TeamName"));

            TestGame.Click("OverlayCanvas/BottomBar/UnmanagedClubBar/OverviewBtn");
            Assert.Equal(Constants.Screens.UNMANAGED_CLUB_OVERVIEW, ui.g_currentscreen);
            Fixture next = game.GetNextFixture(opp).fixture;
            string details = "GameCanvas/unmanagedOverviewScreen/CentreElements/NextFixture/Container/Details1/";
            // The opposition's own overview puts its name on its side of its next fixture, and its
            // stats header starts on League Table.
            Assert.Equal(Club.GetName(opp), TestGame.Text(details + (next.clubid[0] == opp ? "HomeTeamName" : "AwayTeamName")));
            Assert.Equal("League Table", TestGame.Text("GameCanvas/unmanagedOverviewScreen/LeftElements/Stats/Header/Text"));
            // The club's badge loads on its overview too, while the home screen is hidden.
            EngineHost.Frames(3);
            Image badge = GameObject.Find("GameCanvas/unmanagedOverviewScreen/CentreElements/NextFixture/Container/TeamBadges/"
                + (next.clubid[0] == opp ? "HomeTeamImg" : "AwayTeamImg")).GetComponent<Image>();
            // The badge must be the very sprite cached under the club's logo file name, and the
            // log must hold no message about a coroutine that could not start.
            Assert.Same(game.cachedClubImages[game.g_ClubData[opp].LogoFilename].sprite, badge.sprite);
            Assert.DoesNotContain(EngineHost.Log, l => l.Contains("Coroutine couldn't"));

            // Back from the opposition's overview returns to its squad screen with its name still
            // in the top bar.
            TestGame.Click(SideBar + "BackBtn");
            Assert.Equal(Constants.Screens.UNMANAGED_SQUAD, ui.g_currentscreen);
            Assert.Equal(Club.GetName(opp), TestGame.Text("OverlayCanvas/TopBar/TeamName"));
        }

        [Fact]
        public void TheFreeBonusCountsDownOnServerTime() {
            Game game = TestGame.Start();
            UI ui = UI.GetInstance();
            string slot = Home + "Rewards/Slots/";
            // Server time in seconds since the game's epoch: local UTC time plus the game's server
            // offset.
            int now = (int)(DateTime.UtcNow - game.epochStart).TotalSeconds + game.serverTimeDifference;
            ui.overviewScreen.updateFreePackCountDown();
            // With no pack date set yet the free pack state reads Offline.
            Assert.Equal(Game.PackState.Offline, game.freePackState);

            // A pack dated 14500 seconds ago is available and shows its open image; each
            // ChangeScreen redraws the overview before the countdown update.
            game.freePackDate = now - 14500;
            ui.ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
            ui.overviewScreen.updateFreePackCountDown();
            Assert.Equal(Game.PackState.PackAvailable, game.freePackState);
            Assert.True(GameObject.Find(slot + "FreeBonus/OpenImage").activeSelf);

            // A pack dated only 100 seconds ago puts the slot in the wait state with the timer
            // reading 3:58.
            game.freePackDate = now - 100;
            ui.ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
            ui.overviewScreen.updateFreePackCountDown();
            Assert.Equal(Game.PackState.WaitForNextPack, game.freePackState);
            Assert.Equal("3:58", TestGame.Text(slot + "FreeBonus/Image/hmTimer"));
            // The spotlight counts down to the hour on the home screen's own slot.
            ui.overviewScreen.updateSpotlightCountdown();
            // The spotlight timer reads as two-digit minutes and seconds, each 00 to 59.
            Assert.Matches(@"^[0-5]\d:[0-5]\d$", TestGame.Text(slot + "Spotlight/Image/Timer"));
            // The video bonus slot stays clickable during the wait, and clicking it must log no
            // exception.
            Assert.True(GameObject.Find(slot + "FreeBonusVid").GetComponent<Button>().interactable);
            TestGame.Click(slot + "FreeBonusVid");
            Assert.Empty(TestGame.Exceptions());
        }

        [Fact]
        public void TheStatsPanelShowsTheTopSevenScorers() {
            Game game = TestGame.Start();
            short club = Game.GetCurrentUserClubID();
            // The goals are written into the first fixture the club plays at home.
            Fixture played = game.g_season.Schedule.schedule.SelectMany(set => set.Fixtures).First(f => f.clubid[0] == club);
            List<int> squad = ClubPlayer.GetPlayers(club);
            played.possession[0] = 50;
            // squad[i] joins the lineup and scores i + 1 goals, so squad[7] has 8 down to squad[0]
            // with 1; the top seven run from 8 to 2, which leaves squad[0] off the panel.
            for (int i = 0; i < 8; i++) {
                played.tm1_playerid[i] = squad[i];
                for (int g = 0; g <= i; g++) played.goal.Add(new Goal { playerid = squad[i] });
            }
            UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
            TestGame.Click(Home + "LeftElements/Stats/RightScroll");

            string rows = Home + "LeftElements/Stats/Container/Stats/";
            Assert.Equal(Player.GetName(squad[7], false), TestGame.Text(rows + "Player1/Player Name"));
            Assert.Equal("8", TestGame.Text(rows + "Player1/Total"));
            // The third column of a scorer row shows the club's name.
            Assert.Equal(Club.GetName(club), TestGame.Text(rows + "Player1/Country"));
            Assert.Equal("2", TestGame.Text(rows + "Player7/Total"));
            Assert.DoesNotContain(Player.GetName(squad[0], false),
                Enumerable.Range(1, 7).Select(r => TestGame.Text(rows + "Player" + r + "/Player Name")));
        }

        [Fact]
        public void TheTransfersPanelShowsTheSeasonsBigMovesInTheWindow() {
            Game game = TestGame.Start();
            short club = Game.GetCurrentUserClubID();
            List<int> squad = ClubPlayer.GetPlayers(club);
            // Five squad players at rating 60, two of them raised to 95, then six moves into the
            // club: five in one month and one a month earlier; among them are two moves of
            // squad[0], a £1M move, a loan-extended status code used as the amount and a free
            // move.
            foreach (int id in squad.Take(5)) game.g_PlayerData[id].Rating = 60;
            game.g_PlayerData[squad[2]].Rating = 95;
            game.g_PlayerData[squad[4]].Rating = 95;
            Transfer Move(int player, int amount, int month, int day) =>
                new Transfer { Date = new DateTime(2018, month, day), ClubIDOld = 0, ClubIDNew = club, PlayersIn = { player }, Amount = amount };
            game.g_transferhistory.AddRange(new[] {
                Move(squad[0], 25000000, 8, 5), Move(squad[1], 1000000, 8, 6), Move(squad[2], (int)Transfers.TRANSFER_STATUS.LOAN_EXTENDED, 8, 7),
                Move(squad[3], 30000000, 7, 1), Move(squad[0], 21000000, 8, 12), Move(squad[4], 0, 8, 15)
            });
            // With the current date after all those moves, two rows are drawn besides the
            // TransferRow object kept first: row 0 is the newest move, the free one shown as Free
            // Agent, and row 1 the later £21M move of squad[0]; the other four entries give no
            // row.
            game.CurrentDate = new DateTime(2018, 8, 20);
            UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);

            Transform container = GameObject.Find(Home + "LeftElements/Stats/Container/Transfers/TransfersContainer").transform;
            Assert.Equal(new[] { "TransferRow", "TransferRow0", "TransferRow1" }, container.Cast<Transform>().Select(t => t.name));
            Assert.Equal("Free Agent", TestGame.Text(Home + "LeftElements/Stats/Container/Transfers/TransfersContainer/TransferRow0/Fee"));
            Assert.Equal(Player.GetName(squad[0], false),
                TestGame.Text(Home + "LeftElements/Stats/Container/Transfers/TransfersContainer/TransferRow1/PlayerCard/PlayerNameBox/Text"));
            Assert.Equal("£21M", TestGame.Text(Home + "LeftElements/Stats/Container/Transfers/TransfersContainer/TransferRow1/Fee"));

            // Two months on, the overview's stats header reads League Table instead.
            game.CurrentDate = new DateTime(2018, 10, 20);
            UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
            Assert.Equal("League Table", TestGame.Text(Home + "LeftElements/Stats/Header/Text"));
            Assert.Empty(TestGame.Exceptions());
        }
    }
}
