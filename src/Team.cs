using System;
using System.Collections.Generic;
using System.Linq;

namespace cyberio {
    /// <summary>
    /// A side as loaded for a match (Game.g_tm).
    /// </summary>
    public class Team {
        public short clubid;
        // The club's players fit and free to play the fixture.
        public List<int> players = new List<int>();

        /// <summary>
        /// The club's strength for pre-match boosts: the ratings of its best eleven added up.
        /// </summary>
        public static int GetStrength(short clubid) {
            return ClubPlayer.GetPlayers(clubid).Select(Player.GetRating).OrderByDescending(r => r).Take(11).Sum();
        }

        /// <summary>
        /// Picks the club's match squad into team for that side of the fixture: its players not
        /// injured on the day nor banned in the competition. The fitness boost is rest before the
        /// match, 20 points of fitness a step (up to 100); the data has no morale, so the morale
        /// boost and the rating gap change nothing here.
        /// </summary>
        public static void LoadTeam(Team team, int teamIndex, short clubid, DateTime fixturetime, bool aiOnly, int boostFitness,
            int boostMorale, int competitiontype, int competitionid, short avgRatingDiff) {
            short associd = Club.GetAssociationID(clubid);
            team.clubid = clubid;
            team.players = ClubPlayer.GetPlayers(clubid).FindAll(id => !Player.IsInjured(id, fixturetime) &&
                !Player.IsSuspended(id, associd, competitiontype, competitionid));
            foreach (int id in team.players) {
                PlayerData player = Player.GetStatus(id);
                player.fitness = (byte)Math.Min(100, player.fitness + 20 * boostFitness);
            }
        }

        /// <summary>
        /// The players the club can pick from for its fixture: those of its side loaded by
        /// Game.PreFixture, or the whole squad of a club not loaded.
        /// </summary>
        public static List<int> GetAvailablePlayers(short clubid) {
            Team team = Array.Find(Game.instance.g_tm, t => t.clubid == clubid);
            return team != null ? team.players : ClubPlayer.GetPlayers(clubid);
        }
    }
}
