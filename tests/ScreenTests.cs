/*
 * Checks that game screens, opened through UI.ChangeScreen or a sidebar click, show text and rows
 * that match the game's own data. Each test starts a fresh game with TestGame.Start. Some tests
 * first edit fixtures, transfers, balances or facility levels, then open a screen and read its
 * labels back. T and Rows walk a screen's object in UI.screens by a slash path, so a missing path
 * makes Transform.Find return null and the helper throw. FixturesOf gathers one club's fixtures in
 * schedule order, and several tests end by requiring that TestGame.Exceptions reports nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests {
    // The screens that UI.ScreenSpecifics opens, drawn from the game's data.
    public class ScreenTests {
        /// <summary>
        /// Reads the Text component on the child at a slash path such as "Players/Row0/Name" under
        /// the screen's root object.
        /// </summary>
        static string T(int screen, string path) {
            return UI.screens[screen].transform.Find(path).GetComponent<Text>().text;
        }

        /// <summary>
        /// Counts only the direct children at the path, which the assertions take as the number of
        /// rows drawn; objects nested inside a row are not counted.
        /// </summary>
        static int Rows(int screen, string path) {
            return UI.screens[screen].transform.Find(path).childCount;
        }

        /// <summary>
        /// Flattens every schedule day's fixtures and keeps those with the club on either side, so
        /// index 0 is the club's first fixture in schedule order and index 1 the next.
        /// </summary>
        static List<Fixture> FixturesOf(short club) {
            return Game.instance.g_season.Schedule.schedule.SelectMany(s => s.Fixtures).Where(f => f.clubid.Contains(club)).ToList();
        }

        [Fact]
        public void TheClubScreensShowTheGamesData() {
            Game game = TestGame.Start();
            UI ui = UI.GetInstance();
            short me = Game.GetCurrentUserClubID();
            // The managed club's first national fixture becomes a played 2-1 game below; opp is
            // whichever side is not the managed club, so clubid {7, me} gives 7.
            Fixture played = FixturesOf(me).First(f => f.competitiontype == (int)CompetitionType.NATIONAL);
            short opp = played.clubid[played.clubid[0] == me ? 1 : 0];
            // The first player of each side's squad is put in the first lineup slot and used as
            // scorer and as the booked player.
            int home = Club.GetPlayers(played.clubid[0])[0], away = Club.GetPlayers(played.clubid[1])[0];
            played.score = new[] { 2, 1 };
            // Possession is set along with the score, which is how the season tests in this suite
            // also mark a fixture as played.
            played.possession = new byte[] { 55, 45 };
            played.tm1_playerid[0] = home;
            played.tm2_playerid[0] = away;
            played.goal.Add(new Goal { time = 10, playerid = home });
            played.goal.Add(new Goal { time = 80, playerid = away });
            played.yellow.Add(new GameEvent { time = 30, playerid = away });
            // Tables are rebuilt from the fixtures so the 2-1 appears as the one played game in
            // the league table checked below.
            Helpers.calculateTableEntries();
            // The opponent's second player is recorded twice as moving to the managed club, once
            // with a 5,000,000 fee and once with a loan status value in the Amount field.
            int signed = Club.GetPlayers(opp)[1];
            game.g_transferhistory.Add(new Transfer { Date = game.CurrentDate, ClubIDOld = opp, ClubIDNew = me, PlayersIn = { signed }, Amount = 5000000 });
            game.g_transferhistory.Add(new Transfer { Date = game.CurrentDate, ClubIDOld = opp, ClubIDNew = me, PlayersIn = { signed },
                Amount = (int)Transfers.TRANSFER_STATUS.LOAN_EXTENDED });
            game.ManagedClub[0].Balance = 12000000;
            game.ManagedClub[0].TransferBudget = 3000000;

            ui.ChangeScreen(Constants.Screens.SQUAD);
            ui.ChangeScreen(Constants.Screens.SQUAD);
            int first = Club.GetPlayers(me)[0];
            // One row per squad player; row 0 shows the first squad player's name, position text
            // and rating as a string.
            Assert.Equal(Club.GetPlayers(me).Count, Rows(Constants.Screens.SQUAD, "Players"));
            Assert.Equal(new[] { Player.GetName(first, false), Player.GetPositionText(first), Player.GetRating(first).ToString() },
                new[] { T(Constants.Screens.SQUAD, "Players/Row0/Name"), T(Constants.Screens.SQUAD, "Players/Row0/Position"), T(Constants.Screens.SQUAD, "Players/Row0/Rating") });

            ui.ChangeScreen(Constants.Screens.CLUB_FIXTURES);
            // The fixtures screen draws a row for every fixture of the managed club, played or
            // not.
            Assert.Equal(FixturesOf(me).Count, Rows(Constants.Screens.CLUB_FIXTURES, "Fixtures"));
            // Row 0 is the edited fixture: the opponent's name, the score as "home - away" and the
            // short date.
            Assert.Equal(new[] { Club.GetName(opp), "2 - 1", Helpers.FormatShortDateForVersion(played.Time) },
                new[] { T(Constants.Screens.CLUB_FIXTURES, "Fixtures/Row0/Opponent"), T(Constants.Screens.CLUB_FIXTURES, "Fixtures/Row0/Result"), T(Constants.Screens.CLUB_FIXTURES, "Fixtures/Row0/Date") });
            // Row 1 is the next fixture, which has no result set, so its Result cell holds the
            // kick-off time in 24-hour HH:mm form.
            Assert.Equal(FixturesOf(me)[1].Time.ToString("HH:mm"), T(Constants.Screens.CLUB_FIXTURES, "Fixtures/Row1/Result"));

            ui.ChangeScreen(Constants.Screens.LEAGUE_TABLES);
            // With only the 2-1 played, the winner tops the table with 1 played, goal difference 1
            // and 3 points; the loser, at -1, falls below every club with nothing played and is
            // read from Row9.
            Assert.Equal(new[] { Club.GetName(played.clubid[0]), "1", "1", "3" },
                new[] { T(Constants.Screens.LEAGUE_TABLES, "Table/Row0/ClubName"), T(Constants.Screens.LEAGUE_TABLES, "Table/Row0/P"), T(Constants.Screens.LEAGUE_TABLES, "Table/Row0/GD"), T(Constants.Screens.LEAGUE_TABLES, "Table/Row0/Pts") });
            Assert.Equal(Club.GetName(played.clubid[1]), T(Constants.Screens.LEAGUE_TABLES, "Table/Row9/ClubName"));

            ui.ChangeScreen(Constants.Screens.CLUB_FINANCES);
            // Balance and budget are formatted with GetValueText's second argument false; the
            // transfer fee below uses true.
            Assert.Equal(Helpers.GetValueText(12000000, false), T(Constants.Screens.CLUB_FINANCES, "Balance"));
            Assert.Equal(Helpers.GetValueText(3000000, false), T(Constants.Screens.CLUB_FINANCES, "TransferBudget"));

            // The match report takes the edited fixture through its stack options; goal rows give
            // the minute with an apostrophe and the scoring club, so 10' for the home goal and 80'
            // for the away one.
            ui.ChangeScreen(Constants.Screens.MATCH_REPORT, new MatchReportScreenStackOpts { fixture = played });
            Assert.Equal(new[] { "2 - 1", "10'", Club.GetName(played.clubid[0]), "80'", Club.GetName(played.clubid[1]), Player.GetName(away, true) },
                new[] { T(Constants.Screens.MATCH_REPORT, "Score"), T(Constants.Screens.MATCH_REPORT, "Goals/Row0/Minute"), T(Constants.Screens.MATCH_REPORT, "Goals/Row0/Club"), T(Constants.Screens.MATCH_REPORT, "Goals/Row1/Minute"),
                    T(Constants.Screens.MATCH_REPORT, "Goals/Row1/Club"), T(Constants.Screens.MATCH_REPORT, "YellowCards/Row0/Player") });

            // A status code is no move: only the signing is listed, with its fee.
            ui.ChangeScreen(Constants.Screens.CLUB_TRANSFERS);
            Assert.Equal(1, Rows(Constants.Screens.CLUB_TRANSFERS, "TransfersIn"));
            // The single row names the signed player, the club he left and the 5,000,000 fee
            // formatted with GetValueText's second argument true.
            Assert.Equal(new[] { Player.GetName(signed, false), Club.GetName(opp), Helpers.GetValueText(5000000, true) },
                new[] { T(Constants.Screens.CLUB_TRANSFERS, "TransfersIn/Row0/Player"), T(Constants.Screens.CLUB_TRANSFERS, "TransfersIn/Row0/From"), T(Constants.Screens.CLUB_TRANSFERS, "TransfersIn/Row0/Fee") });

            // GetCup with index 0 on the managed country gives the cup checked here and in the
            // draw test; row 0 shows the home club of its earliest tie by Time.
            Cup cup = game.g_season.GetCup(game.ManagedCountry, 0);
            ui.ChangeScreen(Constants.Screens.CUP_TABLES, cup);
            Assert.Equal(cup.Name, T(Constants.Screens.CUP_TABLES, "CupName"));
            Assert.Equal(cup.Ties.Count, Rows(Constants.Screens.CUP_TABLES, "Ties"));
            Assert.Equal(Club.GetName(cup.Ties.OrderBy(t => t.Time).First().clubid[0]), T(Constants.Screens.CUP_TABLES, "Ties/Row0/Home"));
            // The test fails if TestGame.Exceptions reports anything after all the screens above
            // have been opened.
            Assert.Empty(TestGame.Exceptions());
        }

        [Fact]
        public void TheLeagueTableRowsLoadTheirClubsLogos() {
            Game game = TestGame.Start();
            // The competitions entry in the sidebar brings up the league tables screen whose
            // badges are checked below.
            TestGame.Click("OverlayCanvas/SideBar/Menu/Panel/Competitions");
            // A club ID of 0 makes FindCurrentLeague return the managed club's league, as the
            // continental places test also checks.
            League league = LeagueTablesScreen.FindCurrentLeague(game.g_season.Leagues, 0);
            // Lets 2 × NumClubs + 2 engine frames pass, 22 for a ten-club league, before any badge
            // is read.
            EngineHost.Frames(2 * league.NumClubs + 2);
            for (int i = 0; i < league.NumClubs; i++) {
                // Table row i shows the club at position i: ClubIX maps the position to a slot and
                // ClubID maps the slot to a club ID, so ClubIX[0] = 3 picks ClubID[3].
                Club club = game.g_ClubData[league.ClubID[league.ClubIX[i]]];
                // Same requires the very sprite object held in cachedClubImages under the club's
                // logo file name, not an equal copy.
                Assert.Same(game.cachedClubImages[club.LogoFilename].sprite,
                    UI.screens[Constants.Screens.LEAGUE_TABLES].transform.Find("Table/Row" + i + "/ClubBadge").GetComponent<Image>().sprite);
            }
        }

        [Fact]
        public void TheTransferAndLoanListTabsShowThePlayersTheirClubsOffer() {
            Game game = TestGame.Start();
            TestGame.Click("OverlayCanvas/SideBar/Menu/Panel/Transfers");
            // With no tab chosen, the screen shows the transfer list: three rows, with player 25
            // first, his current club beside him, and player 65 last.
            Assert.Equal(new[] { Player.GetName(25, false), Club.GetName(Player.GetClubID(25)), Player.GetName(65, false) },
                new[] { T(Constants.Screens.TRANSFER_MANAGER, "List/Row0/Name"), T(Constants.Screens.TRANSFER_MANAGER, "List/Row0/Club"), T(Constants.Screens.TRANSFER_MANAGER, "List/Row2/Name") });
            Assert.Equal(3, Rows(Constants.Screens.TRANSFER_MANAGER, "List"));
            Assert.True(Transfers.IsOnTransferList(47));

            // A listed player who has moved to another club is no longer on offer.
            game.g_playerclub[85] = Game.GetCurrentUserClubID();
            // The loan list tab redraws the list; with player 85 now at the managed club only
            // player 33 is left, and 33 is not on the transfer list, so the two lists are kept
            // apart.
            TestGame.Click("OverlayCanvas/SideBar/TransfersTabs/LoanList");
            Assert.Equal(1, Rows(Constants.Screens.TRANSFER_MANAGER, "List"));
            Assert.Equal(Player.GetName(33, false), T(Constants.Screens.TRANSFER_MANAGER, "List/Row0/Name"));
            Assert.False(Transfers.IsOnTransferList(33));
        }

        [Fact]
        public void AnOppositionClubsScreensShowTheClubTheirOptionsName() {
            Game game = TestGame.Start();
            UI ui = UI.GetInstance();
            short opp = game.g_LeagueData[3].ClubIDs[2];
            List<int> players = Club.GetPlayers(opp);

            // The club is chosen as UI.DrawClubScreen chooses it, before its squad opens.
            ui.oppClubID = opp;
            // The squad screen draws the whole squad; the last row's index is Count - 1, so Row21
            // for 22 players.
            ui.ChangeScreen(Constants.Screens.UNMANAGED_SQUAD, new SquadScreenStackOpts { clubID = opp });
            Assert.Equal(players.Count, Rows(Constants.Screens.UNMANAGED_SQUAD, "Players"));
            Assert.Equal(Player.GetName(players.Last(), false), T(Constants.Screens.UNMANAGED_SQUAD, "Players/Row" + (players.Count - 1) + "/Name"));

            // The schedule screen takes the club ID itself as its argument; row 0 is the club's
            // first fixture and names the side it plays.
            ui.ChangeScreen(Constants.Screens.UNMANAGED_CLUB_SCHEDULE, opp);
            Assert.Equal(FixturesOf(opp).Count, Rows(Constants.Screens.UNMANAGED_CLUB_SCHEDULE, "Fixtures"));
            Fixture first = FixturesOf(opp)[0];
            Assert.Equal(Club.GetName(first.clubid[first.clubid[0] == opp ? 1 : 0]), T(Constants.Screens.UNMANAGED_CLUB_SCHEDULE, "Fixtures/Row0/Opponent"));

            ui.ChangeScreen(Constants.Screens.UNMANAGED_STADIUM, new StadiumScreenStackOpts { clubID = opp });
            // The stadium name comes from the stadium data record that Club.GetStadiumDataID links
            // to the club.
            Assert.Equal(StadiumData.GetName(Club.GetStadiumDataID(opp)), T(Constants.Screens.UNMANAGED_STADIUM, "StadiumName"));
            Assert.Empty(TestGame.Exceptions());
        }

        [Fact]
        public void TheTechTreeShowsTheLevelsReachedAndTheViewAsked() {
            Game game = TestGame.Start();
            UI ui = UI.GetInstance();
            // The level label checked is that of the first unlockable in the training tree's first
            // branch.
            FacilityTree tree = Constants.CONST_FACILITY_TECH_TREES[(int)Facilities.FaciltyTypes.training];
            FacilityUnlockable unlockable = tree.branches[0].unlockables[0];

            // forceScreen = 1 opens the screen with the tree container shown, with one child drawn
            // under it per branch.
            ui.ChangeScreen(Constants.Screens.TRAINING, new FacilityScreenStackOpts { forceScreen = 1 });
            Assert.Equal(tree.branches.Count, Rows(Constants.Screens.TRAINING, "TreeContainer"));
            // Level labels read reached/max, starting at 0 before any level is gained.
            Assert.Equal("0/" + unlockable.maxLevel, T(Constants.Screens.TRAINING, "TreeContainer/Branch0/Unlockables/Row0/Level"));
            Assert.True(UI.screens[Constants.Screens.TRAINING].transform.Find("TreeContainer").gameObject.activeSelf);

            // Raising the unlockable to level 1 in the club's FacilityLevels is enough for both
            // labels to follow once the screen is reopened.
            game.ManagedClub[0].FacilityLevels[unlockable.id] = 1;
            // Reopened with no options, the screen still redraws the tree with the new level but
            // hides its container; Levels shows the levels reached over GetFacilityTotalLevels for
            // training.
            ui.ChangeScreen(Constants.Screens.TRAINING);
            Assert.Equal("1/" + unlockable.maxLevel, T(Constants.Screens.TRAINING, "TreeContainer/Branch0/Unlockables/Row0/Level"));
            Assert.Equal("1/" + Facilities.GetFacilityTotalLevels((int)Facilities.FaciltyTypes.training), T(Constants.Screens.TRAINING, "Levels"));
            Assert.False(UI.screens[Constants.Screens.TRAINING].transform.Find("TreeContainer").gameObject.activeSelf);
        }

        [Fact]
        public void ContinentalPlacesAreTheTopDivisionsPlacesInItsNationsTables() {
            Game game = TestGame.Start();
            // GetContPlaces returns the table positions, counted from 1, that qualify for
            // continental play: five for league 1, six for league 3 and none for league 2.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, LeagueTablesScreen.GetContPlaces(Helpers.GetLeagueFromSeason(1)));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, LeagueTablesScreen.GetContPlaces(Helpers.GetLeagueFromSeason(3)));
            Assert.Empty(LeagueTablesScreen.GetContPlaces(Helpers.GetLeagueFromSeason(2)));
            // FindCurrentLeague with 0 picks the managed club's league; given a club ID it picks
            // that club's league, here league data 4 for its second club.
            Assert.Equal(Club.GetLeagueDataId(Game.GetCurrentUserClubID()),
                LeagueTablesScreen.FindCurrentLeague(game.g_season.Leagues, 0).LeagueDataID);
            Assert.Equal(4, LeagueTablesScreen.FindCurrentLeague(game.g_season.Leagues, game.g_LeagueData[4].ClubIDs[1]).LeagueDataID);
        }

        [Fact]
        public void ACupDrawShowsTheClubsInTheDrawUntilItIsMadeThenItsTies() {
            Game game = TestGame.Start();
            UI ui = UI.GetInstance();
            Cup cup = game.g_season.GetCup(game.ManagedCountry, 0);
            // DrawIsDue chooses the view: while true the screen lists the clubs through to the
            // round and no ties, and once false it lists the ties and no clubs.
            cup.DrawIsDue = true;
            ui.ChangeScreen(Constants.Screens.CUP_DRAW, cup);
            Assert.Equal(cup.ClubsThrough.Count, Rows(Constants.Screens.CUP_DRAW, "Clubs"));
            Assert.Equal(0, Rows(Constants.Screens.CUP_DRAW, "Ties"));

            cup.DrawIsDue = false;
            ui.ChangeScreen(Constants.Screens.CUP_DRAW, cup);
            Assert.Equal(0, Rows(Constants.Screens.CUP_DRAW, "Clubs"));
            Assert.Equal(cup.Ties.Count, Rows(Constants.Screens.CUP_DRAW, "Ties"));
        }
    }
}
