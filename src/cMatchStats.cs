using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// The match's figures per side, keyed "home" and "away".
    /// </summary>
    public class cMatchStats
    {
        public Dictionary<string, cTeamStats> teams;

        public cMatchStats(SeFixtureInfo.SeFixtureInfoData fixtureInfo)
        {
            teams = new Dictionary<string, cTeamStats>
            {
                { KEY.home, new cTeamStats(fixtureInfo.home) },
                { KEY.away, new cTeamStats(fixtureInfo.away) }
            };
        }
    }
}
