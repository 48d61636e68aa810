using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// What the game knows of a player by his in-game id.
    /// </summary>
    public static class Player {
        /// <summary>
        /// The player's club, 0 for a free agent.
        /// </summary>
        public static short GetClubID(int playerid) {
            return Game.instance.g_playerclub[playerid];
        }

        /// <summary>
        /// The club the player played for on that date.
        /// </summary>
        public static short GetClubID(int playerid, DateTime date) {
            throw new NotImplementedException();
        }

        public static int GetRating(int playerid) {
            return Game.instance.g_PlayerData[playerid].Rating;
        }

        public static int GetRatingQuick(int playerid, DateTime date) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The player's current condition (fitness).
        /// </summary>
        public static PlayerData GetStatus(int playerid) {
            return Game.instance.g_PlayerData[playerid];
        }

        public static int GetFitness(int playerid, DateTime date) {
            throw new NotImplementedException();
        }

        public static string GetName(int playerid, bool shortName) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The player's figures this season in the league, for the listed clubs, keyed 0, 1, ...
        /// </summary>
        public static Dictionary<float, PlayerStats> GetCurrentLeagueStats(int playerid, short[] fromClubs) {
            throw new NotImplementedException();
        }

        public static bool IsInjured(int playerid, DateTime date) {
            throw new NotImplementedException();
        }

        public static bool IsSuspended(int playerid, int associd, int competitiontype, int competitionid) {
            throw new NotImplementedException();
        }

        public static void ReleasePlayer(int playerid) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Retires the association's players past their decline age and adds their ids to retired.
        /// </summary>
        public static void RetireAssoc(int associd, List<int> retired) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Brings in new young players in the places of the retired ones.
        /// </summary>
        public static void Respawn(List<int> retired) {
            throw new NotImplementedException();
        }
    }
}
