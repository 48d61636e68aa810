using System;
using System.Collections.Generic;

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

        /// <summary>
        /// Whether clubs of the association may sign players now: in the summer window, from the
        /// end of the season to the end of the next one's first month, or in the winter window, the
        /// season's sixth month (January for a season from August to May).
        /// </summary>
        public static bool insideTransferWindow(int associd) {
            LeagueData topDivision = Association.GetTopDivision(associd);
            int month = Game.instance.CurrentDate.Month;
            for (int m = topDivision.SeasonOneEnd % 12 + 1; ; m = m % 12 + 1) {
                if (m == month) return true;
                if (m == topDivision.SeasonOneStart) break;
            }
            return month == (topDivision.SeasonOneStart + 4) % 12 + 1;
        }

        /// <summary>
        /// Whether the player's club has him on its transfer list (Game.g_clubdata_transferlist).
        /// </summary>
        public static bool IsOnTransferList(int playerid) {
            return IsOnList(Game.instance.g_clubdata_transferlist, playerid);
        }

        /// <summary>
        /// Whether the player's club offers him on loan (Game.g_clubdata_loanlist).
        /// </summary>
        public static bool IsOnLoanList(int playerid) {
            return IsOnList(Game.instance.g_clubdata_loanlist, playerid);
        }

        static bool IsOnList(Dictionary<int, ListInt> lists, int playerid) {
            ListInt list;
            return lists.TryGetValue(Player.GetClubID(playerid), out list) && list.Contains(playerid);
        }

        /// <summary>
        /// The index in Game.g_transferhistory of an offer for the player from that club (-1 any club)
        /// that has not been answered yet, or -1.
        /// </summary>
        public static int getUnprocessedBidIndex(int playerid, int clubid) {
            return Game.instance.g_transferhistory.FindIndex(t => t.Amount == (int)TRANSFER_STATUS.TOP_UP_OFFER
                && t.PlayersIn.Contains(playerid) && (clubid == -1 || t.ClubIDNew == clubid));
        }
    }
}
