using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// One side's match figures, in the shape Game.SaveFixtureFromSE reads. Players are keyed by
    /// squad index (the fixture's players[] index, from 1); the *IDs lists hold each index once,
    /// in the order first recorded, and the *Info dictionaries hold that player's entries.
    /// Times are match seconds.
    /// </summary>
    public class cTeamStats
    {
        public int score;
        public int shootout;
        public float poss;
        public int shot;
        public int shotot;
        public int corner;
        public cPlayerStats[] playerStats;
        public List<int> scorerIDs = new List<int>();
        public Dictionary<int, List<cScorerInfo>> scorerInfo = new Dictionary<int, List<cScorerInfo>>();
        public List<int> ycIDs = new List<int>();
        public Dictionary<int, List<float>> ycInfo = new Dictionary<int, List<float>>();
        public List<int> rcIDs = new List<int>();
        public Dictionary<int, float> rcInfo = new Dictionary<int, float>();
        public List<int> injIDs = new List<int>();
        public Dictionary<int, List<cInjInfo>> injInfo = new Dictionary<int, List<cInjInfo>>();
        public List<cSubInfo> sub = new List<cSubInfo>();

        /// <summary>
        /// playerStats gets an entry for every squad member (index 0 stays null, as in the
        /// fixture's players[]), each starting at his fixture fitness and a rating of 6.
        /// </summary>
        public cTeamStats(SeFixtureInfo.SeFixtureInfoTeamData team)
        {
            playerStats = new cPlayerStats[team.players.Length];
            for (int i = 1; i < team.players.Length; i++)
            {
                playerStats[i] = new cPlayerStats { fitness = team.players[i].fitness, perf = 6f };
            }
        }
    }
}
