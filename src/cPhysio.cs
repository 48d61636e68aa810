using System;

namespace cyberio
{
    /// <summary>
    /// The physio, who comes on (physioState other than None) to treat an injured player.
    /// </summary>
    public class cPhysio
    {
        public cSoccerEngine soccerEngine;
        public PhysioState physioState;
        public PlayerVisuals currentVisual;

        public cRun run = new cRun(new v3d(0f, -42f, 0f), new v3d(0f, 0f, 0f));

        public cPhysio(cSoccerEngine soccerEngine)
        {
            this.soccerEngine = soccerEngine;
        }

        /// <summary>
        /// Places the physio's figure at sim time t from the state start.
        /// </summary>
        public void UpdateSpeedAndRotation(float t)
        {
            currentVisual.playerObject.transform.position = soccerEngine.seController.pitchToScreen(cRun.pos(run, t));
        }
    }
}
