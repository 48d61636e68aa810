using System;

namespace cyberio {
    /// <summary>
    /// The transfer market.
    /// </summary>
    public static class Transfers {
        /// <summary>
        /// Outcomes of loan and top-up deals, kept in Transfer.Amount in place of a fee.
        /// </summary>
        public enum TRANSFER_STATUS {
            LOAN_EXTENDED = -1,
            TOP_UP_REJECTED = -2,
            TOP_UP_OFFER = -3,
            TOP_UP_ACCEPTED = -4,
            LOAN_RECALL_REJECTED = -5
        }

        public static bool insideTransferWindow(int associd) {
            throw new NotImplementedException();
        }

        public static bool IsOnTransferList(int playerid) {
            throw new NotImplementedException();
        }

        public static bool IsOnLoanList(int playerid) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The index of an unanswered bid for the player from that club (-1 any club), or -1.
        /// </summary>
        public static int getUnprocessedBidIndex(int playerid, int clubid) {
            throw new NotImplementedException();
        }
    }
}
