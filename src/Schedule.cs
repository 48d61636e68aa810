using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// Every fixture of the season, grouped by kick-off time into fixture sets kept in date
    /// order.
    /// </summary>
    public class Schedule {
        public FixtureSetList schedule = new FixtureSetList();

        /// <summary>
        /// A fixture on that day at the home club's stadium, its kick-off hour drawn from
        /// Constants.CONST_FIXTURE_HOURS with the game's random stream: filed under the set of its
        /// kick-off time (made where there is none yet) and returned.
        /// </summary>
        public Fixture AddFixture(DateTime day, short home, short away, int competitiontype, int competitionid, int countryid) {
            DateTime kickoff = day.AddHours(Constants.CONST_FIXTURE_HOURS[Game.instance.Random.GetRand(0, Constants.CONST_FIXTURE_HOURS.Length - 1)]);
            Fixture fixture = new Fixture(kickoff, home, away, competitiontype, competitionid, countryid, Club.GetStadiumDataID(home));
            int i = 0;
            while (i < schedule.Count && schedule[i].Date < fixture.Time) i++;
            if (i == schedule.Count || schedule[i].Date != fixture.Time) {
                schedule.Insert(i, new FixtureSet(fixture.Time));
            }
            schedule[i].Fixtures.Add(fixture);
            return fixture;
        }

        /// <summary>
        /// Takes out the fixtures that match, and the sets left empty.
        /// </summary>
        public void RemoveFixtures(Predicate<Fixture> match) {
            for (int i = schedule.Count - 1; i >= 0; i--) {
                schedule[i].Fixtures.RemoveAll(match);
                if (schedule[i].Fixtures.Count == 0) schedule.RemoveAt(i);
            }
        }

        /// <summary>
        /// The kick-off of the association's last fixture, or DateTime.MinValue when it has none.
        /// </summary>
        public DateTime GetLastMatchDateForCountry(int countryid) {
            for (int i = schedule.Count - 1; i >= 0; i--) {
                if (schedule[i].Fixtures.Exists(f => f.countryid == countryid)) return schedule[i].Date;
            }
            return DateTime.MinValue;
        }
    }
}
