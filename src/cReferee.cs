using System;
using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// The referee: he comes on (refState other than None) for fouls and cards.
    /// </summary>
    public class cReferee
    {
        public cSoccerEngine soccerEngine;
        public RefState refState;
        public PlayerVisuals currentVisual;

        public cReferee(cSoccerEngine soccerEngine)
        {
            this.soccerEngine = soccerEngine;
        }

        /// <summary>
        /// Judges a challenge of tackler on tackled at time t, taking the tackler's yellow cards
        /// (match seconds) into account.
        /// </summary>
        public static cFoulResult checkForFoul(cSoccerEngine soccerEngine, tackleTypes tackleType, cPlayer tackled, cPlayer tackler, float t, List<float> yellowCards)
        {
            throw new NotImplementedException();
        }

        public void runToFoulPos(v3d foulPos, float arriveTime)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Places the referee's figure at sim time t from the state start.
        /// </summary>
        public void UpdateSpeedAndRotation(float t)
        {
            throw new NotImplementedException();
        }
    }
}
