using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A domestic cup in the season. CompetitionID is its slot in the country's cups (the
    /// fixtures' competitionid). The first round brings the entrants down to a power of two:
    /// as many ties as needed are drawn and the other clubs go through with a bye. Later rounds
    /// are drawn from ClubsThrough when DrawIsDue.
    /// </summary>
    public class Cup {
        public int CompetitionID;
        public int CountryID;
        public CupData Data;
        public List<short> Clubs = new List<short>();
        public int Round;
        public List<Fixture> Ties = new List<Fixture>();
        public List<short> ClubsThrough = new List<short>();
        public bool DrawIsDue;

        public string Name {
            get { return Data.Name; }
        }

        public string LogoFilename {
            get { return Data.LogoFilename; }
        }

        public Cup(CupData data, int countryid) {
            Data = data;
            CompetitionID = data.Slot;
            CountryID = countryid;
            foreach (LeagueData league in Game.instance.g_LeagueData.Values) {
                if (league.AssociationID == countryid && data.Divisions.Contains(league.Division)) {
                    Clubs.AddRange(league.ClubIDs);
                }
            }
        }

        public static bool Exists(int countryid, int competitionid) {
            return Game.instance.g_season.GetCup(countryid, competitionid) != null;
        }

        /// <summary>
        /// Draws the first round with the game's random stream and puts its ties in the schedule
        /// on the first Wednesday of the cup's start month after the season has begun, kick-off
        /// hours from Constants.CONST_FIXTURE_HOURS.
        /// </summary>
        public void DrawFirstRound(Schedule schedule, DateTime seasonstart) {
            List<short> drawn = Helpers.Draw(Clubs);

            int roundsize = 1;
            while (roundsize < drawn.Count) roundsize *= 2;
            // Clubs short of a full round get a bye.
            int numties = roundsize == drawn.Count ? drawn.Count / 2 : drawn.Count - roundsize / 2;

            int year = seasonstart.Year + (Data.StartMonth < seasonstart.Month ? 1 : 0);
            DateTime day = new DateTime(year, Data.StartMonth, 1);
            while (day.DayOfWeek != DayOfWeek.Wednesday || day < seasonstart) day = day.AddDays(1);

            Round = 1;
            Ties = new List<Fixture>();
            for (int i = 0; i < numties; i++) {
                Ties.Add(schedule.AddFixture(day, drawn[2 * i], drawn[2 * i + 1], (int)CompetitionType.CUP, CompetitionID, CountryID));
            }
            ClubsThrough = drawn.GetRange(2 * numties, drawn.Count - 2 * numties);
            DrawIsDue = false;
        }
    }
}
