using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A club's squad, in Game.g_ClubPlayer by club id: the ids of its players.
    /// </summary>
    public class ClubPlayer {
        public short ClubID;
        public List<int> Players = new List<int>();

        public int NumPlys {
            get { return Players.Count; }
        }

        public ClubPlayer(short clubid) {
            ClubID = clubid;
        }

        /// <summary>
        /// A copy of the club's player ids.
        /// </summary>
        public static List<int> GetPlayers(short clubid) {
            return new List<int>(Game.instance.g_ClubPlayer[clubid].Players);
        }
    }
}
