using System;
using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// The ball's flight from a kick: starting point and velocity, pulled down by gravity, slowed
    /// by friction (horizontal speed falls as e^(-(k / mass) t)) and bent by curl. Times are from
    /// the kick.
    /// </summary>
    public class p3d
    {
        public v3d vInitPosition;
        public v3d vInitVelocity;
        /// <summary>
        /// 0.4: holdBall's worked example takes friction 0.8 over this mass as 2.
        /// </summary>
        public float mass = 0.4f;

        public p3d(v3d pos, v3d vel)
        {
            vInitPosition = pos;
            vInitVelocity = vel;
        }

        public v3d position(float t)
        {
            throw new NotImplementedException();
        }

        public v3d velocity(float t)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The flight sampled every dt up to duration; also stored in the ball's posList and
        /// posListLength. stopAtRest ends the list once the ball has come to rest.
        /// </summary>
        public v3d[] genPoints(cBall ball, float duration, float dt, bool stopAtRest = true)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The first collision of the first count points (from index start) with the posts, the
        /// bar, the goal or the pitch boundaries; null when there is none.
        /// </summary>
        public static cCollisionInfo collidePoints(v3d[] pts, cBall ball, int count, bool checkGoal, float dt, int start = 0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The indices of the first count points at which a player could take the ball.
        /// </summary>
        public static List<int> prunePoints(v3d[] pts, int count)
        {
            throw new NotImplementedException();
        }

        public static p3d deserialize(string data)
        {
            throw new NotImplementedException();
        }
    }
}
