namespace cyberio
{
    /// <summary>
    /// A recorded engine state in match.stateHistory: when it starts, which it is, and the ball's
    /// flight from then (p3d.deserialize reads it back).
    /// </summary>
    public class cStateSnapshot
    {
        public float time;
        public int engineState;
        public BallState ball = new BallState();

        public class BallState
        {
            public string movement;
        }
    }
}
