/*
 * Drives seasons forward by writing results straight into fixtures and then calling the game's own
 * advance methods, checking what the real classes do at season rollover, in cup and continental
 * draws and stages, and in the inbox. RollOver, ContinueFrom, PlayUpTo and ContinueTo prepare
 * results and move the date. For ContinueFrom and PlayUpTo a fixture whose home possession is
 * still 0 is unplayed, and setting possession to 50/50 is how they mark one played. The class is
 * in the Engine test collection, whose tests xUnit does not run in parallel with one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using UnityEngine;
using Xunit;

namespace Tests {
    // Season rollover, the cups' and continental competitions' draws and stages, and the inbox, through the real classes.
    [Collection("Engine")]
    public class SeasonTests {
        /// <summary>
        /// Enumeration is deferred, so the fixtures are read when the result is enumerated, from
        /// the season current at the call.
        /// </summary>
        static IEnumerable<Fixture> Fixtures(Game game, CompetitionType type) {
            return game.g_season.Schedule.schedule.SelectMany(s => s.Fixtures).Where(f => f.competitiontype == (int)type);
        }

        /// <summary>
        /// Whole years on a day: for a birth on 10 Sep 2001 and a day of 1 Aug 2019, the raw
        /// difference is 18 but the 2019 birthday is still ahead, so the result is 17.
        /// </summary>
        static int Age(PlayerData player, DateTime day) {
            int age = day.Year - player.DateOfBirth.Year;
            return player.DateOfBirth.AddYears(age) > day ? age - 1 : age;
        }

        // A new game whose first season's league fixtures are all played, moved into the next
        // season's start month and brought up to date; finals are the tables it ended with.
        static Game RollOver(out Dictionary<int, List<short>> finals) {
            Game game = TestGame.Start(1);
            foreach (Fixture f in Fixtures(game, CompetitionType.NATIONAL)) {
                // A fixed result from the two club IDs, 0 to 3 home goals and 0 to 2 away; clubs 3
                // and 5 give (21 + 5) % 4 = 2 and (15 + 3) % 3 = 0, a 2-0.
                f.score[0] = (f.clubid[0] * 7 + f.clubid[1]) % 4;
                f.score[1] = (f.clubid[1] * 3 + f.clubid[0]) % 3;
                f.possession[0] = f.possession[1] = 50;
            }
            Helpers.calculateTableEntries();
            // Final standings per league data ID in table order: each position's slot through
            // ClubIX, then that slot's club ID through ClubID.
            finals = game.g_season.Leagues.ToDictionary(l => l.LeagueDataID, l => l.ClubIX.Select(slot => l.ClubID[slot]).ToList());
            // 1 August 2019 at 01:00 lies in the next season's start month, so the caller's
            // BringSeasonsUpToDate performs the rollover.
            game.CurrentDate = new DateTime(2019, 8, 1, 1, 0, 0);
            return game;
        }

        [Fact]
        public void RolloverInTheStartMonthClosesTheSeasonAndStartsTheNext() {
            Game game = RollOver(out Dictionary<int, List<short>> finals);
            short managed = Game.GetCurrentUserClubID();
            // Four seasons already counted, so this rollover completes the fifth and triggers the
            // fifth-season events checked below.
            game.NumSeasonsPlayedThisSave = 4;
            // A September 2018 team of the month with players 1 and 2, whose summary must open the
            // new message.
            game.g_TeamOfTheMonth[2018] = new TeamOfTheMonth { Months = { { 9, new List<int> { 1, 2 } } } };
            string totm = "September: " + Player.GetName(1, true) + ", " + Player.GetName(2, true);
            // Snapshots before the rollover: each player's age on the day, the PlayerDataID each
            // player ID points at, each club's squad size and how many players hold each potential
            // in the allocation guide.
            Dictionary<int, int> ages = game.g_PlayerData.ToDictionary(p => p.Key, p => Age(p.Value, game.CurrentDate));
            Dictionary<int, int> dataIds = game.g_PlayerData.ToDictionary(p => p.Key, p => p.Value.PlayerDataID);
            Dictionary<short, int> squads = game.g_ClubPlayer.ToDictionary(c => c.Key, c => c.Value.NumPlys);
            Dictionary<byte, int> potentials = Constants.CONST_POTENTIAL_RATING_ALLOCATION_GUIDE.Keys.ToDictionary(p => p, p => game.g_PlayerData.Values.Count(d => d.Potential == p));

            game.BringSeasonsUpToDate();

            // The finished season's log, the managed club's history, promotion and relegation.
            Assert.Equal(finals[1], Season.CreateOrGetSeasonLog(1, "2018").FinalTables[1]);
            SeasonHistory history = game.ManagedProfile.CareerHistory[managed].seasonHistory["2018"];
            Assert.Equal(1, history.LeagueDataID);
            // LeaguePosition is counted from 1, so index 0 in the final table is position 1.
            Assert.Equal(finals[1].IndexOf(managed) + 1, history.LeaguePosition);
            Assert.True(game.ManagedProfile.CareerHistory[managed].seasonHistory.ContainsKey("2019"));
            // Everything after league 1's first eight goes down and league 2's top two come up;
            // the new league 1 is the old one without the former and with the latter.
            List<short> down = finals[1].Skip(8).ToList(), up = finals[2].Take(2).ToList();
            Assert.All(down, c => Assert.Equal(2, Club.GetLeagueDataId(c)));
            Assert.All(up, c => Assert.Equal(1, Club.GetLeagueDataId(c)));
            Assert.Equal(finals[1].Except(down).Concat(up).OrderBy(c => c), game.g_LeagueData[1].ClubIDs.OrderBy(c => c));

            // The new season: its log, fixtures (with the promoted clubs), empty tables.
            Assert.Equal("2019", game.g_season.SeasonID);
            Assert.All(game.ChosenCountries, a => Assert.True(Season.SeasonLogExists(a, "2019")));
            DateTime start = Association.GetSeasonStartDate(1, "2019");
            Assert.All(Fixtures(game, CompetitionType.NATIONAL), f => Assert.True(f.Time >= start));
            // The promoted club has 18 fixtures in league 1, so the new fixtures were built after
            // promotion.
            Assert.Equal(18, Fixtures(game, CompetitionType.NATIONAL).Count(f => f.clubid.Contains(up[0])
                && f.competitionid == 1));
            // Summing GamesPld over all leagues gives 0, so every table restarts empty.
            Assert.Equal(0, game.g_season.Leagues.Sum(l => l.GamesPld.Sum()));

            // The message, the counters and the fifth-season events.
            Assert.Contains(game.ManagedClub[0].messages, m => m.Type == (int)MessageId.EVENT_TEAM_OF_THE_MONTH && m.FullText.StartsWith(totm));
            Assert.Equal(5, game.NumSeasonsPlayedThisSave);
            // Both analytics log lines for the fifth completed season must appear in
            // EngineHost.Log.
            Assert.Contains(EngineHost.Log, l => l.StartsWith("[Analytics stand-in] FifthSeasonComplete"));
            Assert.Contains(EngineHost.Log, l => l.StartsWith("[AppsFlyer stand-in] FifthSeasonComplete"));

            // Retirements: none below the decline table's ages, all above them; young players in
            // their places, the squads as big as before, the potentials within the guide.
            List<int> respawned = dataIds.Keys.Where(id => game.g_PlayerData[id].PlayerDataID != dataIds[id]).ToList();
            Assert.NotEmpty(respawned);
            // Everyone over 34 is replaced and no one under 25 is; between those ages either
            // outcome passes.
            Assert.All(ages.Where(a => a.Value > 34), a => Assert.Contains(a.Key, respawned));
            Assert.All(ages.Where(a => a.Value < 25), a => Assert.DoesNotContain(a.Key, respawned));
            Assert.All(respawned, id => Assert.Equal(17, Age(game.g_PlayerData[id], game.CurrentDate)));
            // Squad sizes per club equal the snapshot, so each retirement is filled.
            Assert.Equal(squads, game.g_ClubPlayer.ToDictionary(c => c.Key, c => c.Value.NumPlys));
            // At least one replacement has a guide potential, and each guide potential's count
            // afterwards is at most the larger of the guide value and the count before; a guide
            // value of 10 with 14 held before allows up to 14.
            Assert.Contains(respawned, id => potentials.ContainsKey(game.g_PlayerData[id].Potential));
            foreach (KeyValuePair<byte, byte> guide in Constants.CONST_POTENTIAL_RATING_ALLOCATION_GUIDE) {
                Assert.True(game.g_PlayerData.Values.Count(d => d.Potential == guide.Key) <= Math.Max(guide.Value, potentials[guide.Key]));
            }

            // Continental competitions: qualified from the finished tables, drawn once.
            List<short> top4 = game.ChosenCountries.SelectMany(a => Season.CreateOrGetSeasonLog(a, "2018").FinalTables[Association.GetTopDivision(a).LeagueDataID].Take(4)).ToList();
            ContinentalComp cl = game.g_continentalCompetitions[(int)ContinentalCompetitionId.CHAMPIONS_LEAGUE];
            Assert.Equal("2019", cl.SeasonID);
            Assert.Equal(ContinentalCompStatus.GroupStage, cl.Status);
            Assert.Equal(top4.OrderBy(c => c), cl.Groups.SelectMany(g => g).OrderBy(c => c));
            Assert.All(cl.Groups, g => Assert.Equal(4, g.Count));
            List<Fixture> clFixtures = Fixtures(game, CompetitionType.CONTINENTAL).Where(f => f.competitionid == cl.competitionid).ToList();
            // 48 group fixtures, each on a Tuesday once an hour is taken off its time, the first
            // in the competition's startmonth.
            Assert.Equal(48, clFixtures.Count);
            Assert.All(clFixtures, f => Assert.Equal(DayOfWeek.Tuesday, f.Time.AddHours(-1).DayOfWeek));
            Assert.Equal(cl.startmonth, clFixtures.Min(f => f.Time).Month);
            ContinentalComp el = game.g_continentalCompetitions[(int)ContinentalCompetitionId.EUROPA_LEAGUE];
            // The Europa League is still in qualifying: 8 clubs already in its groups and 4
            // entries in Ties, none of its clubs shared with the Champions League.
            Assert.Equal(ContinentalCompStatus.Qualifiers, el.Status);
            Assert.Equal(8, el.GroupClubs.Count);
            Assert.Equal(4, el.Ties.Count);
            Assert.Empty(el.Clubs.Intersect(cl.Clubs));
            // Running the continental setup again from two hours earlier with 8 leaves the same
            // Champions League fixtures in the same order and the season ID unchanged, so the draw
            // is made only once.
            Game.ReInitialiseContinentalCompetitions(game.CurrentDate.AddHours(-2), 8);
            Assert.Equal(clFixtures, Fixtures(game, CompetitionType.CONTINENTAL).Where(f => f.competitionid == cl.competitionid));
            Assert.Equal("2019", el.SeasonID);
        }

        [Fact]
        public void SecondLegsAreDecidedOnAggregateThenAwayGoalsThenPenalties() {
            Game game = RollOver(out _);
            game.BringSeasonsUpToDate();
            ContinentalComp el = game.g_continentalCompetitions[(int)ContinentalCompetitionId.EUROPA_LEAGUE];
            Fixture first = el.Ties[0], second = el.Ties[1];
            // Ties[1] is the return leg of Ties[0], with the sides swapped.
            Assert.Equal(first.clubid.Reverse(), second.clubid);
            Assert.False(EngineQuick.IsContinentalSecondLeg(first).isSecondLeg);
            // Legs of 1-0 and 1-0 make 1-1 on aggregate with no away goal for either side, so a
            // shoot-out is required and away goals decide nothing.
            first.score = new[] { 1, 0 };
            second.score = new[] { 1, 0 };
            EngineQuick.ContinentalSecondLegDetails details = EngineQuick.IsContinentalSecondLeg(second);
            Assert.True(details.isSecondLeg);
            Assert.Same(first, details.firstLegFix);
            Assert.True(details.penaltiesRequired);
            Assert.False(details.awayGoalWin);
            // A 2-1 second leg makes 2-2 on aggregate, but the first leg's home side scored one
            // away goal to none, so away goals decide and no shoot-out is needed.
            second.score = new[] { 2, 1 };
            details = EngineQuick.IsContinentalSecondLeg(second);
            Assert.True(details.awayGoalWin);
            Assert.False(details.penaltiesRequired);
            // A 0-0 second leg leaves the first leg's 1-0 to decide on aggregate, needing neither
            // rule.
            second.score = new[] { 0, 0 };
            details = EngineQuick.IsContinentalSecondLeg(second);
            Assert.False(details.awayGoalWin || details.penaltiesRequired);
            Assert.Equal(el.name, Helpers.getCompetitionName(second.competitiontype, second.competitionid, second.countryid));
        }

        // Gives every game up to the day of the managed club's first league game two days or more
        // after from a result by hand (that game's too), then Continue moves the game on to it over
        // its last two days.
        static void ContinueFrom(Game game, DateTime from, Func<Fixture, int[]> score) {
            List<Fixture> all = game.g_season.Schedule.schedule.SelectMany(s => s.Fixtures).ToList();
            // The managed club's earliest national fixture at least two days after from is the
            // target.
            Fixture next = all.Where(f => f.Time >= from.AddDays(2) && f.competitiontype == (int)CompetitionType.NATIONAL &&
                f.clubid.Contains(Game.GetCurrentUserClubID())).OrderBy(f => f.Time).First();
            // Only fixtures still unplayed get the result, so those already marked played keep
            // theirs.
            foreach (Fixture f in all.Where(f => f.Time.Date <= next.Time.Date && f.possession[0] == 0)) {
                f.score = score(f);
                f.possession = new byte[] { 50, 50 };
            }
            // Starting two days before the target day at midnight makes ContinueToNextFixture
            // advance over those days, running date-driven work such as draws, up to that fixture.
            game.CurrentDate = next.Time.Date.AddDays(-2);
            game.ContinueToNextFixture();
        }

        static int[] HigherIdWins(Fixture f) {
            // The side with the higher club ID wins, 1-0 or 0-1; clubs 4 and 9 give {0, 1}, an
            // away win for 9, so the highest ID goes through every round.
            return f.clubid[0] > f.clubid[1] ? new[] { 1, 0 } : new[] { 0, 1 };
        }

        [Fact]
        public void ACupsNextRoundIsDrawnFromItsWinnersAndByesAMonthOnUpToTheFinal() {
            Game game = TestGame.Start(1);
            Cup cup = game.g_season.GetCup(game.ManagedCountry, 0);
            List<Fixture> first = cup.Ties;
            // A level tie goes to its shoot-out's winner.
            first[0].pen = new[] { 2, 4 };
            // Round-two clubs: the byes in ClubsThrough plus each tie's winner, which is the away
            // side of tie 0 after its 2-4 shoot-out and the home side of every other tie, each won
            // 1-0.
            List<short> through = cup.ClubsThrough.Concat(first.Select(f => f == first[0] ? f.clubid[1] : f.clubid[0])).ToList();
            ContinueFrom(game, first[0].Time.Date.AddDays(1), f => f == first[0] ? new[] { 1, 1 } : new[] { 1, 0 });

            // After round one the cup is in round 2 with its draw already made.
            Assert.Equal(2, cup.Round);
            Assert.False(cup.DrawIsDue);
            Assert.Equal(through.OrderBy(c => c), cup.Ties.SelectMany(f => f.clubid).OrderBy(c => c));
            // All round-two ties fall on one date, a Wednesday in the month after round one.
            Assert.Single(cup.Ties.Select(f => f.Time.AddHours(-1).Date).Distinct());
            Assert.Equal((DayOfWeek.Wednesday, first[0].Time.Month + 1), (cup.Ties[0].Time.AddHours(-1).DayOfWeek, cup.Ties[0].Time.Month));
            // No club of the round plays another game that day.
            Assert.All(Fixtures(game, CompetitionType.CUP).Where(f => f.Time.Date == cup.Ties[0].Time.Date && !cup.Ties.Contains(f)),
                f => Assert.Empty(f.clubid.Intersect(through)));

            while (cup.Winner == 0) ContinueFrom(game, cup.Ties[0].Time.Date.AddDays(1), HigherIdWins);
            Assert.Equal(5, cup.Round);
            Assert.Equal(cup.Ties.Single().clubid.Max(), cup.Winner);
            // With the higher ID always winning, the winner is the highest ID among the round-two
            // clubs.
            Assert.Equal(through.Max(), cup.Winner);
        }

        [Fact]
        public void ContinentalTiesAndGroupsSendTheirWinnersToTheNextStageUpToAFinal() {
            Game game = RollOver(out _);
            game.BringSeasonsUpToDate();
            ContinentalComp el = game.g_continentalCompetitions[(int)ContinentalCompetitionId.EUROPA_LEAGUE];
            // ToArray fixes the qualifier legs as they are now; later stages add to el.Ties, with
            // StageStart marking where the current stage begins.
            Fixture[] legs = el.Ties.ToArray();
            // Level on aggregate and away goals, the second leg's shoot-out decides; level on
            // aggregate, the away goals do.
            legs[0].score = legs[1].score = new[] { 1, 0 };
            // Legs 0 and 1 share one 1-0 score array; the return leg's 3-4 shoot-out sends its
            // away side, legs[0]'s home club, through.
            legs[1].pen = new[] { 3, 4 };
            // Legs 2 and 3 finish 2-1 and 1-0, 2-2 on aggregate; legs[3]'s home side scored the
            // only away goal, in legs[2], so it goes through.
            legs[2].score = new[] { 2, 1 };
            legs[3].score = new[] { 1, 0 };
            foreach (Fixture f in legs) f.possession = new byte[] { 50, 50 };
            // The group clubs are the eight placed directly plus the two qualifier winners worked
            // out above.
            List<short> groupClubs = el.GroupClubs.Concat(new[] { legs[0].clubid[0], legs[3].clubid[0] }).ToList();
            // Re-reads the Europa League's fixtures at each call, since later stages add fixtures.
            Func<IEnumerable<Fixture>> elFixtures = () => Fixtures(game, CompetitionType.CONTINENTAL).Where(f => f.competitionid == el.competitionid);
            ContinueFrom(game, legs[3].Time.Date.AddDays(1), HigherIdWins);

            Assert.Equal(ContinentalCompStatus.GroupStage, el.Status);
            Assert.Equal(groupClubs.OrderBy(c => c), el.Groups.SelectMany(g => g).OrderBy(c => c));
            DateTime groupStart = elFixtures().Where(f => !legs.Contains(f)).Min(f => f.Time);
            Assert.Equal(DayOfWeek.Tuesday, groupStart.AddHours(-1).DayOfWeek);
            // Group play starts on a Tuesday between 1 and 14 days after the last qualifier leg.
            Assert.InRange((groupStart - legs[3].Time).TotalDays, 1, 14);

            // Continuing from the day after the last fixture so far plays out the whole group
            // stage.
            ContinueFrom(game, elFixtures().Max(f => f.Time).Date.AddDays(1), HigherIdWins);
            Assert.Equal(ContinentalCompStatus.CupStage, el.Status);
            // With the higher ID winning every game, each group's two highest IDs finish first and
            // second and make up the knockout ties from StageStart on.
            List<short> knockOut = el.Groups.SelectMany(g => g.OrderByDescending(c => c).Take(2)).ToList();
            Assert.Equal(knockOut.OrderBy(c => c), el.Ties.Skip(el.StageStart).SelectMany(f => f.clubid).Distinct().OrderBy(c => c));

            while (el.Winner == 0) ContinueFrom(game, elFixtures().Max(f => f.Time).Date.AddDays(1), HigherIdWins);
            Assert.Equal(2, el.Ties.Count - el.StageStart);
            Assert.Equal(knockOut.Max(), el.Winner);
        }

        [Fact]
        public void MessagesAreDatedBuiltFromTheirParamsAndNotStoredWhileDisabled() {
            Game game = TestGame.Start(1);
            List<Message> inbox = game.ManagedClub[0].messages;
            // Add files the message in the managed club's inbox and returns it: dated now, its
            // Text the translated title for its type and its FullText the parameter.
            Message message = Messages.Add((Int16)MessageId.PROGRESS_GENERIC, "Well done");
            Assert.Same(message, inbox.Last());
            Assert.Equal(game.CurrentDate, message.Date);
            Assert.Equal(Translation.GetText("msg-progress-title"), message.Text);
            Assert.Equal("Well done", message.FullText);
            // RefreshMessageContent rebuilds FullText from the stored parameters, so the cleared
            // text comes back.
            message.FullText = null;
            Messages.RefreshMessageContent();
            Assert.Equal("Well done", message.FullText);
            int count = inbox.Count;
            // While disabled, Add returns null and stores nothing; Enable is called so messages
            // can be sent again afterwards.
            Messages.Disable();
            Assert.Null(Messages.Add((Int16)MessageId.PROGRESS_GENERIC, "Lost"));
            Assert.Equal(count, inbox.Count);
            Messages.Enable();
        }

        [Fact]
        public void CleanupDropsTheStaleMessagesFromTheFrontButNeverEmptiesTheInbox() {
            Game game = TestGame.Start(1);
            List<Message> inbox = game.ManagedClub[0].messages;
            // The inbox starts empty, then gets three messages dated now and one 15 days later.
            inbox.Clear();
            for (int i = 0; i < 3; i++) Messages.Add((Int16)MessageId.PROGRESS_GENERIC, "old");
            game.CurrentDate = game.CurrentDate.AddDays(15);
            Messages.Add((Int16)MessageId.PROGRESS_GENERIC, "new");
            // Cleanup removes the three older messages from the front; after another 15 days the
            // one left is stale too, yet it stays.
            Messages.CleanupInbox();
            Assert.Equal(new[] { "new" }, inbox.Select(m => m.FullText));
            game.CurrentDate = game.CurrentDate.AddDays(15);
            Messages.CleanupInbox();
            Assert.Single(inbox);
        }

        [Fact]
        public void ScheduledMessagesAreDeliveredWhenDue() {
            Game game = TestGame.Start(1);
            List<Message> inbox = game.ManagedClub[0].messages;
            inbox.Clear();
            TeamOfTheMonth team = new TeamOfTheMonth { Months = { { 9, new List<int> { 1 } }, { 10, new List<int> { 2 } } } };
            DateTime now = game.CurrentDate;
            // One message is a day overdue, one is due now and one is five days ahead; the
            // next-date field is set to the earliest of them.
            game.g_scheduledMessages = new List<ScheduledMessage> {
                new ScheduledMessage { date = now.AddDays(-1), typeAndParams = { (Int16)MessageId.EVENT_TEAM_OF_THE_MONTH, 10, team } },
                new ScheduledMessage { date = now, typeAndParams = { (Int16)MessageId.PROGRESS_GENERIC, "due" } },
                new ScheduledMessage { date = now.AddDays(5), typeAndParams = { (Int16)MessageId.PROGRESS_GENERIC, "later" } },
            };
            game.g_nextScheduledMessageDate = now.AddDays(-1);
            game.sendScheduledMessages();
            // The overdue message's month parameter, 10, picks October's list from the team,
            // giving "October: " and player 2's name with a newline; the message due now follows
            // and the later one waits.
            Assert.Equal("October: " + Player.GetName(2, true) + "\n", inbox[0].FullText);
            Assert.Equal("due", inbox[1].FullText);
            Assert.Equal(2, inbox.Count);
            // The next date moves to the waiting message's day; once that message is delivered the
            // list is empty and the date falls back to DateTime.MinValue.
            Assert.Equal(now.AddDays(5), game.g_nextScheduledMessageDate);
            game.CurrentDate = now.AddDays(5);
            game.sendScheduledMessages();
            Assert.Equal("later", inbox[2].FullText);
            Assert.Empty(game.g_scheduledMessages);
            Assert.Equal(DateTime.MinValue, game.g_nextScheduledMessageDate);
        }

        [Fact]
        public void ProgressMessageFitsTheClubsPlace() {
            Game game = TestGame.Start(1);
            ManagedClub club = game.ManagedClub[0];
            // Before a match, the tables are in club order: the first club leads, the last is bottom.
            string[] expected = {
                "string-msg-progress-top-half-top-table-europe", "string-msg-progress-relegation-zone", "string-msg-progress-top-5-january-window"
            };
            // League 1's leader, league 1's last club and league 2's leader are paired in order
            // with the expected message keys above.
            short[] clubs = { game.g_LeagueData[1].ClubIDs[0], game.g_LeagueData[1].ClubIDs.Last(), game.g_LeagueData[2].ClubIDs[0] };
            for (int i = 0; i < clubs.Length; i++) {
                // Swapping ClubID makes the managed club count as that club for the progress
                // message.
                club.ClubID = clubs[i];
                game.sendUserProgressMessage();
                Assert.Equal(Translation.GetText(expected[i]), club.messages.Last().FullText);
            }
            // just below halfway, above league 1's two relegation places: no message
            int sent = club.messages.Count;
            // League 1's sixth club gets no message, so the inbox count stays the same.
            club.ClubID = game.g_LeagueData[1].ClubIDs[5];
            game.sendUserProgressMessage();
            Assert.Equal(sent, club.messages.Count);
        }

        // Every fixture up to day is played by each side's first 18 players, with a 5 each; the managed
        // club's league games end win (or lose).
        static void PlayUpTo(Game game, DateTime day, bool win = true) {
            short managed = Game.GetCurrentUserClubID();
            foreach (Fixture f in game.g_season.Schedule.schedule.SelectMany(s => s.Fixtures).Where(f => f.Time.Date <= day && f.possession[0] == 0)) {
                // Each side's first 18 squad players fill its lineup slots from index 0.
                ClubPlayer.GetPlayers(f.clubid[0]).Take(18).ToArray().CopyTo(f.tm1_playerid, 0);
                ClubPlayer.GetPlayers(f.clubid[1]).Take(18).ToArray().CopyTo(f.tm2_playerid, 0);
                Array.Fill(f.tm1_performance, (byte)5);
                Array.Fill(f.tm2_performance, (byte)5);
                // The test reads as (managed is home) == win: home and win put 1 in score[0], a
                // 1-0; away and win put it in score[1], a 0-1; home and lose give 0-1. Other
                // fixtures keep their scores.
                if (f.clubid.Contains(managed)) f.score[Array.IndexOf(f.clubid, managed) == 0 == win ? 0 : 1] = 1;
                f.possession[0] = f.possession[1] = 50;
            }
        }

        // Continue, then the match day over, until the day given.
        static void ContinueTo(Game game, DateTime day) {
            while (game.CurrentDate < day) {
                game.ContinueToNextFixture();
                // Moving to 23:59 of the day just reached makes the next ContinueToNextFixture
                // start past that match day; the loop stops once the date reaches day.
                game.CurrentDate = game.CurrentDate.Date.AddDays(1).AddMinutes(-1);
            }
        }

        [Fact]
        public void TheTeamOfTheMonthComesThreeDaysAfterItFromThePlayersBestInTheMonthsLeagueGames() {
            Game game = TestGame.Start(1);
            short managed = Game.GetCurrentUserClubID();
            DateTime sep = new DateTime(2018, 9, 1);
            // Plays every game up to the managed club's first match day at least three days into
            // September.
            PlayUpTo(game, game.g_season.Schedule.schedule.First(s => s.Date >= sep.AddDays(3) && s.Fixtures.Any(f => f.clubid.Contains(managed))).Date.Date);
            List<Fixture> league = game.g_season.Schedule.schedule.SelectMany(s => s.Fixtures).Where(f => f.competitiontype == (int)CompetitionType.NATIONAL
                && f.competitionid == Club.GetLeagueDataId(managed)).ToList();
            // One August game: a keeper and ten outfield players of the home side play a 9; an unused
            // away substitute is given a 10, and in September a home player of another game a 10.
            Fixture august = league.First(f => f.Time < sep);
            // The first keeper (Position 1), then the first ten outfield players of the home
            // lineup, each rated 9.
            int[] picked = august.tm1_playerid.Where(id => game.g_PlayerData[id].Position == 1).Take(1)
                .Concat(august.tm1_playerid.Where(id => game.g_PlayerData[id].Position != 1).Take(10)).ToArray();
            foreach (int id in picked) august.tm1_performance[Array.IndexOf(august.tm1_playerid, id)] = 9;
            // The away substitute's 10 comes with a timestarted of -1, and the September 10 lies
            // in the wrong month, so neither may enter August's team.
            august.tm2_timestarted[17] = -1;
            august.tm2_performance[17] = 10;
            Fixture september = league.First(f => f.Time >= sep && !f.clubid.Contains(august.clubid[0]));
            september.tm1_performance[1] = 10;
            // A message already waiting for a later month.
            game.g_scheduledMessages.Add(new ScheduledMessage { date = sep.AddMonths(2), typeAndParams = { (Int16)MessageId.PROGRESS_GENERIC, "later" } });
            game.g_nextScheduledMessageDate = sep.AddMonths(2);

            // Starting a minute before September and continuing to 4 September builds August's
            // team and delivers its message three days after the month.
            game.CurrentDate = sep.AddMinutes(-1);
            ContinueTo(game, sep.AddDays(3));
            // August's team is exactly the picked eleven in order, keeper first, and no other
            // month has an entry yet.
            Assert.Equal(picked, game.g_TeamOfTheMonth[2018].Months[8]);
            Assert.Equal(new[] { 8 }, game.g_TeamOfTheMonth[2018].Months.Keys);
            Message message = game.ManagedClub[0].messages.Single(m => m.Type == (int)MessageId.EVENT_TEAM_OF_THE_MONTH);
            Assert.Equal(sep.AddDays(3), message.Date);
            Assert.StartsWith("August: " + Player.GetName(picked[0], true) + ", ", message.FullText);
            // The waiting message's later date remains the next one scheduled.
            Assert.Equal(sep.AddMonths(2), game.g_nextScheduledMessageDate);
        }

        [Fact]
        public void TheProgressMessageComesInJanuaryWhenTheClubHasPlayedLeagueGames() {
            Game game = TestGame.Start(1);
            game.CurrentDate = new DateTime(2019, 1, 1);
            // With no league game played yet, the month-end pass on 1 January sends nothing.
            game.SendMonthEndMessages();
            Assert.Empty(game.ManagedClub[0].messages);

            DateTime jan = game.CurrentDate;
            short managed = Game.GetCurrentUserClubID();
            // Every game up to the managed club's first January match day is played, the managed
            // club losing its league games, which leaves it in the relegation zone.
            PlayUpTo(game, game.g_season.Schedule.schedule.First(s => s.Date >= jan && s.Fixtures.Any(f => f.clubid.Contains(managed))).Date.Date, false);
            game.CurrentDate = jan.AddMinutes(-1);
            ContinueTo(game, jan);
            // Continuing over midnight into January sends a single progress message dated 1
            // January.
            Message message = game.ManagedClub[0].messages.Single(m => m.Type == (int)MessageId.PROGRESS_GENERIC);
            Assert.Equal(jan, message.Date);
            Assert.Equal(Translation.GetText("string-msg-progress-relegation-zone"), message.FullText);
        }

        [Fact]
        public void AMessageWaitingForItsDayComesThroughASaveAndLoad() {
            Game game = TestGame.Start(1);
            TeamOfTheMonth team = new TeamOfTheMonth { Months = { { 8, new List<int> { 1 } } } };
            // A team-of-the-month message due now, for August with player 1.
            game.g_scheduledMessages.Add(new ScheduledMessage { date = game.CurrentDate, typeAndParams = { (Int16)MessageId.EVENT_TEAM_OF_THE_MONTH, 8, team } });
            game.g_nextScheduledMessageDate = game.CurrentDate;
            // Saved to slot 0 and then cleared from memory, so only loading can bring the message
            // back before it is sent.
            Save.SaveData(0, false);
            game.g_scheduledMessages.Clear();
            Save.LoadData(0);
            game.sendScheduledMessages();
            Assert.Equal("August: " + Player.GetName(1, true) + "\n", game.ManagedClub[0].messages.Last().FullText);
        }

        [Fact]
        public void AnInboxRowOpensItsMessageAndMarksItRead() {
            Game game = TestGame.Start(3);
            string inbox = "GameCanvas/overviewScreen/RightElements/Inbox/InboxContainer/";
            Messages.Add((Int16)MessageId.PROGRESS_GENERIC, "first");
            game.CurrentDate = game.CurrentDate.AddDays(1);
            Messages.Add((Int16)MessageId.PROGRESS_GENERIC, "second");
            UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
            // The unread badge counts both new messages.
            Assert.Equal("2", TestGame.Text(inbox + "Inbox/Blob/Text"));

            // Rows are listed newest first, so Message1 holds the first message; clicking it opens
            // the modal with its text, its date a day earlier and the title.
            TestGame.Click(inbox + "Messages/Message1");
            Assert.Equal("first", TestGame.Text("InboxMessageModal(Clone)/BottomPanel/Text"));
            Assert.Equal(Helpers.FormatShortDateForVersion(game.CurrentDate.AddDays(-1)), TestGame.Text("InboxMessageModal(Clone)/BottomPanel/Date"));
            Assert.Equal(Translation.GetText("msg-progress-title"), TestGame.Text("InboxMessageModal(Clone)/TopPanel/Title"));
            // Opening it marks it read: the badge drops to 1 and only Message0 still shows its
            // Unread marker.
            Assert.Equal("1", TestGame.Text(inbox + "Inbox/Blob/Text"));
            Transform rows = GameObject.Find(inbox + "Messages").transform;
            Assert.False(rows.Find("Message1/Unread").gameObject.activeSelf);
            Assert.True(rows.Find("Message0/Unread").gameObject.activeSelf);
        }
    }
}
