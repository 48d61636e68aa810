using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// The season being played in every chosen association: their league tables, cups and the
    /// schedule of all their fixtures. SeasonID is the managed club's association's season.
    /// </summary>
    public class Season {
        public string SeasonID = string.Empty;
        public Schedule Schedule = new Schedule();
        public List<League> Leagues = new List<League>();
        public List<Cup> Cups = new List<Cup>();

        /// <summary>
        /// The association's cup in that slot, or null when it has none this season.
        /// </summary>
        public Cup GetCup(int countryid, int competitionid) {
            return Cups.Find(c => c.CountryID == countryid && c.CompetitionID == competitionid);
        }

        /// <summary>
        /// The season after this one: seasons are named by their start year.
        /// </summary>
        public static string GetNextSeasonID(string seasonid) {
            return (int.Parse(seasonid) + 1).ToString();
        }

        /// <summary>
        /// Sets up one association's season seasonid from its first matchday startdate: the
        /// association's old league and cup fixtures and tables make way, each of its leagues
        /// gets a new table and its fixtures from FixtureData, and each of its cups is drawn.
        /// firstSeason marks the first season of a new game.
        /// </summary>
        public static void Init(string seasonid, Season season, int associd, DateTime startdate, bool firstSeason) {
            Game game = Game.instance;
            season.Schedule.RemoveFixtures(f => f.countryid == associd &&
                (f.competitiontype == (int)CompetitionType.NATIONAL || f.competitiontype == (int)CompetitionType.CUP));
            season.Leagues.RemoveAll(l => game.g_LeagueData[l.LeagueDataID].AssociationID == associd);
            season.Cups.RemoveAll(c => c.CountryID == associd);

            DateTime enddate = Association.GetSeasonEndDate(associd, seasonid);
            foreach (LeagueData leaguedata in game.g_LeagueData.Values) {
                if (leaguedata.AssociationID != associd) continue;
                season.Leagues.Add(new League(leaguedata));
                ScheduleLeague(season.Schedule, leaguedata, startdate, enddate);
            }

            string code = game.g_CountryData[associd].Code;
            if (game.g_CupData.ContainsKey(code)) {
                foreach (CupData cupdata in game.g_CupData[code]) {
                    if (cupdata == null) continue;
                    Cup cup = new Cup(cupdata, associd);
                    season.Cups.Add(cup);
                    cup.DrawFirstRound(season.Schedule, startdate);
                }
            }

            game.g_association[associd].CurrentSeason = seasonid;
            CreateOrGetSeasonLog(associd, seasonid);
            if (associd == game.ManagedCountry) season.SeasonID = seasonid;
            Game.LogConsole("Season::Init() - association " + associd + " season " + seasonid + " from " + startdate.ToShortDateString() +
                " to " + enddate.ToShortDateString());
        }

        /// <summary>
        /// The league's fixtures from FixtureData's table for its team count and legs: the clubs
        /// are dealt to the table's team numbers in an order drawn with the game's random stream,
        /// and the rounds are spread a whole number of weeks apart from the first matchday to the
        /// season's end, each fixture with a kick-off hour from Constants.CONST_FIXTURE_HOURS.
        /// </summary>
        static void ScheduleLeague(Schedule schedule, LeagueData leaguedata, DateTime startdate, DateTime enddate) {
            int[][][] table = FixtureData.GetFixtureTable(leaguedata.NumTeams, leaguedata.Legs);
            List<short> teams = Helpers.Draw(leaguedata.ClubIDs);

            int rounds = table.Length;
            int weeks = (enddate - startdate).Days / 7;
            for (int r = 0; r < rounds; r++) {
                DateTime day = startdate.Date.AddDays(7 * (rounds > 1 ? r * weeks / (rounds - 1) : 0));
                foreach (int[] match in table[r]) {
                    schedule.AddFixture(day, teams[match[0]], teams[match[1]], (int)CompetitionType.NATIONAL, leaguedata.LeagueDataID, leaguedata.AssociationID);
                }
            }
        }

        public static bool SeasonLogExists(int associd, string seasonid) {
            return Game.instance.g_association[associd].SeasonLogs.ContainsKey(seasonid);
        }

        public static SeasonLog CreateOrGetSeasonLog(int associd, string seasonid) {
            Dictionary<string, SeasonLog> logs = Game.instance.g_association[associd].SeasonLogs;
            if (!logs.ContainsKey(seasonid)) {
                logs.Add(seasonid, new SeasonLog { AssociationID = associd, SeasonID = seasonid });
            }
            return logs[seasonid];
        }

        /// <summary>
        /// Closes the association's finished season: the final tables go into the log, the
        /// managed club's history entry gets its league and place (a title wins the manager his
        /// trophy points), and between each division and
        /// the one below the bottom NumRelegated clubs go down and the top NumPromoted come up.
        /// </summary>
        public static void ProcessSeasonLog(int associd, SeasonLog seasonlog) {
            Game game = Game.instance;
            Helpers.calculateTableEntries();
            List<LeagueData> leagues = new List<LeagueData>();
            foreach (League league in game.g_season.Leagues) {
                LeagueData leaguedata = game.g_LeagueData[league.LeagueDataID];
                if (leaguedata.AssociationID != associd) continue;
                List<short> table = new List<short>();
                foreach (byte slot in league.ClubIX) table.Add(league.ClubID[slot]);
                seasonlog.FinalTables[league.LeagueDataID] = table;
                leagues.Add(leaguedata);
            }

            short managed = Game.GetCurrentUserClubID();
            if (Club.GetAssociationID(managed) == associd) {
                Dictionary<string, SeasonHistory> history = game.ManagedProfile.CareerHistory[managed].seasonHistory;
                if (!history.ContainsKey(seasonlog.SeasonID)) history.Add(seasonlog.SeasonID, new SeasonHistory());
                history[seasonlog.SeasonID].LeagueDataID = Club.GetLeagueDataId(managed);
                history[seasonlog.SeasonID].LeaguePosition = Club.GetLeaguePosition(managed);
                if (history[seasonlog.SeasonID].LeaguePosition == 1) game.AwardManagerPoints(Constants.CONST_MANAGER_REWARD_WON_TROPHY);
            }

            foreach (LeagueData upper in leagues) {
                LeagueData lower = leagues.Find(l => l.Division == upper.Division + 1);
                if (lower == null) continue;
                List<short> uppertable = seasonlog.FinalTables[upper.LeagueDataID];
                foreach (short clubid in uppertable.GetRange(uppertable.Count - upper.NumRelegated, upper.NumRelegated)) MoveClub(clubid, upper, lower);
                foreach (short clubid in seasonlog.FinalTables[lower.LeagueDataID].GetRange(0, lower.NumPromoted)) MoveClub(clubid, lower, upper);
            }
        }

        static void MoveClub(short clubid, LeagueData from, LeagueData to) {
            from.ClubIDs.Remove(clubid);
            to.ClubIDs.Add(clubid);
            Game.instance.g_ClubData[clubid].LeagueDataID = to.LeagueDataID;
            Game.LogConsole("Season::ProcessSeasonLog() - " + Club.GetName(clubid) + " moves from " + from.Name + " to " + to.Name);
        }
    }
}
