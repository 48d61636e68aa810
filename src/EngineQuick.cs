using System;

namespace cyberio {
    /// <summary>
    /// Quick facts about fixtures for the match engine and the results screens.
    /// </summary>
    public static class EngineQuick {
        /// <summary>
        /// For a continental fixture: whether it is a tie's second leg (and then its first leg),
        /// whether away goals decide it and whether it needs penalties.
        /// </summary>
        public class ContinentalSecondLegDetails {
            public bool isSecondLeg;
            public bool penaltiesRequired;
            public bool awayGoalWin;
            public Fixture firstLegFix;
        }

        public static ContinentalSecondLegDetails IsContinentalSecondLeg(Fixture fixture) {
            throw new NotImplementedException();
        }
    }
}
