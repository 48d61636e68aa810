/*
 * Tests the live match screen, its commentary and the pitch controls. Most facts set up
 * g_matchday_nextfix, g_fixInfo, g_LiveScores, g_allGames and g_LiveTable by hand and then load
 * the Match scene. They run frames and compare the texts found by hierarchy path with the engine
 * in SeController.instance.sm.match. The game object is kept across the scene load with
 * DontDestroyOnLoad so these fields survive. Two facts need no scene: cCommentary's key selection
 * is tried on a small table, and MatchPowerBar is driven through a PitchButton held by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests {
    // The live match screen, its commentary and the pitch controls.
    public class MatchScreenTests {
        /// <summary>
        /// Path prefix of the match top panel, shared by most lookups below.
        /// </summary>
        const string Top = "OverlayCanvasMatch/MatchOverlay/MatchDayTopPanel/";

        [Fact]
        public void TheMatchScreenShowsTheMatchAsTheEnginePlaysItToFullTime() {
            // the managed club's league fixture prepared as the game prepares it, another game of the
            // league that day (1-0 at 10', an own goal at 30'), then the match scene
            Game game = TestGame.Start(1);
            // Without this the game object would be destroyed by LoadScene along with the fields
            // set below.
            UnityEngine.Object.DontDestroyOnLoad(game.gameObject);
            short home = Game.GetCurrentUserClubID();
            int league = Club.GetLeagueDataId(home);
            // Three other clubs of the managed club's league: one opponent and the two sides of
            // the other game.
            short[] others = game.g_ClubData.Keys.Where(c => c != home && Club.GetLeagueDataId(c) == league).Take(3).ToArray();
            Fixture fixture = new Fixture(game.CurrentDate, home, others[0], (int)CompetitionType.NATIONAL, league, Club.GetAssociationID(home), Club.GetStadiumDataID(home));
            // The other game is never played by the engine here. Its goals are written in by hand
            // and revealed by the live scores as the minutes pass.
            Fixture other = new Fixture(game.CurrentDate, others[1], others[2], (int)CompetitionType.NATIONAL, league, fixture.countryid, 0);
            int scorer = ClubPlayer.GetPlayers(others[1])[5];
            other.goal.Add(new Goal { time = 10, playerid = scorer });
            // Type 4 marks the second goal as an own goal, which counts for the other side, so the
            // other game ends 1-1.
            other.goal.Add(new Goal { time = 30, playerid = scorer, type = 4 });
            game.g_matchday_nextfix = fixture;
            game.g_fixInfo = Game.BuildFixInfo(fixture);
            game.g_LiveScores = new List<Fixture> { other };
            game.g_allGames = new List<Fixture> { other };
            game.g_LiveTable = new List<short>(Helpers.GetLeagueFromSeason(league).ClubID);
            SceneManager.LoadScene("Match");
            // Two frames let the scene start and the controller build the match from g_fixInfo.
            EngineHost.Frames(2);
            SeController se = SeController.instance;
            cMatch match = se.sm.match;
            Assert.Equal(game.g_fixInfo.fixtureInfo.home.name, TestGame.Text(Top + "HomeTeam/Name"));
            Assert.Equal("0:00", TestGame.Text(Top + "ScorePanel/Time"));

            // each frame the texts show the engine as it stood when the frame began
            TestGame.Click(Top + "MatchControls/Speed");
            // Two presses of Speed go up to x40, so the match finishes within the frame cap.
            TestGame.Click(Top + "MatchControls/Speed");
            Assert.Equal("x40", TestGame.Text(Top + "MatchControls/Speed/Text"));
            var lines = new List<string>();
            string liveAt20 = null;
            bool skipped = false;
            for (int i = 0; i < 40000 && !se.matchFinished; i++) {
                string score = match.matchStats.teams["home"].score + "-" + match.matchStats.teams["away"].score;
                // Score and clock are read before the frame and checked after it. At 754 s the
                // clock shows 12:34, and hours count as 60 minutes, so 95 minutes shows 95 and not
                // 1:35.
                TimeSpan clock = TimeSpan.FromSeconds(match.simTimeToMatchTime(se.time));
                // At full time and at the shoot-out whistle the clock text is not compared.
                bool running = se.matchStarted && match.engineState != (int)Enums.engineTypes.FULLTIME && match.engineState != (int)Enums.engineTypes.SHOOTOUT_WHISTLE;
                EngineHost.Frame();
                Assert.Equal(score, TestGame.Text(Top + "ScorePanel/HomeScore") + "-" + TestGame.Text(Top + "ScorePanel/AwayScore"));
                if (running) {
                    Assert.Equal((clock.Hours * 60 + clock.Minutes) + ":" + clock.Seconds.ToString("D2"), TestGame.Text(Top + "ScorePanel/Time"));
                }
                string line = TestGame.Text("OverlayCanvasMatch/MatchOverlay/CommentryBox/CommentryText");
                // Only changes are kept, so a line shown over many frames is recorded once.
                if (line != lines.LastOrDefault()) lines.Add(line);
                // At live minute 20 the other game's row shows only the goal at 10'.
                if (se.liveScoreMinute == 20) liveAt20 = TestGame.Text("OverlayCanvasMatch/OverviewMode/statsPanel/LatestScores/Games/Row0/Score");

                if (!skipped && GameObject.Find(Top + "SkipButton").activeSelf) {
                    // the referee's or physio's scene is skipped to the end of the engine's state
                    skipped = true;
                    TestGame.Click(Top + "SkipButton");
                    // Skip sets the controller's time to the end of the engine's current state,
                    // which is its start plus the time it takes.
                    Assert.Equal(match.time + match.timeTaken, se.time);
                    Assert.False(GameObject.Find(Top + "SkipButton").activeSelf);
                }
                if (i == 100) {
                    // pause holds the match and its clock; play resumes it
                    TestGame.Click(Top + "MatchControls/Pause");
                    // While paused, se.time holds still across 20 frames. A second press of Pause
                    // resumes.
                    float at = se.time;
                    EngineHost.Frames(20);
                    Assert.Equal(at, se.time);
                    TestGame.Click(Top + "MatchControls/Pause");
                }
            }
            // The loop must have ended at full time, and at least one skippable scene must have
            // come up.
            Assert.True(se.matchFinished && skipped);
            Assert.Equal((int)Enums.engineTypes.FULLTIME, match.engineState);
            // One more frame lets the outro show after the match ends.
            EngineHost.Frame();
            Assert.Empty(TestGame.Exceptions());

            // full time: the final score on the outro, the clock gives way to "FT"
            Transform outro = GameObject.Find("OverlayCanvasMatch/MatchOverlay/OutroScores").transform;
            Assert.Equal(match.matchStats.teams["home"].score.ToString(), outro.Find("HomeScore").GetComponent<Text>().text);
            Assert.Equal(match.matchStats.teams["away"].score.ToString(), outro.Find("AwayScore").GetComponent<Text>().text);
            Assert.False(GameObject.Find(Top + "ScorePanel/Time").activeSelf);
            Assert.True(GameObject.Find(Top + "ScorePanel/FullTimeString").activeSelf);

            // commentary: a line for every goal, passes and shots, the final whistle
            int goals = match.matchStats.teams["home"].score + match.matchStats.teams["away"].score;
            // Each goal gives one line starting "GOAL!" or "Own goal!".
            Assert.Equal(goals, lines.Count(l => l.StartsWith("GOAL!") || l.StartsWith("Own goal!")));
            // No line may keep an unfilled brace or a raw key fragment such as "c-".
            Assert.DoesNotContain(lines, l => l.Contains("{") || l.Contains("c-"));
            Assert.Contains(lines, l => l.Contains(" finds "));
            Assert.Contains(lines, l => l.Contains(" shoots"));
            Assert.Contains(lines, l => l.StartsWith("Full time: " + game.g_fixInfo.fixtureInfo.home.name));

            // the other game as it stood at 20' and at the end; the live table counts both games
            Assert.Equal("1 - 0", liveAt20);
            // At the end the own goal at 30' has levelled the other game to 1-1.
            Assert.Equal("1 - 1", TestGame.Text("OverlayCanvasMatch/OverviewMode/statsPanel/LatestScores/Games/Row0/Score"));
            League table = Helpers.GetLeagueFromSeason(league);
            Transform rows = GameObject.Find("OverlayCanvasMatch/OverviewMode/statsPanel/Table/Rows").transform;
            // The table has one row per club of the league.
            Assert.Equal(table.NumClubs, rows.childCount);
            foreach (short club in new[] { home, others[1] }) {
                Transform row = Enumerable.Range(0, rows.childCount).Select(rows.GetChild).Single(r => r.Find("Club").GetComponent<Text>().text == Club.GetName(club));
                int slot = Array.IndexOf(table.ClubID, club);
                // Each row shows the stored table plus the live game: one more game played, and 3,
                // 1 or 0 points added. The other game's side drew 1-1, so it gains 1 point.
                int us = club == home ? match.matchStats.teams["home"].score : 1, them = club == home ? match.matchStats.teams["away"].score : 1;
                Assert.Equal((table.GamesPld[slot] + 1).ToString(), row.Find("Played").GetComponent<Text>().text);
                Assert.Equal((table.GetPoints(slot) + (us > them ? 3 : us == them ? 1 : 0)).ToString(), row.Find("Points").GetComponent<Text>().text);
            }
        }

        [Fact]
        public void ACupTieLevelAfter90MinutesGoesToExtraTimeOnTheScreenAndItsGoalsAreSaved() {
            Game game = TestGame.Start(1);
            UnityEngine.Object.DontDestroyOnLoad(game.gameObject);
            short home = Game.GetCurrentUserClubID();
            short away = game.g_ClubData.Keys.First(c => c != home && Club.GetLeagueDataId(c) == Club.GetLeagueDataId(home));
            // A cup tie with competition id 0 between two clubs of the managed league.
            Fixture fixture = new Fixture(game.CurrentDate, home, away, (int)CompetitionType.CUP, 0, Club.GetAssociationID(home), Club.GetStadiumDataID(home));
            game.g_matchday_nextfix = fixture;
            game.g_fixInfo = Game.BuildFixInfo(fixture);
            // No other games are listed, so the screen shows only this match.
            game.g_LiveScores = game.g_allGames = new List<Fixture>();
            // a seed that takes the tie to extra time with a goal in it
            game.g_matchday_seed = Enumerable.Range(1, 40).First(s => Game.PlayFixtureOnEngine(fixture, game.g_fixInfo, s).stateHistory.SkipWhile(x => x.engineState != (int)Enums.engineTypes.EXTRATIME).Any(x => x.engineState == (int)Enums.engineTypes.GOAL));
            // The seed search above relies on the engine giving the same run for the same fixture
            // and seed, so the scene's match matches the one searched.
            SceneManager.LoadScene("Match");
            EngineHost.Frames(2);
            SeController se = SeController.instance;
            cMatch match = se.sm.match;
            TestGame.Click(Top + "MatchControls/Speed");
            TestGame.Click(Top + "MatchControls/Speed");
            // The two labels are looked up once, before they are shown, and their active state is
            // read every frame.
            GameObject et = GameObject.Find(Top + "ScorePanel/ExtraTimeString"), etBreak = GameObject.Find(Top + "ScorePanel/ExtraHalfTimeString");
            var shown = new HashSet<string>();
            for (int i = 0; i < 60000 && !se.matchFinished; i++) {
                float clock = match.simTimeToMatchTime(se.time);
                // atBreak and extra are read before the frame, like the clock, because the labels
                // show the state at the frame's start.
                bool atBreak = match.engineState == (int)Enums.engineTypes.HALFTIME, extra = match.half > 1;
                EngineHost.Frame();
                // "ET" once extra time has begun, not in the second half's added time; the extra half-time label at extra time's break
                Assert.Equal(extra && !atBreak, et.activeSelf);
                Assert.Equal(clock > 5400f && atBreak, etBreak.activeSelf);
                // Past 5400 s, or 90 minutes, each shown minute is noted with the label beside it.
                if (clock > 5400f) shown.Add((etBreak.activeSelf ? "HT " : et.activeSelf ? "ET " : "") + TestGame.Text(Top + "ScorePanel/Time").Split(':')[0]);
            }
            // "90" is the second half's added time with no label, "HT 105" is extra time's break,
            // and "ET 120" is the end of extra time.
            Assert.Contains("90", shown);
            Assert.Contains("HT 105", shown);
            Assert.Contains("ET 120", shown);
            Assert.Equal("ET", et.GetComponent<Text>().text);
            // the saved result holds every goal, those of extra time at their minutes past 90
            EngineHost.Frame();
            Assert.Empty(TestGame.Exceptions());
            // Engine goal times in seconds become minutes rounded up. A goal at 6310 s is 105.2
            // minutes and is saved as 106.
            var goals = match.matchStats.teams.Values.SelectMany(t => t.scorerInfo.Values.SelectMany(g => g)).Select(g => (int)Math.Ceiling(g.time / 60f)).OrderBy(x => x);
            Assert.Equal(goals, fixture.goal.Select(g => g.time).OrderBy(x => x));
            Assert.Contains(fixture.goal, g => g.time > 90);
        }

        [Fact]
        public void ACommentaryLineComesFromTheRowsItsConditionsFitFirst() {
            // Each row gives two numbers and a list of keys. The middle part of a foulc key, 18 or
            // 20, is the kind FittingKeys matches.
            cNewComm[] table = {
                new cNewComm(0, 0, new List<string> { "foulc-18-0" }),
                new cNewComm(4, 6, new List<string> { "foulc-18-1", "foulc-20-1" }),
                new cNewComm(2, 2, new List<string> { "foulc-20-0" })
            };
            // Condition bits 4 and 6 both fit the second row, and only its "18" key is returned.
            Assert.Equal(new[] { "foulc-18-1" }, cCommentary.FittingKeys(table, 4, "18"));
            Assert.Equal(new[] { "foulc-18-1" }, cCommentary.FittingKeys(table, 6, "18"));
            // no row of the kind fits: the highest bits are dropped in turn
            Assert.Equal(new[] { "foulc-18-1" }, cCommentary.FittingKeys(table, 8 | 4, "18"));
            // With bits 2, the third row holds no "18" key, so the first row's key is returned.
            // With kind "20", the third row's key is returned.
            Assert.Equal(new[] { "foulc-18-0" }, cCommentary.FittingKeys(table, 2, "18"));
            Assert.Equal(new[] { "foulc-20-0" }, cCommentary.FittingKeys(table, 2, "20"));
            // No bits and kind "20" fit only the first row, which holds no "20" key, so nothing
            // comes back.
            Assert.Empty(cCommentary.FittingKeys(table, 0, "20"));
            // a shot's key has its kind by its stem; passes by the players' roles
            Assert.Equal("PEN", cCommentary.KindOf("goalc-PENSH-3-1"));
            // A shot's stem gives the kind: PENSH gives PEN, OG_BACKPASS gives OG, and HSW gives
            // none.
            Assert.Equal("", cCommentary.KindOf("savec-HSW-1"));
            Assert.Equal("OG", cCommentary.KindOf("goalc-OG_BACKPASS-0"));
            Assert.Equal("DEF_WMID", cCommentary.KindOf("comm-3-DEF_WMID-2-0"));
            // Every goal key of kind PEN has to start with goalc-PEN.
            Assert.All(cActionCommentary.Goal.SelectMany(r => r.keys).Where(k => cCommentary.KindOf(k) == "PEN"), k => Assert.StartsWith("goalc-PEN", k));
        }

        [Fact]
        public void TheHeldButtonFillsThePowerBarPastItsDeadZone() {
            // The engine host is reset because this fact builds its own objects without a game.
            EngineHost.Reset();
            MatchPowerBar bar = new GameObject("PowerBar").AddComponent<MatchPowerBar>();
            PitchButton shoot = new GameObject("Shoot").AddComponent<PitchButton>();
            shoot.type = ButtonType.Shoot;
            shoot.key = KeyCode.S;
            shoot.holdable = true;
            // One frame lets the new components start before the bar's CanvasGroup is read.
            EngineHost.Frame();
            CanvasGroup shown = bar.GetComponent<CanvasGroup>();

            // held 4 frames (0.133 s): inside the 0.15 s dead zone, the bar shows empty
            Input.SetKey(KeyCode.S, true);
            // The frame counts imply 30 frames a second: 4 frames is 0.133 s.
            EngineHost.Frames(4);
            Assert.Equal(0f, bar.fillAmount);
            Assert.Equal(1f, shown.alpha);
            // 12 frames (0.4 s) of 0.6: ((0.4 - 0.15) / 0.45) ^ 1.5
            EngineHost.Frames(8);
            // (0.25 / 0.45) ^ 1.5 is about 0.414.
            Assert.Equal(Math.Pow(0.25 / 0.45, 1.5), bar.fillAmount, 3);
            // While Shoot is held, a Pass asks the bar for power and gets 0.
            Assert.Equal(0f, bar.Increase(ButtonType.Pass, 0.1f));
            // held past the longest hold the power stays at 1
            EngineHost.Frames(30);
            Assert.Equal(1f, bar.fillAmount, 3);

            // let go: the bar hides and gives no power until the next press
            Input.SetKey(KeyCode.S, false);
            EngineHost.Frame();
            // The bar is hidden by setting its CanvasGroup alpha to 0, not by deactivating it.
            Assert.Equal(0f, shown.alpha);
            // After release, even a Shoot gets no power until the key is pressed again.
            Assert.Equal(0f, bar.Increase(ButtonType.Shoot, 0.5f));
        }

        [Fact]
        public void TheLiveGroupTableStartsFromTheGroupsGamesBeforeTheMatchDay() {
            Game game = TestGame.Start(1);
            UnityEngine.Object.DontDestroyOnLoad(game.gameObject);
            List<short> group = game.g_ClubData.Keys.Take(4).ToList();
            // The first continental competition is put in its group stage with a single group of
            // four clubs.
            ContinentalComp comp = game.g_continentalCompetitions.Values.First();
            comp.Status = ContinentalCompStatus.GroupStage;
            comp.Groups = new List<List<short>> { group };
            // Adds a continental fixture to the schedule a given number of days ahead, in the
            // competition of the home club's association.
            Func<int, short, short, Fixture> add = (days, home, away) => game.g_season.Schedule.AddFixture(game.CurrentDate.Date.AddDays(days), home, away,
                (int)CompetitionType.CONTINENTAL, comp.competitionid, Club.GetAssociationID(home));
            // Played a week ahead, 2-0: before the match day, so it counts in the starting table.
            Fixture played = add(7, group[0], group[1]);
            played.score = new[] { 2, 0 };
            played.possession = new byte[] { 50, 50 };
            // Played on the match day itself and listed in live scores. It is kept out of the
            // starting table and added live instead.
            Fixture sameDay = add(21, group[1], group[3]);
            sameDay.score = new[] { 1, 1 };
            sameDay.possession = new byte[] { 50, 50 };
            game.g_matchday_nextfix = add(21, group[0], group[2]);
            game.g_fixInfo = Game.BuildFixInfo(game.g_matchday_nextfix);
            game.g_LiveScores = new List<Fixture> { sameDay };
            game.g_allGames = new List<Fixture> { sameDay };
            // The live table is the group's four club ids.
            game.g_LiveTable = group;
            SceneManager.LoadScene("Match");
            EngineHost.Frames(2);
            Dictionary<short, int[]> table = SeController.instance.liveTablePoints;
            // Each entry reads as games played, points, goal difference and goals scored. The 2-0
            // winner has 1, 3, 2, 2 and the loser 1, 0, -2, 0.
            Assert.Equal(new[] { 1, 3, 2, 2 }, table[group[0]]);
            Assert.Equal(new[] { 1, 0, -2, 0 }, table[group[1]]);
            // The club whose only game falls on the match day starts with all zeros.
            Assert.Equal(new int[4], table[group[3]]);
        }
    }
}
