using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// What an action leads to: the engine state to enter t seconds after the current state began,
    /// its info, and who then has the ball (a side's "home"/"away" and that side's player number).
    /// engineStateInfo starts null.
    /// </summary>
    public class cPlayResult
    {
        public float t;
        public int engineState;
        public Dictionary<string, object> engineStateInfo;
        public string teamInPlay;
        public int action;
        public int playerOnBall;
        public bool backpass;
    }
}
