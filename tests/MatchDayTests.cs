/*
 * Tests match day from the top bar's Continue to the saved result, and the steps behind it.
 * PreFixture picks players, the seed and the attendance; BuildFixInfo turns a fixture into engine
 * input; PlayFixtureOnEngine plays it; SaveFixtureFromSE and SaveResult write the figures back.
 * Fixtures are read from the season schedule, and a non-zero home possession marks a fixture as
 * played. Several facts replay one fixture twice or alter bans, injuries and facility levels
 * before calling these steps, and then check the fixture and the game's dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests {
    // Match day, from the top bar's Continue to the saved result; the rules PreFixture and
    // SaveFixtureFromSE rest on.
    public class MatchDayTests {
        /// <summary>
        /// Flattens the schedule's days into one sequence of fixtures in schedule order.
        /// </summary>
        static IEnumerable<Fixture> All(Game game) {
            return game.g_season.Schedule.schedule.SelectMany(s => s.Fixtures);
        }

        static void Continue() {
            // The button's onClick is invoked directly, so nothing waits on a frame for the click.
            GameObject.Find("OverlayCanvas/TopBar/Continue").GetComponent<Button>().onClick.Invoke();
        }

        // A league fixture of two clubs other than the managed one.
        static Fixture OtherFixture(Game game) {
            short managed = Game.GetCurrentUserClubID();
            // First throws if every national fixture involves the managed club.
            return All(game).First(f => f.competitiontype == (int)CompetitionType.NATIONAL && !f.clubid.Contains(managed));
        }

        [Fact]
        public void ContinuePlaysTheDaysGamesThenTheMatchAndSavesItsResult() {
            Game game = TestGame.Start(3);
            Fixture fixture = game.GetNextFixture(Game.GetCurrentUserClubID()).fixture;
            // Continue plays the day's other games and sets up the match before returning. The
            // checks up to the first frame need no frames.
            Continue();

            Assert.Equal(fixture.Time, game.CurrentDate);
            Assert.Same(fixture, game.g_matchday_nextfix);
            // The engine's home and away clubs are in the fixture's clubid order.
            Assert.Equal(fixture.clubid, new[] { game.g_fixInfo.fixtureInfo.home.clubDataID, game.g_fixInfo.fixtureInfo.away.clubDataID });
            List<Fixture> others = All(game).Where(f => f.Time.Date == fixture.Time.Date && f != fixture).ToList();
            // g_allGames holds every other fixture of the same calendar day, in schedule order,
            // whatever its competition.
            Assert.Equal(others, game.g_allGames);
            // Each of those was played on the spot: possession sums to 100 and a man of the match
            // is set.
            Assert.All(others, f => Assert.Equal(100, f.possession[0] + f.possession[1]));
            Assert.All(others, f => Assert.NotEqual(0, f.manofmatch));
            // Live scores keep only the other games of the match's own competition.
            Assert.Equal(others.Where(f => f.competitiontype == fixture.competitiontype && f.competitionid == fixture.competitionid), game.g_LiveScores);
            League league = Helpers.GetLeagueFromSeason(fixture.competitionid);
            // The live table lists the league's club ids in ClubIX order.
            Assert.Equal(league.ClubIX.Select(ix => league.ClubID[ix]), game.g_LiveTable);
            // A kick-off at hour 24 falls on the next day, after that matchday's earlier games were played.
            int before = 2 * All(game).Count(f => f.competitiontype == fixture.competitiontype && f.competitionid == fixture.competitionid
                && f.Time.Date < fixture.Time.Date && f.possession[0] != 0);
            // Each played game adds one to GamesPld for each of its two clubs, so the sum is twice
            // the games played. For example, 9 earlier games give 18.
            Assert.Equal(before, league.GamesPld.Sum());

            // One frame loads the match screen, whose controller takes the seed from
            // g_matchday_seed.
            EngineHost.Frames(1);
            SeController screen = SeController.instance;
            Assert.Equal(game.g_matchday_seed, screen.seed);
            // Up to 30000 frames run until the saved home possession turns non-zero, which marks
            // the result as written.
            for (int i = 0; i < 30000 && fixture.possession[0] == 0; i++) EngineHost.Frame();
            cTeamStats home = screen.sm.match.matchStats.teams["home"];
            Assert.Equal(new[] { home.score, screen.sm.match.matchStats.teams["away"].score }, fixture.score);
            // The home goals saved are those whose scorer is in tm1_playerid. There must be as
            // many as the engine's scorer lists hold for home.
            Assert.Equal(home.scorerInfo.Values.Sum(g => g.Count), fixture.goal.Count(g => Array.IndexOf(fixture.tm1_playerid, g.playerid) >= 0));
            Assert.Equal(Game.FindSeMoM(fixture), fixture.manofmatch);
            // After the save the league's other games that day and this match are all counted,
            // each twice.
            Assert.Equal(before + 2 * (others.Count(f => f.competitionid == fixture.competitionid && f.competitiontype == fixture.competitiontype) + 1), league.GamesPld.Sum());

            EngineHost.Frames(200);
            Assert.Same(game, Game.instance);
            Assert.False(game.ReturningFromMatchday);
            Assert.Equal(Constants.Screens.CLUB_OVERVIEW, UI.GetInstance().g_currentscreen);
            // On return the clock stands at the last minute of the match's day. A kick-off at
            // 15:00 leaves it at 23:59 that day.
            Assert.Equal(fixture.Time.Date.AddDays(1).AddMinutes(-1), game.CurrentDate);
            Assert.NotSame(fixture, game.GetNextFixture(Game.GetCurrentUserClubID()).fixture);
            Assert.Empty(TestGame.Exceptions());
        }

        [Fact]
        public void ContinueGoesDayByDayIntoTheNextSeason() {
            Game game = TestGame.Start(3);
            // Marking every fixture as played and moving past the last one leaves nothing in this
            // season for Continue to stop at.
            foreach (Fixture f in All(game)) f.possession[0] = f.possession[1] = 50;
            game.CurrentDate = All(game).Max(f => f.Time).Date.AddDays(1);
            List<Message> inbox = game.ManagedClub[0].messages;
            // An earlier message is put in the inbox so the check below can show that the
            // roll-over clears it.
            Messages.Add((Int16)MessageId.PROGRESS_GENERIC, "old");
            DateTime start = Association.GetSeasonStartDate(game.ManagedCountry, "2019");
            // A message is scheduled for the day before the new season starts.
            // g_nextScheduledMessageDate has to be set with it, or the date would not be checked.
            game.g_scheduledMessages = new List<ScheduledMessage> {
                new ScheduledMessage { date = start.AddDays(-1), typeAndParams = { (Int16)MessageId.PROGRESS_GENERIC, "due" } }
            };
            game.g_nextScheduledMessageDate = start.AddDays(-1);

            // Continue steps day by day through the gap, opens season "2019" and stops at the
            // managed club's first fixture of it.
            Continue();
            Assert.Equal("2019", game.g_season.SeasonID);
            Assert.Equal(game.g_matchday_nextfix.Time, game.CurrentDate);
            Assert.True(game.CurrentDate >= start);
            // The scheduled message arrives dated by its own schedule date, not by the day
            // Continue stopped on.
            Assert.Equal(start.AddDays(-1), inbox.Single(m => m.FullText == "due").Date);
            Assert.DoesNotContain(inbox, m => m.FullText == "old");
        }

        [Fact]
        public void TheSameFixtureAndSeedGiveTheSameResult() {
            Game game = TestGame.Start(1);
            Fixture source = OtherFixture(game);
            // The game's own random seed is noted to show that PreFixture and the engine run leave
            // the game's Random untouched.
            int gameSeed = game.Random.GetSeed();
            Fixture[] played = new Fixture[2];
            int[] seeds = new int[2];
            for (int i = 0; i < 2; i++) {
                // Each run plays a fresh copy of the source fixture, so the source is not altered
                // and both runs start alike.
                Fixture fixture = played[i] = new Fixture(source.Time, source.clubid[0], source.clubid[1], source.competitiontype, source.competitionid, source.countryid, source.stadiumid);
                // PreFixture sets g_matchday_seed from the fixture. Both copies get the same seed,
                // and the engine run with it gives the same attendance, goals, possession and man
                // of the match.
                Game.PreFixture(fixture, fixture.Time);
                seeds[i] = game.g_matchday_seed;
                game.g_fixInfo = Game.BuildFixInfo(fixture);
                cMatch match = Game.PlayFixtureOnEngine(fixture, game.g_fixInfo, game.g_matchday_seed);
                Game.SaveFixtureFromSE(ref fixture, match.matchStats, match.soccerEngine.matchSetup);
            }
            Assert.Equal(gameSeed, game.Random.GetSeed());
            Assert.Equal(seeds[0], seeds[1]);
            Assert.Equal(played[0].attendance, played[1].attendance);
            Assert.Equal(played[0].score, played[1].score);
            Assert.Equal(played[0].goal.Select(g => (g.playerid, g.time)), played[1].goal.Select(g => (g.playerid, g.time)));
            Assert.Equal(played[0].possession, played[1].possession);
            Assert.Equal(played[0].manofmatch, played[1].manofmatch);
            // The same clubs seven days later give a different seed, so the date takes part in the
            // seed.
            Game.PreFixture(new Fixture(source.Time.AddDays(7), source.clubid[0], source.clubid[1], source.competitiontype, source.competitionid, source.countryid, source.stadiumid), source.Time.AddDays(7));
            Assert.NotEqual(seeds[0], game.g_matchday_seed);
        }

        [Fact]
        public void BansAndInjuriesKeepPlayersOutAndBansAreCountedDownToZero() {
            Game game = TestGame.Start(1);
            Fixture fixture = OtherFixture(game);
            int[] home = ClubPlayer.GetPlayers(fixture.clubid[0]).ToArray();
            // National bans and continental bans are separate dictionaries, each mapping a player
            // id to the matches still to serve.
            Dictionary<int, int> bans = game.g_association[fixture.countryid].MatchBan;
            Dictionary<int, int> continental = game.g_continentalCompetitions[(int)ContinentalCompetitionId.CHAMPIONS_LEAGUE].matchban;
            // Home players 0 and 1 get one and two national bans and player 2 a continental one.
            // Player 3 is injured until after the match, and player 4's injury ends today.
            bans[home[0]] = 1;
            bans[home[1]] = 2;
            continental[home[2]] = 1;
            game.g_injuries[home[3]] = fixture.Time.AddDays(3);
            game.g_injuries[home[4]] = game.CurrentDate;
            // An away player with one ban is released from his club, so he takes no part in the
            // match.
            int left = ClubPlayer.GetPlayers(fixture.clubid[1])[0];
            bans[left] = 1;
            Player.ReleasePlayer(left);

            // For this national fixture, home players 0, 1 and 3 are left out. Player 2 still
            // plays because a continental ban does not count here, and player 4 plays because his
            // injury is over.
            Game.PreFixture(fixture, fixture.Time);
            // Seventeen ids remain after three are removed, so the home squad holds 20 players
            // here.
            Assert.Equal(home.Except(new[] { home[0], home[1], home[3] }), game.g_tm[0].players);
            // Short of fit, free players, the side fills its bench with the others.
            int[] squad = Game.BuildFixInfo(fixture).fixtureInfo.home.players.Skip(1).Select(p => p.id).ToArray();
            Assert.Equal(18, squad.Length);
            Assert.Equal(game.g_tm[0].players.OrderBy(id => id), squad.Take(17).OrderBy(id => id));
            // Bans of the sides playing are counted down: 1 goes to no entry and 2 goes to 1. The
            // continental one stays at 1. The released player's ban is removed too, and only the
            // injury that is over is dropped.
            Assert.False(bans.ContainsKey(home[0]));
            Assert.Equal(1, bans[home[1]]);
            Assert.Equal(1, continental[home[2]]);
            Assert.False(bans.ContainsKey(left));
            Assert.True(game.g_injuries.ContainsKey(home[3]));
            Assert.False(game.g_injuries.ContainsKey(home[4]));
        }

        [Fact]
        public void AttendanceIsBetween500AndTheStadiumsSize() {
            Game game = TestGame.Start(1);
            // The first 30 fixtures are prepared, whatever their competition.
            foreach (Fixture f in All(game).Take(30)) {
                Game.PreFixture(f, f.Time);
                Assert.InRange(f.attendance, 500, StadiumData.GetSize(f.stadiumid));
            }
            // A top side's fans and facilities can fill its stadium, never more.
            foreach (int id in ClubPlayer.GetPlayers(Game.GetCurrentUserClubID())) game.g_PlayerData[id].Rating = 99;
            // The managed players' ratings, the fans' confidence and FacilityLevels entries 63 and
            // 76 are all raised before a home league fixture.
            game.ManagedProfile.fansConfidence = 100;
            game.ManagedClub[0].FacilityLevels[63] = 3;
            game.ManagedClub[0].FacilityLevels[76] = 2;
            Fixture home = All(game).First(f => f.clubid[0] == Game.GetCurrentUserClubID() && f.competitiontype == (int)CompetitionType.NATIONAL);
            Game.PreFixture(home, home.Time);
            // The result comes within 50 of the stadium size without going over it.
            Assert.InRange(home.attendance, StadiumData.GetSize(home.stadiumid) - 50, StadiumData.GetSize(home.stadiumid));
        }

        [Fact]
        public void TheMatchsFiguresAreWrittenWithMinutesRoundedUpAndReachThePlayers() {
            Game game = TestGame.Start(1);
            Fixture fixture = OtherFixture(game);
            // FacilityLevels entry 62 is set before the save.
            game.ManagedClub[0].FacilityLevels[62] = 2;
            SeFixtureInfo info = game.g_fixInfo = Game.BuildFixInfo(fixture);
            Func<int, int> homePlayer = i => info.fixtureInfo.home.players[i].id, awayPlayer = i => info.fixtureInfo.away.players[i].id;
            // The stats start empty from the fixture info. Player numbers below are indexes into
            // the engine's player lists, and homePlayer and awayPlayer turn them into player ids.
            cMatchStats stats = new cMatchStats(info.fixtureInfo);
            cTeamStats home = stats.teams["home"], away = stats.teams["away"];
            home.score = 1;
            // 320 of 800 is 40 percent, so the saved possession is 40/60.
            home.poss = 320;
            away.poss = 480;
            home.scorerIDs.Add(9);
            // Engine times are in seconds and are saved as minutes rounded up. The goal at 61 s
            // becomes minute 2 and the yellow card at 3599.5 s becomes minute 60.
            home.scorerInfo[9] = new List<cScorerInfo> { new cScorerInfo { time = 61f, goalType = 2, assister = 10 } };
            away.ycIDs.Add(4);
            away.ycInfo[4] = new List<float> { 3599.5f };
            away.rcIDs.Add(5);
            // The red card at exactly 60 s becomes minute 1.
            away.rcInfo[5] = 60f;
            home.injIDs.Add(3);
            // The first saved injury is the later one, at 1201 s, which becomes minute 21. It has
            // type 5 and is saved with a length of 25, not the engine's 30.
            home.injInfo[3] = new List<cInjInfo> { new cInjInfo { injLen = 10, injType = 2, time = 200f }, new cInjInfo { injLen = 30, injType = 5, time = 1201f } };
            // The substitution at 2701 s becomes minute 46.
            home.sub.Add(new cSubInfo { playerOn = 12, playerOff = 3, time = 2701f });
            // Four yellow cards earlier in the league: this one is his fifth.
            All(game).First(g => g.competitiontype == fixture.competitiontype && g.competitionid == fixture.competitionid && g != fixture).yellow.AddRange(Enumerable.Range(0, 4).Select(_ => new GameEvent { playerid = awayPlayer(4) }));

            // SaveResult writes the figures and passes them on to the players' bans and injuries.
            game.SaveResult(fixture, stats, new cMatchSetup(18));
            Assert.Equal(new byte[] { 40, 60 }, fixture.possession);
            Assert.Equal(new[] { 1, 0 }, fixture.score);
            Assert.Equal((homePlayer(9), 2, 1), (fixture.goal[0].playerid, fixture.goal[0].time, fixture.goal[0].type));
            Assert.Equal((homePlayer(10), 2), (fixture.assist[0].playerid, fixture.assist[0].time));
            Assert.Equal((awayPlayer(4), 60), (fixture.yellow[0].playerid, fixture.yellow[0].time));
            Assert.Equal((awayPlayer(5), 1), (fixture.red[0].playerid, fixture.red[0].time));
            Assert.Equal((homePlayer(3), 21, 25, 5), (fixture.injury[0].playerid, fixture.injury[0].time, fixture.injury[0].length, fixture.injury[0].type));
            Assert.Equal((homePlayer(12), homePlayer(3), 46), (fixture.sub[0].playeronid, fixture.sub[0].playeroffid, fixture.sub[0].time));
            // tm1 arrays are indexed one below the engine's player index. Engine player 3 is tm1
            // slot 2, starting at 0 and off at 46; engine player 12 is slot 11, on at 46 and
            // playing to 90. Slot 12 never played, so it holds -1.
            Assert.Equal(new short[] { 0, 46, -1 }, new[] { fixture.tm1_timestarted[2], fixture.tm1_timestarted[11], fixture.tm1_timestarted[12] });
            Assert.Equal(new short[] { 46, 90 }, new[] { fixture.tm1_timefinished[2], fixture.tm1_timefinished[11] });
            Assert.Equal(homePlayer(9), fixture.manofmatch);

            // The player misses 25 days counting from the match day: still injured on day 24 and
            // fit on day 25.
            Assert.True(Player.IsInjured(homePlayer(3), fixture.Time.Date.AddDays(24)));
            Assert.False(Player.IsInjured(homePlayer(3), fixture.Time.Date.AddDays(25)));
            // The fifth yellow card of the competition and the red card each give a ban in it,
            // while the player with neither is free.
            foreach (int banned in new[] { awayPlayer(4), awayPlayer(5) }) Assert.True(Player.IsSuspended(banned, fixture.countryid, fixture.competitiontype, fixture.competitionid));
            Assert.False(Player.IsSuspended(awayPlayer(6), fixture.countryid, fixture.competitiontype, fixture.competitionid));

            // With no possession counted the split is even.
            Fixture other = All(game).First(g => g != fixture && g.possession[0] == 0);
            game.g_fixInfo = Game.BuildFixInfo(other);
            // With no possession counted, the saved split is even.
            Game.SaveFixtureFromSE(ref other, new cMatchStats(game.g_fixInfo.fixtureInfo), new cMatchSetup(18));
            Assert.Equal(new byte[] { 50, 50 }, other.possession);
        }
    }
}
