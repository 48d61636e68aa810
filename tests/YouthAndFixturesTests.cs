/*
 * xUnit tests that drive the Unity youth academy, club list and matchday fixtures/results screens
 * of a started test game and check what they show. Objects are found by transform paths under
 * `UI.screens`. Buttons are pressed by invoking their `onClick` listeners, and one engine frame is
 * stepped after every screen change or click before anything is read. Tests edit game state, such
 * as facility levels, scores, penalties and dates, and then reopen a screen so that the rebuilt
 * screen reflects the edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests {
    // The screens of youth, the club list and the matchday's fixtures and results.
    public class YouthAndFixturesTests {
        /// <summary>
        /// Resolves a path below the screen's root; a wrong path makes `Find` return null, so the
        /// `.gameObject` access throws and the test fails there.
        /// </summary>
        static GameObject At(int screen, string path) {
            return UI.screens[screen].transform.Find(path).gameObject;
        }

        static string T(int screen, string path) {
            return At(screen, path).GetComponent<Text>().text;
        }

        /// <summary>
        /// Enumerating a Transform yields its direct children in sibling order, so comparing these
        /// arrays checks the display order as well as the names.
        /// </summary>
        static string[] Children(int screen, string path) {
            return UI.screens[screen].transform.Find(path).Cast<Transform>().Select(c => c.name).ToArray();
        }

        /// <summary>
        /// Listeners run synchronously inside `Invoke`; the single frame afterwards matches what
        /// the other helpers do before the UI is read.
        /// </summary>
        static void Click(GameObject button) {
            button.GetComponent<Button>().onClick.Invoke();
            EngineHost.Frames(1);
        }

        /// <summary>
        /// Opens the youth screen with `forceScreen` set to 2 and steps a frame so the cards and
        /// title exist before any assertion.
        /// </summary>
        static void OpenYouth() {
            UI.GetInstance().ChangeScreen(Constants.Screens.YOUTH, new FacilityScreenStackOpts { forceScreen = 2 });
            EngineHost.Frames(1);
        }

        // A young player comes up at the managed club in the place of its squad's player n, who retired.
        static int Promote(int n) {
            // Takes the id at index `n` of the managed club's player list and respawns that same
            // id, so the returned value is the new youth player's id and also the name of its
            // card.
            int id = Club.GetPlayers(Game.GetCurrentUserClubID())[n];
            Player.Respawn(new List<int> { id });
            return id;
        }

        [Fact]
        public void TheYouthScreenShowsTheAcademysPlayersOrNoneAndTheTree() {
            Game game = TestGame.Start();
            OpenYouth();
            // With an empty academy the title reads 0 of 3 and only the "None" placeholder is
            // active.
            Assert.Equal("Youth Players (0/3)", T(Constants.Screens.YOUTH, "YouthContainer/titlebox/Text"));
            Assert.True(At(Constants.Screens.YOUTH, "YouthContainer/YouthResults/None").activeSelf);
            Assert.False(At(Constants.Screens.YOUTH, "YouthContainer/YouthResults/ScrollView").activeSelf);

            // Sets facility level 44 before promoting; the title after reopening expects a
            // capacity of 4 instead of 3.
            game.ManagedClub[0].FacilityLevels[44] = 1;
            int id = Promote(0);
            // Promotion counts as one unviewed youth player, and opening the screen brings the
            // count back to 0.
            Assert.Equal(1, YouthAcademy.GetNumUnviewedYouthPlayers());
            OpenYouth();
            Assert.Equal(0, YouthAcademy.GetNumUnviewedYouthPlayers());
            Assert.Equal("Youth Players (1/4)", T(Constants.Screens.YOUTH, "YouthContainer/titlebox/Text"));
            Assert.True(At(Constants.Screens.YOUTH, "YouthContainer/YouthResults/ScrollView").activeSelf);
            Assert.False(At(Constants.Screens.YOUTH, "YouthContainer/YouthResults/None").activeSelf);
            string card = "YouthContainer/YouthResults/ScrollView/Cards/" + id;
            PlayerData player = game.g_PlayerData[id];
            Assert.Equal(new[] { Player.GetName(id, false), Club.GetName(Game.GetCurrentUserClubID()), "Age 17", "Potential " + player.Potential },
                new[] { "PlayerNameBox/Text", "Club", "Age", "Potential" }.Select(p => T(Constants.Screens.YOUTH, card + "/" + p)));
            // A position of 1 selects the goalkeeper attribute groups; the card gets one child
            // under Attributes per enum name of the chosen grouping.
            int groups = Enum.GetNames(player.Position == 1 ? typeof(GroupedGKAttributes) : typeof(GroupedOutfieldAttributes)).Length;
            Assert.Equal(groups, Children(Constants.Screens.YOUTH, card + "/Attributes").Length);
            // The first attribute row is the overall rating, whatever grouping is used.
            Assert.Equal(new[] { "Overall", player.Rating.ToString() }, new[] { "Name", "Value" }.Select(c => T(Constants.Screens.YOUTH, card + "/Attributes/Row0/" + c)));
            Click(At(Constants.Screens.YOUTH, card));
            Assert.Equal(Player.GetName(id, false), GameObject.Find("PlayerProfileModal(Clone)/TopPanel/Title").GetComponent<Text>().text);

            // The toggle hides the player list, shows the unlock tree and relabels itself to lead
            // back to the players.
            Click(At(Constants.Screens.YOUTH, "ToggleButton"));
            Assert.True(At(Constants.Screens.YOUTH, "TreeContainer").activeSelf);
            Assert.False(At(Constants.Screens.YOUTH, "YouthContainer").activeSelf);
            Assert.Equal("View Youth Players", T(Constants.Screens.YOUTH, "ToggleButton/Text"));
            Assert.Equal(new[] { "academy-size", "1/2" }, new[] { "Name", "Level" }.Select(c => T(Constants.Screens.YOUTH, "TreeContainer/Branch1/Unlockables/Row0/" + c)));
            Assert.Equal("Youth Academy", T(Constants.Screens.YOUTH, "Title/Text"));
        }

        [Fact]
        public void YouthCardsAreAddedOnceAndRemovedWhenThePlayerLeaves() {
            Game game = TestGame.Start();
            // With `IsChinaBuild` set, cards are read from the `YouthResultsChina` container
            // instead of `YouthResults`.
            game.IsChinaBuild = true;
            const string cards = "YouthContainer/YouthResultsChina/ScrollView/Cards";
            int a = Promote(0), b = Promote(1);
            OpenYouth();
            // Newer promotions come first (b was promoted after a), and the "PlayerCard" child
            // stays last.
            Assert.Equal(new[] { b.ToString(), a.ToString(), "PlayerCard" }, Children(Constants.Screens.YOUTH, cards));
            Assert.Equal("Release", T(Constants.Screens.YOUTH, cards + "/" + a + "/ReleaseBtn/Text"));

            // Release sets the player's club to 0, drops the id from the squad and removes only
            // that card; no facility level was raised, so the capacity stays at 3.
            Click(At(Constants.Screens.YOUTH, cards + "/" + a + "/ReleaseBtn"));
            Assert.Equal(0, Player.GetClubID(a));
            Assert.DoesNotContain(a, Club.GetPlayers(Game.GetCurrentUserClubID()));
            Assert.Equal(new[] { b.ToString(), "PlayerCard" }, Children(Constants.Screens.YOUTH, cards));
            Assert.Equal("Youth Players (1/3)", T(Constants.Screens.YOUTH, "YouthContainer/titlebox/Text"));

            int c = Promote(2);
            // Reopening after another promotion puts c at the front and leaves b as a single card,
            // so existing cards are not added again.
            OpenYouth();
            Assert.Equal(new[] { c.ToString(), b.ToString(), "PlayerCard" }, Children(Constants.Screens.YOUTH, cards));
        }

        [Fact]
        public void TheClubListShowsTheLeaguesClubsAndOpensThem() {
            Game game = TestGame.Start();
            UI ui = UI.GetInstance();
            // The second call passes 2, the same index later read from `g_LeagueData`; the rows
            // listed must be that league's clubs.
            ui.ChangeScreen(Constants.Screens.CLUB_LIST, 1);
            ui.ChangeScreen(Constants.Screens.CLUB_LIST, 2);
            EngineHost.Frames(1);
            List<short> clubs = game.g_LeagueData[2].ClubIDs;
            Assert.Equal("Club Search Results", T(Constants.Screens.CLUB_LIST, "Container/TitlePanel/Text"));
            // The first child is skipped because it is not a club row; the others are named "Club
            // <id>" in the league's order.
            Assert.Equal(clubs.Select(c => "Club " + c), Children(Constants.Screens.CLUB_LIST, "Container/ScrollView/ClubList").Skip(1));
            string row = "Container/ScrollView/ClubList/Club " + clubs[0];
            Assert.Equal(Club.GetName(clubs[0]), T(Constants.Screens.CLUB_LIST, row + "/ClubName"));
            Click(At(Constants.Screens.CLUB_LIST, row));
            Assert.Equal(clubs[0], ui.oppClubID);
        }

        /// <summary>
        /// Each league on the matchday screen is a child of this panel named "League
        /// &lt;competitionid&gt;".
        /// </summary>
        const string Panel = "OverviewContainer/Container/Contents/ScrollView/FixturePanel";

        static int OpenMatchday(Fixture fixture) {
            // Finds the schedule day that holds the fixture; the screen is opened at that index.
            int day = Game.instance.g_season.Schedule.schedule.FindIndex(s => s.Fixtures.Contains(fixture));
            UI.GetInstance().ChangeScreen(Constants.Screens.MATCHDAY_RESULTS_FIXTURES, new MatchdayResultsFixturesScreenStackOpts { scheduleIndex = day });
            EngineHost.Frames(1);
            return day;
        }

        // The fixture's row on the matchday screen, and the line drawn under it (or null).
        static Transform Row(Fixture fixture, out Transform line) {
            foreach (Transform league in UI.screens[Constants.Screens.MATCHDAY_RESULTS_FIXTURES].transform.Find(Panel)) {
                List<Transform> rows = league.Cast<Transform>().ToList();
                int i = rows.FindIndex(r => r.name.StartsWith("Fixture ") && r.Find("HomeName").GetComponent<Text>().text == Club.GetName(fixture.clubid[0]));
                if (i < 0) continue;
                line = i + 1 < rows.Count && rows[i + 1].name.StartsWith("Agg-Pen") ? rows[i + 1] : null;
                return rows[i];
            }
            throw new Exception("no row");
        }

        [Fact]
        public void AMatchdayShowsKickOffTimesThenScoresAndOpensItsMatches() {
            Game game = TestGame.Start();
            UI ui = UI.GetInstance();
            short me = Game.GetCurrentUserClubID();
            Fixture mine = game.g_season.Schedule.schedule.SelectMany(s => s.Fixtures).First(f => f.clubid.Contains(me));
            ui.ChangeScreen(Constants.Screens.CLUB_FIXTURES);
            // The first row of the club's fixture list is expected to open the matchday of `mine`,
            // the first fixture found with the managed club.
            Click(At(Constants.Screens.CLUB_FIXTURES, "Fixtures/Row0"));
            Assert.True(UI.screens[Constants.Screens.MATCHDAY_RESULTS_FIXTURES].activeSelf);
            Assert.Equal("Fixtures/Results", T(Constants.Screens.MATCHDAY_RESULTS_FIXTURES, "OverviewContainer/Container/Contents/Header/Name"));
            Transform league = UI.screens[Constants.Screens.MATCHDAY_RESULTS_FIXTURES].transform.Find(Panel + "/League " + mine.competitionid);
            Assert.Equal(Helpers.getCompetitionName((int)CompetitionType.NATIONAL, mine.competitionid, mine.countryid), league.Find("Header/LeagueName").GetComponent<Text>().text);
            int day = game.g_season.Schedule.schedule.FindIndex(s => s.Fixtures.Contains(mine));
            // The league shows one Fixture row per fixture that day with the same country,
            // national type and competition.
            Assert.Equal(game.g_season.Schedule.schedule[day].Fixtures.Count(f => f.countryid == game.ManagedCountry && f.competitiontype == (int)CompetitionType.NATIONAL && f.competitionid == mine.competitionid),
                league.Cast<Transform>().Count(r => r.name.StartsWith("Fixture ")));
            Transform row = Row(mine, out _);
            // Unplayed: the row shows the kickoff time as HH:mm, and the user's team is
            // highlighted.
            Assert.Equal(mine.Time.ToString("HH:mm"), row.Find("Panel/Time").GetComponent<Text>().text);
            Assert.True(row.Find("TeamHighlight").gameObject.activeSelf);

            // Once a score is set, the rebuilt row shows "3" and "1" and hides the time.
            mine.score = new[] { 3, 1 };
            mine.possession = new byte[] { 60, 40 };
            OpenMatchday(mine);
            row = Row(mine, out _);
            Assert.Equal(new[] { "3", "1" }, new[] { "HomeScore", "AwayScore" }.Select(s => row.Find("Score/" + s).GetComponent<Text>().text));
            Assert.False(row.Find("Panel/Time").gameObject.activeSelf);
            Click(row.Find("Score").gameObject);
            Assert.Equal("3 - 1", GameObject.Find("MatchReportModal(Clone)/Score").GetComponent<Text>().text);
            // If the managed club is home (`clubid[0]`), `opp` is 1, so AwayName is clicked and
            // must select `clubid[1]`.
            int opp = mine.clubid[0] == me ? 1 : 0;
            Click(row.Find(opp == 0 ? "HomeName" : "AwayName").gameObject);
            Assert.Equal(mine.clubid[opp], ui.oppClubID);
            // Clicking the club name changed screen, so the matchday is reopened before the league
            // header is clicked.
            OpenMatchday(mine);
            Click(UI.screens[Constants.Screens.MATCHDAY_RESULTS_FIXTURES].transform.Find(Panel + "/League " + mine.competitionid + "/Header/LeagueName").gameObject);
            Assert.True(UI.screens[Constants.Screens.LEAGUE_TABLES].activeSelf);
        }

        [Fact]
        public void ContinentalSecondLegsShowTheFirstLegThenAggregatePenaltiesAndAwayGoals() {
            Game game = TestGame.Start(1);
            foreach (Fixture f in game.g_season.Schedule.schedule.SelectMany(s => s.Fixtures).Where(f => f.competitiontype == (int)CompetitionType.NATIONAL)) {
                // Gives every national fixture a fixed score; e.g. clubs 5 and 2 get (35+2)%4=1
                // and (6+5)%3=2, so 1-2.
                f.score = new[] { (f.clubid[0] * 7 + f.clubid[1]) % 4, (f.clubid[1] * 3 + f.clubid[0]) % 3 };
                f.possession = new byte[] { 50, 50 };
            }
            // Tables are then calculated and the date is moved forward before
            // `BringSeasonsUpToDate`, after which the Europa League ties are read.
            Helpers.calculateTableEntries();
            game.CurrentDate = new DateTime(2019, 8, 1, 1, 0, 0);
            game.BringSeasonsUpToDate();
            ContinentalComp el = game.g_continentalCompetitions[(int)ContinentalCompetitionId.EUROPA_LEAGUE];
            // Ties 0 and 1 are used as the first and second leg of one tie, with the first leg
            // finishing 2-0.
            Fixture first = el.Ties[0], second = el.Ties[1];
            first.score = new[] { 2, 0 };
            first.possession = new byte[] { 50, 50 };

            OpenMatchday(second);
            Row(second, out Transform line);
            Func<string, string> text = p => line.Find(p).GetComponent<Text>().text;
            // The second leg's line shows the first leg from its own home side's view: 2-0 appears
            // as 0-2.
            Assert.Equal(new[] { "1st Leg", "0-2" }, new[] { text("AggTitle"), text("AggScore") });
            Assert.False(line.Find("PenScore").gameObject.activeSelf);

            second.score = new[] { 2, 0 };
            second.pen = new[] { 4, 3 };
            second.possession = new byte[] { 50, 50 };
            OpenMatchday(second);
            Row(second, out line);
            // A 2-0 second leg plus the first leg's 0-2 makes 2-2 on aggregate, so the 4-3
            // shootout is shown too.
            Assert.Equal(new[] { "Penalties", "4-3", "Aggregate", "2-2" }, new[] { "PenTitle", "PenScore", "AggTitle", "AggScore" }.Select(text));

            second.score = new[] { 3, 1 };
            second.pen = new[] { 0, 0 };
            OpenMatchday(second);
            Row(second, out line);
            // A 3-1 second leg gives 3-3 on aggregate; `clubid[1]` scored 1 away against none, so
            // it goes through on away goals, and zero penalties hide the pen score.
            Assert.Equal("3-3 (" + Club.GetName(second.clubid[1]) + " win on away goals)", text("AggScore"));
            Assert.False(line.Find("PenScore").gameObject.activeSelf);

            OpenMatchday(first);
            Row(first, out line);
            // A first leg has no Agg-Pen line beneath its row.
            Assert.Null(line);
        }
    }
}
