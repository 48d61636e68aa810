/*
 * Checks the game model after a real new-game start, run through the game's own classes rather
 * than the UI. It covers loading the data and the bundled name pack, the opening date, the league
 * schedule, the cup draws and the league tables, and then the stadium fallback, the random stream
 * and translation lookups. StartGame is the shared way in, and AllFixtures flattens every
 * FixtureSet of the season's schedule into one sequence of fixtures. Tests in the "Engine"
 * collection are not run in parallel by xUnit, since they share Game.instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using UnityEngine;
using Xunit;

// The game's data, the bundled name pack and the start of a new game, through the real classes.
[Collection("Engine")]
public class ModelTests {
    static Game StartGame() {
        return Tests.TestGame.Start(1);
    }

    static IEnumerable<Fixture> AllFixtures(Game game) {
        return game.g_season.Schedule.schedule.SelectMany(s => s.Fixtures);
    }

    [Fact]
    public void StartLoadsTheDataAndTheBundledNamePack() {
        Game game = StartGame();
        Assert.Same(game, Game.instance);
        // Pack 16 is the bundled pack loaded at start; the load is also checked through the text
        // it writes to the engine log.
        Assert.Equal(16, game.CurrentNamePackID);
        Assert.Equal("Ultra World Pack", game.CurrentNamePackName);
        Assert.Contains(EngineHost.Log, l => l.Contains("Got 13 name pack data sections"));
        Assert.True(game.ChosenCountries.Count >= 3);
        foreach (short clubid in game.g_ClubData.Keys) {
            // Every club needs at least 18 players, a club name and a stadium name; players,
            // leagues and continental competitions all need names.
            Assert.True(ClubPlayer.GetPlayers(clubid).Count >= 18);
            Assert.False(string.IsNullOrEmpty(Club.GetName(clubid)));
            Assert.False(string.IsNullOrEmpty(StadiumData.GetName(Club.GetStadiumDataID(clubid))));
        }
        foreach (PlayerData player in game.g_PlayerData.Values) {
            Assert.False(string.IsNullOrEmpty(player.Surname));
        }
        foreach (LeagueData league in game.g_LeagueData.Values) {
            Assert.False(string.IsNullOrEmpty(league.Name));
        }
        foreach (ContinentalComp comp in game.g_continentalCompetitions.Values) {
            Assert.False(string.IsNullOrEmpty(comp.name));
        }
        Assert.Equal("https://images.example/images/logos/clubs/", game.NamePackClubImageURL);
    }

    [Fact]
    public void NewGameStartsTheDayBeforeTheFirstMatchday() {
        Game game = StartGame();
        short clubid = Game.GetCurrentUserClubID();
        Assert.Equal(0, Club.GetDivision(clubid));
        int associd = Club.GetAssociationID(clubid);
        DateTime first = Association.GetFirstSeasonDetails(associd).StartDate;
        // The game opens at 14:00 on the day before the first season's start date; a season
        // starting on a Saturday gives a Friday 14:00 start.
        Assert.Equal(first.AddDays(-1).Date.AddHours(14), game.StartDate);
        Assert.Equal(game.StartDate, game.CurrentDate);
        Assert.True(game.ManagedProfile.CareerHistory.ContainsKey(clubid));
        Assert.Equal(Constants.CONST_GAME_START_YEAR.ToString(), game.g_season.SeasonID);
    }

    [Fact]
    public void EachLeagueIsScheduledFromItsFixtureTable() {
        Game game = StartGame();
        List<FixtureSet> sets = game.g_season.Schedule.schedule;
        // Fixture sets must have strictly increasing dates, and each fixture's time equals its
        // set's date.
        for (int i = 1; i < sets.Count; i++) Assert.True(sets[i - 1].Date < sets[i].Date);
        foreach (FixtureSet set in sets) Assert.All(set.Fixtures, f => Assert.Equal(set.Date, f.Time));

        foreach (LeagueData league in game.g_LeagueData.Values) {
            List<Fixture> fixtures = AllFixtures(game).Where(f => f.competitiontype == (int)CompetitionType.NATIONAL && f.competitionid == league.LeagueDataID).ToList();
            int[][][] table = FixtureData.GetFixtureTable(league.NumTeams, league.Legs);
            // Rounds times matches per round; with 20 teams and 2 legs that is 38 rounds of 10
            // matches, 380 fixtures.
            Assert.Equal(table.Length * table[0].Length, fixtures.Count);
            DateTime start = Association.GetSeasonStartDate(league.AssociationID, "2018");
            DateTime end = Association.GetSeasonEndDate(league.AssociationID, "2018");
            foreach (short a in league.ClubIDs) {
                // Each club plays every other club Legs times, 19 times 2 = 38 in that example,
                // and hosts each one Legs / 2 times.
                Assert.Equal((league.NumTeams - 1) * league.Legs, fixtures.Count(f => f.clubid[0] == a || f.clubid[1] == a));
                foreach (short b in league.ClubIDs) {
                    if (a != b) Assert.Equal(league.Legs / 2, fixtures.Count(f => f.clubid[0] == a && f.clubid[1] == b));
                }
            }
            Assert.All(fixtures, f => {
                Assert.InRange(f.Time, start, end.AddDays(1));
                // A midnight kick-off has Hour 0 and is matched as 24 in CONST_FIXTURE_HOURS.
                Assert.Contains((byte)f.Time.Hour == 0 ? (byte)24 : (byte)f.Time.Hour, Constants.CONST_FIXTURE_HOURS);
                // The home club's stadium hosts the match, and the fixture carries the league's
                // association as its country.
                Assert.Equal(Club.GetStadiumDataID(f.clubid[0]), f.stadiumid);
                Assert.Equal(league.AssociationID, f.countryid);
            });
            // One date a round (hour 24 kicks off at midnight, so the hour before gives the day).
            Assert.Equal(table.Length, fixtures.Select(f => f.Time.AddHours(-1).Date).Distinct().Count());
        }
    }

    [Fact]
    public void DomesticCupsAreDrawnDownToAPowerOfTwo() {
        Game game = StartGame();
        foreach (Cup cup in game.g_season.Cups) {
            Assert.True(Cup.Exists(cup.CountryID, cup.CompetitionID));
            // Clubs in round two are the winners of the ties plus the clubs that went straight
            // through.
            int inRoundTwo = cup.Ties.Count + cup.ClubsThrough.Count;
            Assert.Equal(cup.Clubs.Count, cup.Ties.Count * 2 + cup.ClubsThrough.Count);
            // x & (x - 1) is zero for powers of two: 24 clubs as 8 ties and 8 byes give 16, and 16
            // & 15 = 0.
            Assert.Equal(0, inRoundTwo & (inRoundTwo - 1));
            List<Fixture> scheduled = AllFixtures(game).Where(f => f.competitiontype == (int)CompetitionType.CUP && f.countryid == cup.CountryID && f.competitionid == cup.CompetitionID).ToList();
            Assert.Equal(cup.Ties.Count, scheduled.Count);
            // Cup ties fall on a Wednesday; the hour is taken back first so a midnight kick-off
            // counts as the day before.
            Assert.All(scheduled, f => Assert.Equal(DayOfWeek.Wednesday, f.Time.AddHours(-1).DayOfWeek));
            Assert.False(string.IsNullOrEmpty(Helpers.getCompetitionName((int)CompetitionType.CUP, cup.CompetitionID, cup.CountryID)));
        }
        Assert.False(Cup.Exists(game.ChosenCountries[0], 3));
    }

    [Fact]
    public void NextFixtureIsTheFirstComingOneOfTheClub() {
        Game game = StartGame();
        short clubid = Game.GetCurrentUserClubID();
        // Club id 0 gets no next fixture, and neither does the player's club once the current date
        // is past all its fixtures.
        Assert.Null(game.GetNextFixture(0));
        NextFixtureInfo next = game.GetNextFixture(clubid);
        // The expected next fixture is the club's earliest scheduled one, found independently of
        // GetNextFixture.
        Fixture expected = AllFixtures(game).Where(f => f.clubid.Contains(clubid)).OrderBy(f => f.Time).First();
        Assert.Same(expected, next.fixture);
        Assert.Equal(expected.Time, next.date);
        NextFixtureInfo nextCup = game.GetNextFixture(clubid, (int)CompetitionType.CUP);
        if (nextCup != null) Assert.Equal((int)CompetitionType.CUP, nextCup.fixture.competitiontype);
        game.CurrentDate = new DateTime(2030, 1, 1);
        Assert.Null(game.GetNextFixture(clubid));
    }

    [Fact]
    public void TablesCountPlayedFixturesAndOrderByPointsThenGoals() {
        Game game = StartGame();
        LeagueData leagueData = game.g_LeagueData[1];
        List<Fixture> fixtures = AllFixtures(game).Where(f => f.competitiontype == (int)CompetitionType.NATIONAL && f.competitionid == 1).OrderBy(f => f.Time).ToList();
        short a = leagueData.ClubIDs[0];
        short b = leagueData.ClubIDs[1];
        // Only a v b is played: a wins 3-0.
        Fixture ab = fixtures.First(f => f.clubid[0] == a && f.clubid[1] == b);
        // The existing score and possession arrays are filled in; every other league fixture stays
        // unplayed.
        ab.score[0] = 3; ab.score[1] = 0; ab.possession[0] = 55; ab.possession[1] = 45;
        // calculateTableEntries rebuilds the tables from the fixtures, so only the one scored
        // match counts: one game played per side, two in total.
        Helpers.calculateTableEntries();
        League league = Helpers.GetLeagueFromSeason(1);
        int slotA = Array.IndexOf(league.ClubID, a);
        Assert.Equal(1, league.GamesPld[slotA]);
        Assert.Equal(1, league.GamesWon[slotA]);
        Assert.Equal(3, league.GoalsFor[slotA]);
        Assert.Equal(1, Club.GetLeaguePosition(a));
        // With a loss and a goal difference of minus 3, b ranks below every club that has no
        // points and no goals, so it comes last.
        Assert.Equal(league.NumClubs, Club.GetLeaguePosition(b));
        Assert.Equal(2, league.GamesPld.Sum());
    }

    [Fact]
    public void UnloadingThePackGivesGenericNames() {
        Game game = StartGame();
        // Unloading leaves generic names: forename "Player" with the player id as surname, and
        // "Club " plus the club id; reloading from resources brings real names back.
        game.UnloadDataPack();
        Assert.Equal(-1, game.CurrentNamePackID);
        PlayerData player = game.g_PlayerData.Values.First();
        Assert.Equal("Player", player.Forename);
        Assert.Equal(player.PlayerDataID.ToString(), player.Surname);
        Club club = game.g_ClubData.Values.First();
        Assert.Equal("Club " + club.ClubDataID, club.Name);
        game.LoadNamePackFromResources();
        Assert.NotEqual("Player", game.g_PlayerData.Values.First().Forename);
    }

    [Fact]
    public void FallbackStadiumIsTheMappedClubOfNearestSize() {
        Game game = StartGame();
        short clubid = Game.GetCurrentUserClubID();
        StadiumStaticData.StadiumBuilding building = StadiumStaticData.GetFallbackStadium(clubid);
        // The data's capacities are those of the clubs' own layouts, so a club gets its own.
        Assert.Same(StadiumStaticData.ALL_STADIUMS[Club.GetClubDataID(clubid)], building);
        int seats = 0;
        // The capacities of the eight pieces at their levels add up to the stadium size in the
        // data.
        for (int pos = 0; pos < 8; pos++) seats += StadiumStaticData.GetStadiumPieceCapacity(building.pieceLevels[pos], pos);
        Assert.Equal(StadiumData.GetSize(Club.GetStadiumDataID(clubid)), seats);
        Assert.Equal(35, StadiumStaticData.GetStadiumPieceBuildDays(1, 2));
        // Facility 61 at level 3 shortens build times.
        game.ManagedClub[0].FacilityLevels[61] = 3;
        // 35 - 30% = 24.5, rounded to the even 24.
        Assert.Equal(24, StadiumStaticData.GetStadiumPieceBuildDays(1, 2));
        // With the same facility level, piece 2 at level 2 takes 34 days.
        Assert.Equal(34, StadiumStaticData.GetStadiumPieceBuildDays(2, 2));
    }

    [Fact]
    public void RandomStreamRestoresFromItsSeed() {
        GameRandom random = new GameRandom(-10126);
        // Reseeding with the value read before any draw must replay the same three draws.
        int saved = random.GetSeed();
        int[] first = { random.GetRand(), random.GetRand(500, 600), random.GetRand() };
        random.SetSeed(saved);
        Assert.Equal(first, new[] { random.GetRand(), random.GetRand(500, 600), random.GetRand() });
        for (int i = 0; i < 1000; i++) {
            // The ranges hold over 1000 draws: 0 to 32767, 500 to 600 inclusive, and 0.99 to 1.0
            // for the double overload.
            Assert.InRange(random.GetRand(), 0, 32767);
            Assert.InRange(random.GetRand(500, 600), 500, 600);
            Assert.InRange(random.GetRand(0.99, 1.0), 0.99, 1.0);
        }
    }

    [Fact]
    public void TranslationGivesTextsAndKeysWithoutOne() {
        Assert.Equal("League", Translation.GetText("league"));
        // A key with no translation comes back unchanged.
        Assert.Equal("no-such-key", Translation.GetText("no-such-key"));
        Assert.Equal("Connect to Facebook", Translation.TemplateReplace(Translation.GetText("connect-to-facebook"), new Dictionary<string, string> { { "Facebook", "Facebook" } }));
    }
}
