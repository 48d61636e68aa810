using System;

namespace cyberio
{
    /// <summary>
    /// The match engine: its seeded random numbers, the pitch, and the match it runs, built from
    /// the controller's fixture info.
    /// </summary>
    public class cSoccerEngine
    {
        public cRandom rand;
        public SeController seController;
        public cMatchSetup matchSetup;
        public cPlaces places;
        public cMovement movement = new cMovement();
        public cMatch match;

        public cSoccerEngine(int seed, SeController seController)
        {
            rand = new cRandom(seed);
            this.seController = seController;
            SeFixtureInfo fixInfo = seController.seFixInfo;
            matchSetup = new cMatchSetup(fixInfo.fixtureInfo.home.players.Length - 1);
            places = new cPlaces(matchSetup.dimensions);
            match = new cMatch(this, fixInfo);
        }

        public string otherTeam(string homeAway)
        {
            return homeAway == KEY.home ? KEY.away : KEY.home;
        }

        /// <summary>
        /// True when the point lies at least margin inside the touchlines and goal lines.
        /// </summary>
        public bool isOnPitch(v3d pos, float margin)
        {
            v3d pitch = matchSetup.dimensions.pitch;
            return Math.Abs(pos.vx) <= pitch.vx - margin && Math.Abs(pos.vy) <= pitch.vy - margin;
        }

        /// <summary>
        /// True when the point lies in the penalty area at the end a side with this goal direction
        /// attacks.
        /// </summary>
        public bool inPenaltyArea(v3d pos, int goalDirection)
        {
            cRect area = places.penaltyArea[goalDirection > 0 ? 1 : 0];
            return pos.vx >= Math.Min(area.topLeft.vx, area.bottomRight.vx) && pos.vx <= Math.Max(area.topLeft.vx, area.bottomRight.vx)
                && pos.vy >= Math.Min(area.topLeft.vy, area.bottomRight.vy) && pos.vy <= Math.Max(area.topLeft.vy, area.bottomRight.vy);
        }
    }
}
