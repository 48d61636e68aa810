/*
 * Checks manager points end to end. Matches are played through the top bar's Continue and
 * FinishMatchday with hand-set scores, points are given directly with AwardManagerPoints, and a
 * season and a cup final are closed with BringSeasonsUpToDate and Cup.NextDay. Each result is
 * checked on the managed profile, on the server customer's weekly and total counts, and on screen
 * texts. The Engine collection keeps xUnit from running these facts in parallel with each other.
 * Me waits for the start to register the customer, and PlayMatch plays the managed club's next
 * match with the scores given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests {
    // Manager points: a won match or competition gives them, the server adds them up, levels give their rewards.
    [Collection("Engine")]
    public class ManagerPointsTests {
        // The customer the start registered with the server.
        static Customer Me() {
            while (!PlayerPrefs.HasKey("prefservercid")) EngineHost.Frame();
            // The loop runs frame by frame until the start has stored the customer id, which
            // happens after TestGame.Start returns.
            return GameServer.GetCustomer(int.Parse(PlayerPrefs.GetString("prefservercid")));
        }

        // Full time of the managed club's next match with the managed side scoring managedGoals, the other side otherGoals.
        static void PlayMatch(Game game, int managedGoals, int otherGoals) {
            // Continue sets up the next match day. One frame later g_matchday_nextfix and
            // g_fixInfo describe the managed club's match.
            TestGame.Click("OverlayCanvas/TopBar/Continue");
            EngineHost.Frames(1);
            // The first club id is the home side, so this tells which side's score is the managed
            // club's.
            bool home = game.g_matchday_nextfix.clubid[0] == Game.GetCurrentUserClubID();
            // The stats start from the fixture info and only the two scores are set, so points
            // depend on the result alone.
            cMatchStats stats = new cMatchStats(game.g_fixInfo.fixtureInfo);
            stats.teams[home ? "home" : "away"].score = managedGoals;
            stats.teams[home ? "away" : "home"].score = otherGoals;
            // cMatchSetup(18) is passed just as in the other match facts.
            game.FinishMatchday(stats, new cMatchSetup(18));
            // The cap of 1000 frames keeps the wait bounded while the game returns to the home
            // screen and hands out rewards.
            for (int i = 0; i < 1000 && game.ReturningFromMatchday; i++) EngineHost.Frame();
        }

        [Fact]
        public void AWonMatchGivesManagerPointsShownInAToastWhenTheHomeScreenIsBack() {
            Game game = TestGame.Start(3);
            Customer me = Me();
            PlayMatch(game, 2, 1);
            // The reward modal is instantiated from its prefab, so it is found under its "(Clone)"
            // name.
            Transform panel = GameObject.Find("XpRewardModal(Clone)").transform.Find("BottomPanel/RewardsPanel");
            Assert.Equal("Match won", panel.Find("ManagerReason").GetComponent<Text>().text);
            Assert.Equal("25", panel.Find("ManagerPointsAmount").GetComponent<Text>().text);
            Assert.Equal(Constants.Screens.CLUB_OVERVIEW, UI.GetInstance().g_currentscreen);
            Assert.Equal(25, game.ManagedProfile.ManagerPoints);
            // The server adds the win to both the weekly and the total count, 25 each from zero.
            Assert.Equal((25, 25), (me.WeeklyManagerPoints, me.TotalManagerPoints));
            Assert.Empty(TestGame.Exceptions());
        }

        [Fact]
        public void ADrawGivesNoPoints() {
            Game game = TestGame.Start(3);
            PlayMatch(game, 1, 1);
            // No reward means ModalController gets no child modal.
            Assert.Equal(0, GameObject.Find("ModalController").transform.childCount);
            Assert.Equal(0, game.ManagedProfile.ManagerPoints);
        }

        [Fact]
        public void PassingALevelGivesItsClubPointsAndCreditsOnce() {
            Game game = TestGame.Start();
            Customer me = Me();
            GameServer.SetCredits(me.Id, 40);
            // Starting at 75, two wins of 25 reach 100 and then 125, so level 2 is crossed by the
            // first award only.
            game.ManagedProfile.ManagerPoints = 75;
            int clubPoints = game.ClubPoints;
            game.AwardManagerPoints(Constants.CONST_MANAGER_REWARD_WIN_MATCH);
            game.AwardManagerPoints(Constants.CONST_MANAGER_REWARD_WIN_MATCH);
            EngineHost.Frames(2);
            // 100 points reach level 2: 5 club points and 25 credits, not given again at 125.
            Assert.Equal(2, game.GetManagerLevel());
            Assert.Equal(clubPoints + 5, game.ClubPoints);
            // The credits start at 40, so 65 means one reward of 25.
            Assert.Equal(65, me.Credits);
            // The game's credit count has to match the server's after the frames.
            Assert.Equal(me.Credits, game.SMCredits);
            // The Club menu and its Manager tab show the level and the point total from the
            // profile.
            TestGame.Click("OverlayCanvas/SideBar/Menu/Panel/Club");
            TestGame.Click("OverlayCanvas/SideBar/ClubTabs/ManagerTab");
            Assert.Equal("2", TestGame.Text("GameCanvas/managerScreen/ManagerLevel"));
            Assert.Equal("125", TestGame.Text("GameCanvas/managerScreen/ManagerPoints"));
        }

        [Fact]
        public void ALeagueTitleAndACupFinalGiveTheTrophyPoints() {
            Game game = TestGame.Start(1);
            Customer me = Me();
            short managed = Game.GetCurrentUserClubID();
            // In every national fixture the managed club plays it gets 3 goals. All national
            // fixtures get a 50/50 possession, the mark these tests use for a played game, so the
            // season counts as complete.
            foreach (Fixture f in game.g_season.Schedule.schedule.SelectMany(s => s.Fixtures).Where(f => f.competitiontype == (int)CompetitionType.NATIONAL)) {
                if (f.clubid.Contains(managed)) f.score[Array.IndexOf(f.clubid, managed)] = 3;
                f.possession[0] = f.possession[1] = 50;
            }
            // Moving the clock to here and calling BringSeasonsUpToDate closes the season. The
            // title gives exactly one award, CONST_MANAGER_REWARD_WON_TROPHY, worth 100 points.
            game.CurrentDate = new DateTime(2019, 8, 1, 1, 0, 0);
            game.BringSeasonsUpToDate();
            EngineHost.Frames(2);
            Assert.Equal(100, game.ManagedProfile.ManagerPoints);
            Assert.Same(Constants.CONST_MANAGER_REWARD_WON_TROPHY, game.ManagerPointAwards.Single());
            Assert.Equal(100, me.TotalManagerPoints);

            // A cup final won by the managed club gives them again.
            Cup cup = game.g_season.GetCup(game.ManagedCountry, 0);
            // The cup is cut down to this one tie with nobody through yet, so the tie's winner
            // decides the cup.
            Fixture final = cup.Ties[0];
            cup.Ties = new List<Fixture> { final };
            cup.ClubsThrough.Clear();
            // The managed club is put in as the away side and wins 0-1. This shows a cup is
            // credited whichever side the managed club plays.
            final.clubid[1] = managed;
            final.score = new[] { 0, 1 };
            final.possession = new byte[] { 50, 50 };
            // NextDay settles the played tie. The winner becomes Winner and the trophy award lifts
            // the server total from 100 to 200.
            cup.NextDay(game.g_season.Schedule, game.CurrentDate);
            EngineHost.Frames(2);
            Assert.Equal(managed, cup.Winner);
            Assert.Equal(200, me.TotalManagerPoints);
        }
    }
}
