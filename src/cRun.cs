using System;

namespace cyberio
{
    /// <summary>
    /// A player's path from the start of the current engine state: it starts at startPos with
    /// startVel, and stop is the time (from the state start) at which the player comes to rest.
    /// </summary>
    public class cRun
    {
        public v3d startPos;
        public v3d startVel;
        public float stop;

        public cRun(v3d pos, v3d vel)
        {
            startPos = pos;
            startVel = vel;
        }

        public static v3d pos(cRun run, float t)
        {
            throw new NotImplementedException();
        }

        public static v3d vel(cRun run, float t)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Brings the run to rest with the given deceleration.
        /// </summary>
        public static void slowToStop(cRun run, float deceleration)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A new run from pos with vel that slows to rest with the given deceleration.
        /// </summary>
        public static cRun runToStop(v3d pos, v3d vel, float deceleration)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Continues the run from time t at pos with vel.
        /// </summary>
        public static void addSection(cRun run, float t, v3d pos, v3d vel)
        {
            throw new NotImplementedException();
        }
    }
}
