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

        public cRun run = new cRun(new v3d(0f, 10f, 0f), new v3d(0f, 0f, 0f));

        public cReferee(cSoccerEngine soccerEngine)
        {
            this.soccerEngine = soccerEngine;
        }

        /// <summary>
        /// Judges a challenge of tackler on tackled at time t, taking the tackler's yellow cards
        /// (match seconds) into account: a slide is the likeliest foul and a fifty-fifty the least,
        /// a poor tackler and a hard tackling style foul more, and a booked player is careful. A
        /// foul may bring a card: a yellow (a second one: 307), rarely a straight red, likelier the
        /// more dangerous the challenge.
        /// </summary>
        public static cFoulResult checkForFoul(cSoccerEngine soccerEngine, tackleTypes tackleType, cPlayer tackled, cPlayer tackler, float t, List<float> yellowCards)
        {
            cRandom rand = soccerEngine.rand;
            int style = soccerEngine.match.getTeamTactics(tackler.team.homeAway).inst.tacklingstyle;
            float chance = (tackleType == tackleTypes.SLIDE ? 0.3f : tackleType == tackleTypes.TACKLE ? 0.09f : 0.03f)
                * (1.5f - tackler.attributes.tackling) * (0.8f + 0.08f * style) * (yellowCards.Count > 0 ? 0.6f : 1f);
            cFoulResult res = new cFoulResult();
            if (rand.Float() >= chance)
            {
                return res;
            }
            res.isFoul = 1;
            res.dangerLevel = rand.Float() * (tackleType == tackleTypes.SLIDE ? 1f : 0.6f);
            float card = rand.Float();
            if (card < 0.006f * res.dangerLevel)
            {
                res.cardState = (int)Enums.engineTypes.RED;
            }
            else if (card < 0.05f + 0.25f * res.dangerLevel)
            {
                res.cardState = yellowCards.Count > 0 ? (int)Enums.engineTypes.SECOND_YELLOW : (int)Enums.engineTypes.YELLOW;
            }
            if (res.cardState != 0)
            {
                res.refState = RefState.Booking;
            }
            return res;
        }

        /// <summary>
        /// Runs to the foul, arriving by arriveTime.
        /// </summary>
        public void runToFoulPos(v3d foulPos, float arriveTime)
        {
            v3d from = cRun.pos(run, 0f);
            v3d to = new v3d(foulPos.vx + 1.5f, foulPos.vy + 1.5f, 0f);
            run = cRun.line(from, to, Math.Max(2f, v3d.dist(from, to) / arriveTime), 0f);
            refState = RefState.RunningToFoul;
        }

        /// <summary>
        /// Places the referee's figure at sim time t from the state start.
        /// </summary>
        public void UpdateSpeedAndRotation(float t)
        {
            currentVisual.playerObject.transform.position = soccerEngine.seController.pitchToScreen(cRun.pos(run, t));
        }
    }
}
