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
        /// Files the fixture under the set of its kick-off time, making that set where there is
        /// none yet.
        /// </summary>
        public void AddFixture(Fixture fixture) {
            int i = 0;
            while (i < schedule.Count && schedule[i].Date < fixture.Time) i++;
            if (i == schedule.Count || schedule[i].Date != fixture.Time) {
                schedule.Insert(i, new FixtureSet(fixture.Time));
            }
            schedule[i].Fixtures.Add(fixture);
        }

        /// <summary>
        /// Takes out an association's fixtures of one competition type, and the sets left empty.
        /// </summary>
        public void RemoveFixtures(int countryid, int competitiontype) {
            for (int i = schedule.Count - 1; i >= 0; i--) {
                schedule[i].Fixtures.RemoveAll(f => f.countryid == countryid && f.competitiontype == competitiontype);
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
