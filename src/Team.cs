using System;

namespace cyberio {
    /// <summary>
    /// A side as loaded for a match (Game.g_tm).
    /// </summary>
    public class Team {
        public short clubid;

        /// <summary>
        /// The club's strength for pre-match boosts.
        /// </summary>
        public static int GetStrength(short clubid) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Picks the club's match squad into team for that side of the fixture, with the given
        /// fitness and morale boosts.
        /// </summary>
        public static void LoadTeam(Team team, int teamIndex, short clubid, DateTime fixturetime, bool aiOnly, int boostFitness,
            int boostMorale, int competitiontype, int competitionid, short avgRatingDiff) {
            throw new NotImplementedException();
        }
    }
}
