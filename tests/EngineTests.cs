using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using Xunit;
using Xunit.Abstractions;

namespace Tests {
    public class EngineTests {
        readonly ITestOutputHelper output;
        public EngineTests(ITestOutputHelper output) { this.output = output; }

        static Fixture LeagueFixture(Game game) {
            short home = Game.GetCurrentUserClubID();
            short away = ClubPlayer.GetPlayers(home).Count > 0 ? game.g_ClubData.Keys.First(c => c != home && Club.GetLeagueDataId(c) == Club.GetLeagueDataId(home)) : (short)0;
            return new Fixture(game.CurrentDate, home, away, (int)CompetitionType.NATIONAL, Club.GetLeagueDataId(home), Club.GetAssociationID(home), Club.GetStadiumDataID(home));
        }

        [Fact]
        public void Debug1() {
            Game game = TestGame.Start(1);
            Fixture f = LeagueFixture(game);
            var fi = Game.BuildFixInfo(f);
            SeController driver = new SeController { seFixInfo = fi, g_matchday_nextfix = f, seed = 1 };
            driver.sm = new cSoccerEngine(1, driver);
            driver.initMatch(fi);
            cMatch m = driver.sm.match;
            float time = 0;
            try {
            while (m.engineState != 210) {
                time += 1f;
                time = m.update(time, 1f, true);
                foreach (var t in m.teams.Values) foreach (var p in t.teamPos.Values) { var q = p.getPosition(0); if (float.IsNaN(q.vx)) throw new Exception("nan " + t.homeAway + p.playerNum); }
            }
            } catch (Exception e) {
                output.WriteLine(e.ToString());
                foreach (var s in m.stateHistory.Skip(m.stateHistory.Count - 12)) output.WriteLine($"{s.time} {s.engineState} {s.ball.movement}");
                output.WriteLine(m.debugAction + " prevAction " + m.prevAction + " " + m.teamInPlay + m.playerOnBall);
                throw;
            }
        }

        [Fact]
        public void Scratch() {
            Game game = TestGame.Start(1);
            Fixture f = LeagueFixture(game);
            var sw = System.Diagnostics.Stopwatch.StartNew();
            cMatch.dbg.Clear();
            for (int seed = 1; seed <= 20; seed++) {
                cMatch m = Game.PlayFixtureOnEngine(f, Game.BuildFixInfo(f), seed);
                var h = m.matchStats.teams["home"]; var a = m.matchStats.teams["away"];
                output.WriteLine($"{seed}: {h.score}-{a.score} shots {h.shot}/{h.shotot} {a.shot}/{a.shotot} corners {h.corner} {a.corner} poss {h.poss:F0} {a.poss:F0} yc {h.ycIDs.Count} {a.ycIDs.Count} rc {h.rcIDs.Count} {a.rcIDs.Count} inj {h.injIDs.Count} {a.injIDs.Count} subs {h.sub.Count} {a.sub.Count} states {m.stateHistory.Count} t {m.time:F0} ms {sw.ElapsedMilliseconds}");
            }
            foreach (var kv in cMatch.dbg.OrderBy(k => k.Key)) output.WriteLine($"{kv.Key}: {kv.Value / 20.0:F1}");
        }
    }
}
