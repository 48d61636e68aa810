using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A continental competition, keyed in Game.g_continentalCompetitions by its competitionid
    /// (a ContinentalCompetitionId). Clubs of the associations on its continents qualify by their
    /// league finish; it starts in startmonth and is drawn for the season SeasonID. Its stages
    /// (Status) follow one another up to a final, whose winner is its Winner.
    /// </summary>
    public class ContinentalComp {
        public int competitionid;
        public string name;
        public string LogoFilename;
        public int[] continents;
        public int startmonth;
        public string SeasonID = string.Empty;
        public ContinentalCompStatus Status;
        // Matches each player is still banned for in this competition.
        public Dictionary<int, int> matchban = new Dictionary<int, int>();
        // The season's qualified clubs; those waiting to enter at the playoffs and at the groups.
        public List<short> Clubs = new List<short>();
        public List<short> PlayoffClubs = new List<short>();
        public List<short> GroupClubs = new List<short>();
        // The groups drawn, and the legs of the two-legged ties drawn.
        public List<List<short>> Groups = new List<List<short>>();
        public List<Fixture> Ties = new List<Fixture>();
        // Where the legs of the last stage of ties drawn begin in Ties.
        public int StageStart;
        // The clubs through to the knock-out rounds' next draw; the final's winner, 0 until then.
        public List<short> CupClubs = new List<short>();
        public short Winner;

        /// <summary>
        /// Takes the name pack record: id, name, logo file name.
        /// </summary>
        public void LoadNamePack(string[] detail) {
            name = detail[1];
            LogoFilename = detail[2];
        }

        /// <summary>
        /// Qualifies the clubs for the season from the finished season's final tables (its
        /// association logs) and draws the first stage: two-legged qualifier ties when there are
        /// qualifiers, else playoff ties, else the groups (of four, FixtureData's tables).
        /// Matchdays are Tuesdays from the first of startmonth, a week apart for a tie's legs,
        /// two weeks apart for the groups' rounds. The competition's earlier fixtures make way.
        /// </summary>
        public void Init(string seasonid) {
            Game game = Game.instance;
            SeasonID = seasonid;
            string finished = (int.Parse(seasonid) - 1).ToString();
            Clubs = new List<short>();
            // Clubs in another of the season's competitions don't qualify again.
            List<short> taken = new List<short>();
            foreach (ContinentalComp other in game.g_continentalCompetitions.Values) {
                if (other != this && other.SeasonID == seasonid) taken.AddRange(other.Clubs);
            }
            List<short> qualifiers;
            switch ((ContinentalCompetitionId)competitionid) {
                case ContinentalCompetitionId.CHAMPIONS_LEAGUE:
                    GroupClubs = Qualify(Constants.CONST_CL_AUTO_QUALIFY, finished, taken);
                    PlayoffClubs = Qualify(Constants.CONST_CL_AUTO_PLAYOFF, finished, taken);
                    qualifiers = Qualify(Constants.CONST_CL_QUALIFIER_NATIONS, finished, taken);
                    break;
                case ContinentalCompetitionId.EUROPA_LEAGUE:
                    GroupClubs = Qualify(Constants.CONST_EL_AUTO_QUALIFY, finished, taken);
                    PlayoffClubs = Qualify(Constants.CONST_EL_AUTO_PLAYOFF, finished, taken);
                    qualifiers = Qualify(Constants.CONST_EL_QUALIFIER_NATIONS, finished, taken);
                    break;
                default:
                    // Group places per nation: its clubs from the top down.
                    Dictionary<string, byte> places = competitionid == (int)ContinentalCompetitionId.ASIAN_CHAMPIONS_LEAGUE
                        ? Constants.CONST_ASIAN_CHAMP_GROUPS : Constants.CONST_COPA_LIB_GROUPS;
                    Dictionary<int, List<string>> bypos = new Dictionary<int, List<string>>();
                    foreach (KeyValuePair<string, byte> nation in places) {
                        for (int pos = 1; pos <= nation.Value; pos++) {
                            if (!bypos.ContainsKey(pos)) bypos.Add(pos, new List<string>());
                            bypos[pos].Add(nation.Key);
                        }
                    }
                    GroupClubs = Qualify(bypos, finished, taken);
                    PlayoffClubs = new List<short>();
                    qualifiers = new List<short>();
                    break;
            }

            game.g_season.Schedule.RemoveFixtures(f => f.competitiontype == (int)CompetitionType.CONTINENTAL && f.competitionid == competitionid);
            Groups = new List<List<short>>();
            Ties = new List<Fixture>();
            CupClubs = new List<short>();
            Winner = 0;
            DateTime now = game.CurrentDate;
            DateTime day = new DateTime(now.Year + (startmonth < now.Month ? 1 : 0), startmonth, 1);
            while (day.DayOfWeek != DayOfWeek.Tuesday) day = day.AddDays(1);

            if (qualifiers.Count > 0) {
                Status = ContinentalCompStatus.Qualifiers;
                DrawTies(qualifiers, day, PlayoffClubs.Count > 0 ? PlayoffClubs : GroupClubs);
            }
            else if (PlayoffClubs.Count > 0) {
                Status = ContinentalCompStatus.PlayOffs;
                DrawTies(PlayoffClubs, day, GroupClubs);
            }
            else {
                DrawGroups(day);
            }
            Game.LogConsole("ContinentalComp::Init() - " + name + " season " + seasonid + ": " + Clubs.Count + " clubs, " + Status);
        }

        // Draws GroupClubs into groups of four (or more), their rounds two weeks apart from day.
        void DrawGroups(DateTime day) {
            Status = ContinentalCompStatus.GroupStage;
            List<short> drawn = Helpers.Draw(GroupClubs);
            int numgroups = Math.Max(1, drawn.Count / 4);
            for (int g = 0; g < numgroups; g++) Groups.Add(new List<short>());
            for (int i = 0; i < drawn.Count; i++) Groups[i % numgroups].Add(drawn[i]);
            foreach (List<short> group in Groups) {
                int[][][] table = FixtureData.GetFixtureTable(group.Count, 2);
                for (int r = 0; r < table.Length; r++) {
                    foreach (int[] match in table[r]) AddFixture(group[match[0]], group[match[1]], day.AddDays(14 * r));
                }
            }
        }

        /// <summary>
        /// The competition's day (today just begun), once every game drawn so far has been played:
        /// the winners of a stage of ties (on aggregate, then away goals, then the second leg's
        /// shoot-out, as the engine plays it) go on to the play-offs, whose draw is then due, or
        /// straight into the groups' draw; the groups' top two (as a league table orders them) go
        /// to the knock-out rounds, each drawn the day after it is due, up to the final. A stage's
        /// first matchday is the first Tuesday after today.
        /// </summary>
        public void NextDay(DateTime today) {
            List<Fixture> fixtures = new List<Fixture>();
            foreach (FixtureSet set in Game.instance.g_season.Schedule.schedule) {
                fixtures.AddRange(set.Fixtures.FindAll(f => f.competitiontype == (int)CompetitionType.CONTINENTAL && f.competitionid == competitionid));
            }
            if (Clubs.Count == 0 || Winner != 0 || fixtures.Exists(f => f.possession[0] == 0)) return;
            DateTime day = today.Date.AddDays(1);
            while (day.DayOfWeek != DayOfWeek.Tuesday) day = day.AddDays(1);
            // The last stage of ties' winners (read only where that stage has just ended).
            List<short> winners = new List<short>();
            for (int i = StageStart; i + 1 < Ties.Count; i += 2) {
                Fixture first = Ties[i], second = Ties[i + 1];
                int lead = second.score[0] + first.score[1] - second.score[1] - first.score[0];
                if (lead == 0) lead = first.score[1] - second.score[1];
                if (lead == 0) lead = second.pen[0] - second.pen[1];
                winners.Add(second.clubid[lead > 0 ? 0 : 1]);
            }
            switch (Status) {
                case ContinentalCompStatus.Qualifiers:
                    (PlayoffClubs.Count > 0 ? PlayoffClubs : GroupClubs).AddRange(winners);
                    if (PlayoffClubs.Count > 0) Status = ContinentalCompStatus.AwaitingPlayoffDraw;
                    else DrawGroups(day);
                    break;
                case ContinentalCompStatus.AwaitingPlayoffDraw:
                    Status = ContinentalCompStatus.PlayOffs;
                    DrawTies(PlayoffClubs, day, GroupClubs);
                    break;
                case ContinentalCompStatus.PlayOffs:
                    GroupClubs.AddRange(winners);
                    DrawGroups(day);
                    break;
                case ContinentalCompStatus.GroupStage:
                    Status = ContinentalCompStatus.GroupStageComplete;
                    foreach (List<short> group in Groups) {
                        League table = new League(new LeagueData { ClubIDs = group });
                        foreach (Fixture fixture in fixtures) {
                            if (group.Contains(fixture.clubid[0]) && group.Contains(fixture.clubid[1])) table.AddResult(fixture);
                        }
                        table.SortTable();
                        for (int i = 0; i < Math.Min(2, group.Count); i++) CupClubs.Add(group[table.ClubIX[i]]);
                    }
                    break;
                case ContinentalCompStatus.CupStage:
                    CupClubs.AddRange(winners);
                    if (CupClubs.Count != 1) Status = ContinentalCompStatus.AwaitingCupDraw;
                    else if ((Winner = CupClubs[0]) == Game.GetCurrentUserClubID()) Game.instance.AwardManagerPoints(Constants.CONST_MANAGER_REWARD_WON_TROPHY);
                    break;
                default:
                    // GroupStageComplete and AwaitingCupDraw: the next knock-out round is drawn.
                    Status = ContinentalCompStatus.CupStage;
                    List<short> drawn = CupClubs;
                    CupClubs = new List<short>();
                    DrawTies(drawn, day, CupClubs);
                    break;
            }
        }

        /// <summary>
        /// For each place of the table (a finishing position; a negative key is a cup winner's
        /// place) and each listed nation with a finished season: the club in that place, or, when
        /// it is a cup winner's place or the club has qualified already, the best-placed club left.
        /// </summary>
        List<short> Qualify(System.Collections.IDictionary places, string finished, List<short> taken) {
            List<short> qualified = new List<short>();
            foreach (System.Collections.DictionaryEntry place in places) {
                int position = Convert.ToInt32(place.Key);
                foreach (string code in (List<string>)place.Value) {
                    CountryData country = CountryData.getCountryDataFromCode(code);
                    List<short> table = null;
                    if (country == null || !Season.SeasonLogExists(country.AssociationID, finished) ||
                        !Season.CreateOrGetSeasonLog(country.AssociationID, finished).FinalTables.TryGetValue(Association.GetTopDivision(country.AssociationID).LeagueDataID, out table)) continue;
                    int i = Math.Max(position, 1) - 1;
                    while (i < table.Count && (Clubs.Contains(table[i]) || taken.Contains(table[i]))) i++;
                    if (i == table.Count) continue;
                    qualified.Add(table[i]);
                    Clubs.Add(table[i]);
                }
            }
            return qualified;
        }

        // Pairs the clubs in drawn order, each tie's legs from FixtureData's two-team table; an
        // odd club out goes through to the next stage.
        void DrawTies(List<short> clubs, DateTime day, List<short> nextstage) {
            List<short> drawn = Helpers.Draw(clubs);
            StageStart = Ties.Count;
            int[][][] legs = FixtureData.GetFixtureTable(2, 2);
            for (int i = 0; i + 1 < drawn.Count; i += 2) {
                for (int r = 0; r < legs.Length; r++) {
                    Ties.Add(AddFixture(drawn[i + legs[r][0][0]], drawn[i + legs[r][0][1]], day.AddDays(7 * r)));
                }
            }
            if (drawn.Count % 2 == 1) nextstage.Add(drawn[drawn.Count - 1]);
        }

        Fixture AddFixture(short home, short away, DateTime day) {
            return Game.instance.g_season.Schedule.AddFixture(day, home, away, (int)CompetitionType.CONTINENTAL, competitionid, Club.GetAssociationID(home));
        }

        public static string GetName(int competitionid) {
            return Game.instance.g_continentalCompetitions[competitionid].name;
        }
    }
}
