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

        /// <summary>
        /// A second leg is a tie's leg whose clubs met the other way round before it. Level on
        /// aggregate, the away goals decide (the second leg's away club's against the first
        /// leg's), and when those are level too, penalties.
        /// </summary>
        public static ContinentalSecondLegDetails IsContinentalSecondLeg(Fixture fixture) {
            ContinentalSecondLegDetails details = new ContinentalSecondLegDetails();
            Fixture first = Game.instance.g_continentalCompetitions[fixture.competitionid].Ties.Find(f =>
                f.clubid[0] == fixture.clubid[1] && f.clubid[1] == fixture.clubid[0] && f.Time < fixture.Time);
            details.isSecondLeg = first != null;
            details.firstLegFix = first;
            if (first != null && first.score[1] + fixture.score[0] == first.score[0] + fixture.score[1]) {
                details.awayGoalWin = fixture.score[1] != first.score[1];
                details.penaltiesRequired = !details.awayGoalWin;
            }
            return details;
        }
    }
}
