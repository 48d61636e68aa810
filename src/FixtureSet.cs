using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// The fixtures that kick off at one time.
    /// </summary>
    public class FixtureSet {
        public DateTime Date;
        public List<Fixture> Fixtures = new List<Fixture>();

        public FixtureSet(DateTime date) {
            Date = date;
        }
    }
}
