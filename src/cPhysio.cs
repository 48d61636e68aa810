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

        public cPhysio(cSoccerEngine soccerEngine)
        {
            this.soccerEngine = soccerEngine;
        }

        /// <summary>
        /// Places the physio's figure at sim time t from the state start.
        /// </summary>
        public void UpdateSpeedAndRotation(float t)
        {
            throw new NotImplementedException();
        }
    }
}
