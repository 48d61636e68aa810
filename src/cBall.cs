namespace cyberio
{
    /// <summary>
    /// The ball: its flight since the current engine state began (times passed in are from that
    /// start), the last sampled path, and the player holding it (a goalkeeper) or null.
    /// </summary>
    public class cBall
    {
        public p3d movement;
        public v3d[] posList;
        public int posListLength;
        public v3d currentPos;
        public v3d angVel;
        public cPlayer player;

        public v3d getPosition(float t = 0)
        {
            return movement.position(t);
        }

        public v3d getVelocity(float t)
        {
            return movement.velocity(t);
        }

        /// <summary>
        /// The ball takes the new flight from the current state start; unless held, no one holds it.
        /// </summary>
        public void kick(p3d movement, bool held, bool deflection)
        {
            this.movement = movement;
            if (!held)
            {
                player = null;
            }
        }
    }
}
