using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A domestic cup in the season. CompetitionID is its slot in the country's cups (the
    /// fixtures' competitionid). The first round brings the entrants down to a power of two:
    /// as many ties as needed are drawn and the other clubs go through with a bye. Later rounds
    /// are drawn from ClubsThrough when DrawIsDue, a month apart, up to the final; its winner is
    /// the cup's Winner.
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
        // The final's winner, 0 until it has been played.
        public short Winner;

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
        /// on the first Wednesday of the cup's start month after the season has begun.
        /// </summary>
        public void DrawFirstRound(Schedule schedule, DateTime seasonstart) {
            int year = seasonstart.Year + (Data.StartMonth < seasonstart.Month ? 1 : 0);
            Draw(schedule, Clubs, new DateTime(year, Data.StartMonth, 1), seasonstart);
        }

        /// <summary>
        /// The cup's day (today just begun): a due draw is made, its round on the first Wednesday
        /// of next month, unless that is after the association's last game of the season. Else,
        /// once every tie of the round has been played, its winners (the shoot-out's where level)
        /// go through with the byes and the next draw is due, or the final's winner wins the cup.
        /// </summary>
        public void NextDay(Schedule schedule, DateTime today) {
            DateTime month = new DateTime(today.Year, today.Month, 1).AddMonths(1);
            if (DrawIsDue) {
                if (month <= schedule.GetLastMatchDateForCountry(CountryID)) Draw(schedule, ClubsThrough, month, month);
                return;
            }
            if (Winner != 0 || Ties.Exists(f => f.possession[0] == 0)) return;
            foreach (Fixture tie in Ties) {
                int lead = tie.score[0] != tie.score[1] ? tie.score[0] - tie.score[1] : tie.pen[0] - tie.pen[1];
                ClubsThrough.Add(tie.clubid[lead > 0 ? 0 : 1]);
            }
            if (ClubsThrough.Count != 1) DrawIsDue = true;
            else if ((Winner = ClubsThrough[0]) == Game.GetCurrentUserClubID()) Game.instance.AwardManagerPoints(Constants.CONST_MANAGER_REWARD_WON_TROPHY);
        }

        /// <summary>
        /// Draws a round from the clubs with the game's random stream, bringing them down to a
        /// power of two, and puts its ties in the schedule on the first Wednesday from month, not
        /// before notbefore, on which none of them plays yet, kick-off hours from
        /// Constants.CONST_FIXTURE_HOURS.
        /// </summary>
        void Draw(Schedule schedule, List<short> clubs, DateTime month, DateTime notbefore) {
            List<short> drawn = Helpers.Draw(clubs);

            int roundsize = 1;
            while (roundsize < drawn.Count) roundsize *= 2;
            // Clubs short of a full round get a bye.
            int numties = roundsize == drawn.Count ? drawn.Count / 2 : drawn.Count - roundsize / 2;

            DateTime day = month;
            while (day.DayOfWeek != DayOfWeek.Wednesday || day < notbefore || schedule.schedule.Exists(s => s.Date.Date == day &&
                s.Fixtures.Exists(f => drawn.Contains(f.clubid[0]) || drawn.Contains(f.clubid[1])))) day = day.AddDays(1);

            Round++;
            Ties = new List<Fixture>();
            for (int i = 0; i < numties; i++) {
                Ties.Add(schedule.AddFixture(day, drawn[2 * i], drawn[2 * i + 1], (int)CompetitionType.CUP, CompetitionID, CountryID));
            }
            ClubsThrough = drawn.GetRange(2 * numties, drawn.Count - 2 * numties);
            DrawIsDue = false;
        }
    }
}
