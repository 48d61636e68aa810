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
        /// The club the player played for on that date: his club now, with the moves of
        /// Game.g_transferhistory (oldest first) made after that date undone.
        /// </summary>
        public static short GetClubID(int playerid, DateTime date) {
            short club = GetClubID(playerid);
            List<Transfer> history = Game.instance.g_transferhistory;
            for (int i = history.Count - 1; i >= 0 && history[i].Date > date; i--)
                if (history[i].Amount >= 0 && history[i].PlayersIn.Contains(playerid)) club = history[i].ClubIDOld;
            return club;
        }

        /// <summary>
        /// The player's age in whole years on that date.
        /// </summary>
        public static int GetAge(int playerid, DateTime date) {
            DateTime born = Game.instance.g_PlayerData[playerid].DateOfBirth;
            return date.Year - born.Year - (born.AddYears(date.Year - born.Year) > date ? 1 : 0);
        }

        public static int GetRating(int playerid) {
            return Game.instance.g_PlayerData[playerid].Rating;
        }

        /// <summary>
        /// The player's line: defence, midfield or attack by Constants.outfieldPos, else goalkeeper.
        /// </summary>
        public static string GetPositionText(int playerid) {
            string[] keys = { "pos-d", "pos-m", "pos-a" };
            for (int i = 0; i < keys.Length; i++) {
                if ((Game.instance.g_PlayerData[playerid].Position & Constants.outfieldPos[i]) != 0) return Translation.GetText(keys[i]);
            }
            return Translation.GetText("pos-gk");
        }

        /// <summary>
        /// The rating as stored, without working out how it stands on that date.
        /// </summary>
        public static int GetRatingQuick(int playerid, DateTime date) {
            return GetRating(playerid);
        }

        /// <summary>
        /// The player's current condition (fitness).
        /// </summary>
        public static PlayerData GetStatus(int playerid) {
            return Game.instance.g_PlayerData[playerid];
        }

        public static int GetFitness(int playerid, DateTime date) {
            return GetStatus(playerid).fitness;
        }

        /// <summary>
        /// "Forename Surname", or "F. Surname" for the short name.
        /// </summary>
        public static string GetName(int playerid, bool shortName) {
            PlayerData player = Game.instance.g_PlayerData[playerid];
            if (player.Forename.Length == 0) return player.Surname;
            return (shortName ? player.Forename.Substring(0, 1) + "." : player.Forename) + " " + player.Surname;
        }

        /// <summary>
        /// The player's figures this season in the league, for the listed clubs, keyed 0, 1, ...
        /// (one entry a club, from its played league fixtures).
        /// </summary>
        public static Dictionary<float, PlayerStats> GetCurrentLeagueStats(int playerid, short[] fromClubs) {
            Dictionary<float, PlayerStats> stats = new Dictionary<float, PlayerStats>();
            foreach (short clubid in fromClubs) {
                PlayerStats clubStats = new PlayerStats();
                foreach (FixtureSet set in Game.instance.g_season.Schedule.schedule) {
                    foreach (Fixture fixture in set.Fixtures) {
                        if (fixture.competitiontype != (int)CompetitionType.NATIONAL || fixture.possession[0] == 0) continue;
                        int side = Array.IndexOf(fixture.clubid, clubid);
                        if (side < 0) continue;
                        int[] squad = side == 0 ? fixture.tm1_playerid : fixture.tm2_playerid;
                        int slot = Array.IndexOf(squad, playerid);
                        if (slot < 0 || (side == 0 ? fixture.tm1_timestarted : fixture.tm2_timestarted)[slot] < 0) continue;
                        if (slot < 11) clubStats.App++; else clubStats.SubApp++;
                        clubStats.GS += fixture.goal.FindAll(g => g.playerid == playerid).Count;
                        clubStats.Ass += fixture.assist.FindAll(a => a.playerid == playerid).Count;
                        clubStats.YC += fixture.yellow.FindAll(e => e.playerid == playerid).Count;
                        clubStats.RC += fixture.red.FindAll(e => e.playerid == playerid).Count;
                        if (fixture.manofmatch == playerid) clubStats.MoM++;
                    }
                }
                stats.Add(stats.Count, clubStats);
            }
            return stats;
        }

        /// <summary>
        /// Injured on that date: before the day Game.g_injuries has him fit again.
        /// </summary>
        public static bool IsInjured(int playerid, DateTime date) {
            DateTime fit;
            return Game.instance.g_injuries.TryGetValue(playerid, out fit) && fit > date;
        }

        /// <summary>
        /// Banned for the competition: a continental one keeps its own bans, the world cup none,
        /// the association's league and cups share the association's.
        /// </summary>
        public static bool IsSuspended(int playerid, int associd, int competitiontype, int competitionid) {
            return Game.GetMatchBans(associd, competitiontype, competitionid).ContainsKey(playerid);
        }

        /// <summary>
        /// Lets the player go from his club: he becomes a free agent.
        /// </summary>
        public static void ReleasePlayer(int playerid) {
            Game.instance.g_ClubPlayer[GetClubID(playerid)].Players.Remove(playerid);
            Game.instance.g_playerclub[playerid] = 0;
        }

        /// <summary>
        /// Retires the association's players past their decline age and adds their ids to retired.
        /// The row of CONST_PLAYER_DECLINE_AGE_DATA for the player's description (a code with no
        /// entry takes the nearest code below) and rating band (CONST_RATING_BANDING_NAMES) gives
        /// {age, percent chance to retire at that age}; a player older than the row's last age
        /// retires.
        /// </summary>
        public static void RetireAssoc(int associd, List<int> retired) {
            Game game = Game.instance;
            DateTime today = game.CurrentDate;
            foreach (KeyValuePair<int, short> playerclub in game.g_playerclub) {
                if ((playerclub.Value == 0 ? (int)AssocId.FREE_AGENTS : Club.GetAssociationID(playerclub.Value)) != associd) continue;
                PlayerData player = game.g_PlayerData[playerclub.Key];
                byte code = player.Description;
                while (!Constants.CONST_PLAYER_DECLINE_AGE_DATA.ContainsKey(code)) code--;
                int band = 0;
                for (int b = 1; b < Constants.CONST_RATING_BANDING_NAMES.Length; b++) {
                    if (player.Rating >= int.Parse(Constants.CONST_RATING_BANDING_NAMES[b].Split('-')[0])) band = b;
                }
                byte[][] row = Constants.CONST_PLAYER_DECLINE_AGE_DATA[code][band];
                int age = GetAge(playerclub.Key, today);
                int chance = age > row[row.Length - 1][0] ? 100 : 0;
                foreach (byte[] step in row) {
                    if (step[0] == age) chance = step[1];
                }
                if (game.Random.GetRand(1, 100) <= chance) retired.Add(playerclub.Key);
            }
        }

        /// <summary>
        /// Brings in new young players in the places of the retired ones: each retired player's
        /// id, club, position and description go to a 17-year-old with a new data id (so the
        /// generic name), a potential from the respawn profile, a rating up to 10 below it and the
        /// retired player's attributes scaled to that rating.
        /// </summary>
        public static void Respawn(List<int> retired) {
            Game game = Game.instance;
            foreach (int playerid in retired) {
                PlayerData player = game.g_PlayerData[playerid];
                byte potential = game.g_player_respawnprofile.TakePotential(player.Potential);
                byte rating = (byte)(potential - game.Random.GetRand(0, 10));
                float scale = (float)rating / player.Rating;
                Func<float, float> scaled = v => Math.Min(1f, v * scale);
                game.g_playerDataIDLookup.Remove(player.PlayerDataID);
                player.PlayerDataID = game.g_PlayerData_NextPlayerID++;
                player.Forename = "Player";
                player.Surname = player.PlayerDataID.ToString();
                player.PhotoFileName = string.Empty;
                player.DateOfBirth = game.CurrentDate.Date.AddYears(-17).AddDays(-game.Random.GetRand(0, 364));
                player.Rating = rating;
                player.Potential = potential;
                player.fitness = 100;
                player.Pace = scaled(player.Pace); player.Passing = scaled(player.Passing); player.Finishing = scaled(player.Finishing);
                player.Penalties = scaled(player.Penalties); player.Dribbling = scaled(player.Dribbling); player.Tackling = scaled(player.Tackling);
                player.Control = scaled(player.Control); player.Composure = scaled(player.Composure); player.Positioning = scaled(player.Positioning);
                player.AerialAbility = scaled(player.AerialAbility); player.OneOnOnes = scaled(player.OneOnOnes); player.SavingPenalties = scaled(player.SavingPenalties);
                // At a managed club the new young player comes up through its youth academy.
                foreach (ManagedClub managed in game.ManagedClub)
                    if (managed.ClubID == game.g_playerclub[playerid]) managed.YouthAcademy.Promote(playerid);
            }
        }
    }
}
