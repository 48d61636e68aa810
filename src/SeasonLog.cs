using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// The record of an association's season, opened when the season is set up and completed
    /// when it ends: each league's final table (club ids, the champion first), by league data id.
    /// </summary>
    public class SeasonLog {
        public int AssociationID;
        public string SeasonID;
        public Dictionary<int, List<short>> FinalTables = new Dictionary<int, List<short>>();
    }
}
