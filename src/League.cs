using System;

namespace cyberio {
    /// <summary>
    /// A league's table for the season. The arrays are indexed by the club's slot in ClubID;
    /// ClubIX lists the slots in table order (ClubIX[0] is the leader's slot).
    /// </summary>
    public class League {
        public int LeagueDataID;
        public int NumClubs;
        public short[] ClubID;
        public byte[] ClubIX;
        public int[] GamesPld;
        public int[] GamesWon;
        public int[] GamesDrawn;
        public int[] GamesLost;
        public int[] GoalsFor;
        public int[] GoalsAgainst;

        public League(LeagueData leaguedata) {
            LeagueDataID = leaguedata.LeagueDataID;
            NumClubs = leaguedata.ClubIDs.Count;
            ClubID = leaguedata.ClubIDs.ToArray();
            ClubIX = new byte[NumClubs];
            for (int i = 0; i < NumClubs; i++) ClubIX[i] = (byte)i;
            ClearTable();
        }

        public void ClearTable() {
            GamesPld = new int[NumClubs];
            GamesWon = new int[NumClubs];
            GamesDrawn = new int[NumClubs];
            GamesLost = new int[NumClubs];
            GoalsFor = new int[NumClubs];
            GoalsAgainst = new int[NumClubs];
        }

        /// <summary>
        /// Counts a played fixture between two of the league's clubs.
        /// </summary>
        public void AddResult(Fixture fixture) {
            int home = Array.IndexOf(ClubID, fixture.clubid[0]);
            int away = Array.IndexOf(ClubID, fixture.clubid[1]);
            GamesPld[home]++;
            GamesPld[away]++;
            GoalsFor[home] += fixture.score[0];
            GoalsAgainst[home] += fixture.score[1];
            GoalsFor[away] += fixture.score[1];
            GoalsAgainst[away] += fixture.score[0];
            if (fixture.score[0] > fixture.score[1]) {
                GamesWon[home]++;
                GamesLost[away]++;
            }
            else if (fixture.score[0] < fixture.score[1]) {
                GamesWon[away]++;
                GamesLost[home]++;
            }
            else {
                GamesDrawn[home]++;
                GamesDrawn[away]++;
            }
        }

        public int GetPoints(int slot) {
            return GamesWon[slot] * 3 + GamesDrawn[slot];
        }

        /// <summary>
        /// Puts ClubIX in table order: points, then goal difference, then goals scored; clubs
        /// level on all three keep their slot order.
        /// </summary>
        public void SortTable() {
            int[] order = new int[NumClubs];
            for (int i = 0; i < NumClubs; i++) order[i] = i;
            Array.Sort(order, (a, b) => {
                int comparison = GetPoints(b).CompareTo(GetPoints(a));
                if (comparison == 0) comparison = (GoalsFor[b] - GoalsAgainst[b]).CompareTo(GoalsFor[a] - GoalsAgainst[a]);
                if (comparison == 0) comparison = GoalsFor[b].CompareTo(GoalsFor[a]);
                if (comparison == 0) comparison = a.CompareTo(b);
                return comparison;
            });
            for (int i = 0; i < NumClubs; i++) ClubIX[i] = (byte)order[i];
        }

        /// <summary>
        /// The club's place in the table, 1 for the leader.
        /// </summary>
        public int GetPosition(short clubid) {
            return Array.IndexOf(ClubIX, (byte)Array.IndexOf(ClubID, clubid)) + 1;
        }
    }
}
