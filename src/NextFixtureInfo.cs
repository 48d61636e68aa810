using System;

namespace cyberio {
    /// <summary>
    /// A club's next fixture and its kick-off; leaguedataid is set only for a fixture found
    /// through a league.
    /// </summary>
    public class NextFixtureInfo {
        public int? leaguedataid;
        public DateTime date;
        public Fixture fixture;
    }
}
