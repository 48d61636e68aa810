using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A season's teams of the month: for each month number, the ids of the players picked.
    /// </summary>
    public class TeamOfTheMonth {
        public Dictionary<int, List<int>> Months = new Dictionary<int, List<int>>();
    }
}
