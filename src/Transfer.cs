using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A completed move: the players, between which clubs, when, and the fee (or a
    /// Transfers.TRANSFER_STATUS).
    /// </summary>
    public class Transfer {
        public DateTime Date;
        public short ClubIDOld;
        public short ClubIDNew;
        public List<int> PlayersIn = new List<int>();
        public int Amount;
    }
}
