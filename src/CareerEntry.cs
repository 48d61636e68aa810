using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// The manager's time at one club: from when, and a history entry for each season there.
    /// </summary>
    public class CareerEntry {
        public short ClubID;
        public DateTime StartDate;
        public Dictionary<string, SeasonHistory> seasonHistory = new Dictionary<string, SeasonHistory>();

        public CareerEntry(short clubid, DateTime startdate, string seasonid) {
            ClubID = clubid;
            StartDate = startdate;
            seasonHistory.Add(seasonid, new SeasonHistory());
        }
    }
}
