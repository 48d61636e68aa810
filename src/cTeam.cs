using System;
using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// A side in the match. players[] and playerCache hold the whole squad by player number (the
    /// fixture's players[] index, from 1; players[0] is null); teamPos holds those on the pitch by
    /// position, 1 the goalkeeper. goalDirection is +1 while the side attacks the goal at +x.
    /// </summary>
    public class cTeam
    {
        public cSoccerEngine soccerEngine;
        public string homeAway;
        public int index;
        public int goalDirection;
        public cPlayer[] players;
        public Dictionary<int, cPlayer> playerCache = new Dictionary<int, cPlayer>();
        public Dictionary<int, cPlayer> teamPos = new Dictionary<int, cPlayer>();
        public cSquad squad;
        public int backpassCount;

        /// <summary>
        /// Home kicks off toward +x. The first playerSetup.starting squad members take positions
        /// 1 onward.
        /// </summary>
        public cTeam(cSoccerEngine soccerEngine, string homeAway, int index, SeFixtureInfo.SeFixtureInfoTeamData data)
        {
            this.soccerEngine = soccerEngine;
            this.homeAway = homeAway;
            this.index = index;
            goalDirection = index == 0 ? 1 : -1;
            int squadSize = data.players.Length - 1;
            players = new cPlayer[squadSize + 1];
            squad = new cSquad(squadSize);
            for (int i = 1; i <= squadSize; i++)
            {
                cPlayer player = new cPlayer(soccerEngine, this, i, data.players[i]);
                players[i] = player;
                playerCache[i] = player;
                if (i <= soccerEngine.matchSetup.playerSetup.starting)
                {
                    teamPos[i] = player;
                }
            }
        }

        public cTeam getOtherTeam()
        {
            return soccerEngine.match.teams[soccerEngine.otherTeam(homeAway)];
        }

        /// <summary>
        /// Who of this side (apart from the ignored player numbers) reaches the point first.
        /// </summary>
        public cFirstToPoint firstToPoint(v3d point, List<int> ignore)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The first of this side to reach the ball along pts (the pruned indices idx up to
        /// endIdx, dt apart), allowing margin seconds; the ignored player numbers take no part.
        /// </summary>
        public cInterception checkInterception(v3d[] pts, List<int> idx, float dt, int endIdx, float margin, List<int> ignore)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A slide tackle by this side on the ball along pts, or null.
        /// </summary>
        public cPlayResult sliderCheckInterception(v3d[] pts, List<int> idx, float dt, int endIdx, float margin)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Player numbers busy with an independent action (indyTypes).
        /// </summary>
        public List<int> getIndependent()
        {
            throw new NotImplementedException();
        }

        public List<int> getPlayersInCircle(v3d centre, float radius)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends this side's nearest player to block the ball carrier, from time t.
        /// </summary>
        public cPlayer block(cPlayer carrier, float t = 0f)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// An offside result when the receiver (playerOnBall of teamInPlay, t seconds on) was
        /// offside at the kick; otherwise null.
        /// </summary>
        public cPlayResult checkOffsideNew(cPlayer kicker, int playerOnBall, string teamInPlay, float t)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The player number of this side's nearest player to the point at time t.
        /// </summary>
        public int getClosePlayer(v3d point, float t, List<int> ignore)
        {
            throw new NotImplementedException();
        }

        public cClosestPlayer getClosePlayer2(v3d point, float t, List<int> ignore)
        {
            throw new NotImplementedException();
        }

        public void botSlideTackle()
        {
            throw new NotImplementedException();
        }
    }
}
