/*
 * Tests the match engine, both through whole fixtures played from a seed and through single
 * actions staged by hand. Whole matches are checked for consistent statistics, reproducibility per
 * seed, and extra time and shoot-outs in cup ties. Scene builds a controller and match in their
 * intro and moves every player to the side, so a test can Place a few players and the ball and
 * call one action: a shot, a penalty dive, a touch, a foul or a pass. Most staged tests loop over
 * seeds and assert on the spread of outcomes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using Xunit;

namespace Tests {
    // The match engine plays a fixture from kick-off to full time; the rules its actions rest on.
    public class EngineTests {
        /// <summary>
        /// Home is the user's club; away is the first other club in g_ClubData with the same
        /// league. The date, league, association and stadium all come from the home club.
        /// </summary>
        static Fixture LeagueFixture(Game game, CompetitionType type = CompetitionType.NATIONAL) {
            short home = Game.GetCurrentUserClubID();
            short away = game.g_ClubData.Keys.First(c => c != home && Club.GetLeagueDataId(c) == Club.GetLeagueDataId(home));
            return new Fixture(game.CurrentDate, home, away, (int)type, Club.GetLeagueDataId(home), Club.GetAssociationID(home), Club.GetStadiumDataID(home));
        }

        /// <summary>
        /// The result depends only on fixture and seed, as the same-seed test shows, so a found
        /// seed can be replayed.
        /// </summary>
        static cMatch Play(Fixture fixture, int seed) {
            return Game.PlayFixtureOnEngine(fixture, Game.BuildFixInfo(fixture), seed);
        }

        // an engine in its intro, everyone but the named players out of the way
        static cMatch Scene(Game game, int seed) {
            Fixture fixture = LeagueFixture(game);
            SeFixtureInfo info = Game.BuildFixInfo(fixture);
            SeController driver = new SeController { seFixInfo = info, g_matchday_nextfix = fixture };
            driver.sm = new cSoccerEngine(seed, driver);
            driver.initMatch(info);
            foreach (cTeam t in driver.sm.match.teams.Values) {
                foreach (cPlayer p in t.teamPos.Values) {
                    // x is 30 m against the team's goal direction and y is 30 minus the shirt
                    // number, so player 1 stands at y 29 and player 11 at y 19; each side lines up
                    // apart from the staged play.
                    Place(p, -30f * t.goalDirection, 30f - p.playerNum);
                }
            }
            return driver.sm.match;
        }

        static void Place(cPlayer player, float x, float y) {
            // The player's run is replaced by one standing still at (x, y) on the ground.
            player.run = new cRun(new v3d(x, y, 0f), new v3d(0f, 0f, 0f));
        }

        [Fact]
        public void AFixturePlaysFromKickOffToFullTimeAndItsFiguresAgree() {
            Game game = TestGame.Start(1);
            Fixture fixture = LeagueFixture(game);
            SeFixtureInfo info = Game.BuildFixInfo(fixture);
            // The home sheet has 19 entries, and entry 1 holds position 1; entry 0 is skipped when
            // away players are checked against their club.
            Assert.Equal(19, info.fixtureInfo.home.players.Length);
            Assert.Equal(1, info.fixtureInfo.home.players[1].position);
            Assert.All(info.fixtureInfo.away.players.Skip(1), p => Assert.Equal(fixture.clubid[1], Player.GetClubID(p.id)));

            cMatch match = Game.PlayFixtureOnEngine(fixture, info, 5);
            Assert.Equal((int)Enums.engineTypes.FULLTIME, match.engineState);
            Assert.Equal(5400f, match.simTimeToMatchTime(match.time));
            var stats = match.matchStats.teams;
            int goals = 0;
            foreach (var side in new[] { "home", "away" }) {
                cTeamStats sideStats = stats[side];
                var entries = sideStats.scorerIDs.SelectMany(id => sideStats.scorerInfo[id].Select(g => (id, g))).ToList();
                // Own goals, goalType 300, are taken out before comparing goals to shots on
                // target, as the scorer's side did not shoot them.
                int own = entries.Count(e => e.g.goalType == 300);
                goals += entries.Count;
                // Goal times run from 1 s to 6000 s, that is 100 minutes, which leaves room past
                // 90.
                Assert.All(entries, e => Assert.InRange(e.g.time, 1f, 100 * 60f));
                Assert.All(entries, e => Assert.NotEqual(e.id, e.g.assister));
                Assert.InRange(entries.Count - own, 0, sideStats.shotot);
                Assert.InRange(sideStats.shotot, 0, sideStats.shot);
                Assert.True(sideStats.poss > 0f);
                Assert.InRange(sideStats.sub.Count, 0, 3);
                // A player coming on has a number above 11, and the player taken off no longer
                // holds any position.
                Assert.All(sideStats.sub, x => Assert.True(x.playerOn > 11 && !match.teams[side].teamPos.ContainsValue(match.teams[side].players[x.playerOff])));
                // A player with two yellows must also be in the red card list.
                Assert.All(sideStats.ycIDs.Where(id => sideStats.ycInfo[id].Count == 2), id => Assert.Contains(id, sideStats.rcIDs));
                Assert.All(sideStats.rcIDs, id => Assert.True(match.teams[side].players[id].isSentOff));
            }
            Assert.Equal(stats["home"].score + stats["away"].score, goals);
            // Home player 2 ends the match with less fitness than the sheet gave him.
            Assert.True(stats["home"].playerStats[2].fitness < info.fixtureInfo.home.players[2].fitness);
            Assert.True(stats["home"].poss + stats["away"].poss < match.time);
            // The seed must give an eventful match, otherwise the per-side checks above pass on
            // empty lists.
            Assert.True(goals > 0 && stats["home"].shot + stats["away"].shot > 10 && stats.Values.Sum(s => s.ycIDs.Count + s.sub.Count) > 0);
        }

        [Fact]
        public void TheSameSeedGivesTheSameMatchAndAnotherSeedAnother() {
            Game game = TestGame.Start(1);
            Fixture fixture = LeagueFixture(game);
            // Each run is reduced to its engine states and ball movements; seed 3 is played twice
            // and seed 4 once.
            string[] runs = new[] { 3, 3, 4 }.Select(seed => string.Join("|", Play(fixture, seed).stateHistory.Select(s => s.engineState + s.ball.movement))).ToArray();
            Assert.Equal(runs[0], runs[1]);
            Assert.NotEqual(runs[0], runs[2]);
        }

        [Fact]
        public void ALevelCupTieGoesToExtraTimeThenAShootoutALevelLeagueMatchEndsAt90() {
            Game game = TestGame.Start(1);
            Fixture league = LeagueFixture(game), cup = LeagueFixture(game, CompetitionType.CUP);
            // First takes the lowest seed from 1 to 10 whose league match ends level and throws if
            // none of them does.
            int seed = Enumerable.Range(1, 10).First(s => { var t = Play(league, s).matchStats.teams; return t["home"].score == t["away"].score; });
            cMatch level = Play(league, seed);
            Assert.Equal(5400f, level.simTimeToMatchTime(level.time));
            Assert.Equal(0, level.matchStats.teams.Values.Sum(t => t.shootout));
            // the cup tie is the league match up to 90 minutes, then two halves of 15 with a break
            cMatch match = Play(cup, seed);
            // Index of the league match's last state, its full-time entry.
            int fullTime = level.stateHistory.Count - 1;
            // Up to 90 minutes the cup tie replays the league match state by state, so the same
            // seed gives the same play regardless of competition type.
            Assert.Equal(level.stateHistory.Take(fullTime).Select(s => s.engineState + s.ball.movement), match.stateHistory.Take(fullTime).Select(s => s.engineState + s.ball.movement));
            Assert.Equal((int)Enums.engineTypes.EXTRATIME, match.stateHistory[fullTime].engineState);
            // After 90 minutes exactly two states are half time or extra time: the start of extra
            // time and its break.
            Assert.Equal(2, match.stateHistory.Skip(fullTime).Count(s => s.engineState == (int)Enums.engineTypes.HALFTIME || s.engineState == (int)Enums.engineTypes.EXTRATIME));
            // 7200 s is 120 minutes.
            Assert.Equal(7200f, match.simTimeToMatchTime(match.time));
            Assert.Equal((int)Enums.engineTypes.FULLTIME, match.engineState);
            cTeamStats home = match.matchStats.teams["home"], away = match.matchStats.teams["away"];
            // still level after 120 minutes, the shoot-out decides it
            Assert.Equal(home.score == away.score, match.stateHistory.Any(s => s.engineState == (int)Enums.engineTypes.SHOOTOUT));
            // The shoot-out counts differ exactly when the score is level after 120 minutes.
            Assert.Equal(home.score == away.score, home.shootout != away.shootout);
        }

        [Fact]
        public void AShotOnTargetEndsInAGoalOrASave() {
            Game game = TestGame.Start(1);
            var outcomes = new List<int>();
            for (int seed = 1; seed <= 30; seed++) {
                cMatch match = Scene(game, seed);
                // With shot error off, every shot below is asserted to be on target.
                match.seController.debugNoShotError = true;
                cPlayer shooter = match.teams["home"].teamPos[10], keeper = match.teams["away"].teamPos[1];
                // The shooter stands half a metre behind the ball at (32, 4), and the keeper
                // stands 19 m further along x, centred on y 0.
                Place(shooter, 31.5f, 4f);
                Place(keeper, 50.5f, 0f);
                match.ball.kick(new p3d(new v3d(32f, 4f, 0f), new v3d(0f, 0f, 0f)), false, false);
                match.teamInPlay = "home";
                // The ball is at rest and the home shooter has it, the state shoot reads.
                match.playerOnBall = shooter.playerNum;
                cPlayResult res = shooter.shoot(new Dictionary<string, object>());
                Assert.True((bool)res.engineStateInfo["shotOnTarget"]);
                outcomes.Add(res.engineState);
            }
            Assert.All(outcomes, s => Assert.Contains(s, new[] { (int)Enums.engineTypes.GOAL, (int)Enums.engineTypes.SAVE, (int)Enums.engineTypes.FREEBALL, (int)Enums.engineTypes.CROSSBAR }));
            // Over the 30 seeds at least one shot must score and at least one must be stopped.
            Assert.Contains((int)Enums.engineTypes.GOAL, outcomes);
            Assert.Contains(outcomes, s => s == (int)Enums.engineTypes.SAVE || s == (int)Enums.engineTypes.FREEBALL);
        }

        [Fact]
        public void OnAChippedPenaltyTheKeeperDivesBeyondTheShotsLastLowPoint() {
            Game game = TestGame.Start(1);
            int wrongWay = 0;
            for (int seed = 1; seed <= 6; seed++) {
                cMatch match = Scene(game, seed);
                cPlayer keeper = match.teams["away"].teamPos[1];
                // Positions are multiplied by the home team's goal direction, so the setup holds
                // at either end.
                int dir = match.teams["home"].goalDirection;
                Place(keeper, 51.5f * dir, 0f);
                // from the spot, over 2.8 on its way and under the bar into the goal's negative side
                p3d chip = p3d.aimAt(new v3d(41f * dir, 0f, 0f), new v3d(52f * dir, -2.5f, 1.2f), 0f, 0.95f, 0f, 0.1f, 0.2f);
                match.ball.kick(chip, false, false);
                // Points are sampled every 0.0333 s, thirty per second.
                v3d[] pts = chip.genPoints(match.ball, 6, 0.0333333f, false);
                List<int> low = p3d.prunePoints(pts, match.ball.posListLength);
                // If every index had been kept in order, the last would equal Count - 1; this
                // checks that some points were pruned.
                Assert.NotEqual(low.Count - 1, low.Last());
                var res = new cPlayResult();
                // The keeper dives on the collided points; a dive the other way is marked by a
                // wrongWay key in the result.
                keeper.checkDive(p3d.collidePoints(pts, match.ball, match.ball.posListLength, true, 0.0333333f, 0), res, dir, low, 0.0333333f, true, true);
                bool wrong = res.engineStateInfo.ContainsKey("wrongWay");
                wrongWay += wrong ? 1 : 0;
                float vy = pts[low.Last()].vy * (wrong ? -1f : 1f);
                float reach = 1f + 3f * (1f - keeper.getCurrentAttributes().savingPenalties);
                // Expected stop y is the last low point's y, sign flipped for a wrong-way dive,
                // pushed outward by reach. With savingPenalties 0.6, reach is 1 + 3 * 0.4 = 2.2,
                // so y -2.5 gives -4.7, checked to two decimals.
                Assert.Equal(vy + Math.Sign(vy) * reach, keeper.getPosition(keeper.run.stop).vy, 2);
            }
            // At most five of the six dives go the wrong way.
            Assert.InRange(wrongWay, 0, 5);
        }

        [Fact]
        public void ABouncingBallIsControlledTowardGoalAndAwayFromTheNearestOpponent() {
            Game game = TestGame.Start(1);
            cMatch match = Scene(game, 4);
            cPlayer player = match.teams["home"].teamPos[9];
            int dir = player.team.goalDirection;
            // Full control, so the touch direction comes from the placement rather than a poor
            // first touch.
            player.attributes.control = 1f;
            Place(player, 0f, 0f);
            // The opponent stands 5 m behind him, against his goal direction.
            Place(match.teams["away"].teamPos[4], -5f * dir, 0f);
            match.prevAction = (int)Enums.actionTypes.PASS;
            match.prevEngineState = (int)Enums.engineTypes.PLAY;
            // The previous action, previous state and empty state info are set, as
            // checkBallControl reads them.
            match.engineStateInfo = new Dictionary<string, object>();
            // The ball is 1.5 m up, moving 2 per second toward his own end.
            match.ball.kick(new p3d(new v3d(0f, 0f, 1.5f), new v3d(-2f * dir, 0f, 0f)), false, false);
            v3d touch = (v3d)player.checkBallControl()["velocity"];
            // The touch goes toward goal, which is also away from the opponent.
            Assert.True(touch.vx * dir > 0f);
        }

        [Fact]
        public void AFoulMayBringAFreeKickAPenaltyOrACardASecondYellowSendsOff() {
            Game game = TestGame.Start(1);
            cMatch match = Scene(game, 2);
            cPlayer tackled = match.teams["home"].teamPos[9], tackler = match.teams["away"].teamPos[4];
            // A tackler with no tackling skill gives many fouls over the loop.
            tackler.attributes.tackling = 0f;
            var states = new List<int>();
            for (int i = 0; i < 300; i++) {
                // The first 150 tries foul at x 10 and the rest at x 45; the tackler is always 0.5
                // m further along x.
                float x = i < 150 ? 10f : 45f;
                Place(tackled, x, 0f);
                Place(tackler, x + 0.5f, 0f);
                // From try 200 the tackler already has a yellow card at 600, so any further card
                // must be a second yellow.
                if (i == 200) match.teams["away"].squad.yellowCards[tackler.playerNum - 1].Add(600f);
                cPlayResult res = tackled.checkFoul(tackler, tackled, tackleTypes.SLIDE);
                if (res == null) continue;
                // An injury wraps the foul's own state and info under foulEs and foulEsi; they are
                // unwrapped so both cases are checked alike.
                var info = res.engineState == (int)Enums.engineTypes.INJURY ? (Dictionary<string, object>)res.engineStateInfo["foulEsi"] : res.engineStateInfo;
                int state = res.engineState == (int)Enums.engineTypes.INJURY ? (int)res.engineStateInfo["foulEs"] : res.engineState;
                // Whether or not a card is pending, the restart must be a free kick at x 10 and a
                // penalty at x 45.
                Assert.Equal(state == (int)Enums.engineTypes.CARD_PENDING ? (int)info["kickState"] : state, i < 150 ? (int)Enums.engineTypes.FREEKICK : (int)Enums.engineTypes.PENALTY);
                // Card states from try 200 on get 1000 added, separating cards before and after
                // the added yellow.
                if (state == (int)Enums.engineTypes.CARD_PENDING) states.Add((int)info["cardState"] + (i < 200 ? 0 : 1000));
                else states.Add(state);
            }
            Assert.Contains((int)Enums.engineTypes.FREEKICK, states);
            Assert.Contains((int)Enums.engineTypes.PENALTY, states);
            Assert.Contains((int)Enums.engineTypes.YELLOW, states);
            Assert.Contains(1000 + (int)Enums.engineTypes.SECOND_YELLOW, states);
            Assert.DoesNotContain(1000 + (int)Enums.engineTypes.YELLOW, states);
            // Before the added yellow no second yellow is shown, and after it no plain yellow is.
            Assert.DoesNotContain((int)Enums.engineTypes.SECOND_YELLOW, states);
        }

        [Fact]
        public void APassCutOutOnItsLineGoesToTheOtherSide() {
            Game game = TestGame.Start(1);
            cMatch match = Scene(game, 3);
            // With pass error off, the ball follows the straight line from passer to receiver.
            match.seController.debugNoPassError = true;
            cPlayer passer = match.teams["home"].teamPos[6], receiver = match.teams["home"].teamPos[10], cutter = match.teams["away"].teamPos[7];
            Place(passer, 0f, 0f);
            Place(receiver, 20f, 0f);
            // The cutter stands half a metre off the line from (0, 0) to (20, 0), so the pass is
            // intercepted.
            Place(cutter, 9f, 0.5f);
            match.ball.kick(new p3d(new v3d(0.5f, 0f, 0f), new v3d(0f, 0f, 0f)), false, false);
            cPlayResult res = passer.pass(new Dictionary<string, object> { { "kickReceiver", receiver }, { "kickType", new cRange(6f, 20f) }, { "alongGround", true } });
            Assert.Equal("away", res.teamInPlay);
            Assert.Equal(cutter.playerNum, res.playerOnBall);
            Assert.Equal(4, res.action);

            // Moved 12 m off the line, the cutter no longer reaches the pass and the receiver gets
            // it.
            Place(cutter, 9f, 12f);
            match.ball.kick(new p3d(new v3d(0.5f, 0f, 0f), new v3d(0f, 0f, 0f)), false, false);
            res = passer.pass(new Dictionary<string, object> { { "kickReceiver", receiver }, { "kickType", new cRange(6f, 20f) }, { "alongGround", true } });
            Assert.Equal("home", res.teamInPlay);
            Assert.Equal(receiver.playerNum, res.playerOnBall);

            // a space ball along the ground to a team-mate is no backpass
            match.ball.kick(new p3d(new v3d(0.5f, 0f, 0f), new v3d(0f, 0f, 0f)), false, false);
            res = passer.spaceBallAlongGround(new Dictionary<string, object> { { "passPos", new v3d(20f, 0f, 0f) }, { "radius", 0f } });
            Assert.Equal("home", res.teamInPlay);
            Assert.False(res.backpass);

            // a lofted pass given its speeds is kicked within them
            Place(receiver, 30f, 0f);
            match.ball.kick(new p3d(new v3d(0.5f, 0f, 0f), new v3d(0f, 0f, 0f)), false, false);
            passer.pass(new Dictionary<string, object> { { "kickReceiver", receiver }, { "kickType", new cRange(24f, 28f) } });
            // With no alongGround entry the pass is lofted, and the ball's first velocity must lie
            // in the 24 to 28 range, with 0.01 tolerance.
            Assert.InRange(v3d.length(match.ball.getVelocity(0)), 23.99f, 28.01f);
        }
    }
}
