using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The transfer manager (screen TRANSFER_MANAGER). The values of ScreenTypes are the indexes
    /// of the transfer tabs.
    /// </summary>
    public class TransferScreen : MonoBehaviour {
        public enum ScreenTypes {
            AllTransfers,
            TransferList,
            LoanList,
            ShortList,
            FreeTransferList
        }

        /// <summary>
        /// The tab's list: every transfer made, newest first, with its fee; the players on transfer
        /// or loan lists; the free agents. The files keep no shortlist, so that tab lists no one.
        /// </summary>
        public void drawScreen(ScreenTypes type) {
            Transform list = ScreenRows.Clear(transform, "List");
            IEnumerable<int> players = Game.instance.g_PlayerData.Keys;
            switch (type) {
                case ScreenTypes.AllTransfers:
                    List<Transfer> history = Game.instance.g_transferhistory;
                    for (int i = history.Count - 1; i >= 0; i--) ScreenRows.TransferRow(list, history[i]);
                    break;
                case ScreenTypes.TransferList:
                    ScreenRows.PlayerRows(list, players.Where(Transfers.IsOnTransferList));
                    break;
                case ScreenTypes.LoanList:
                    ScreenRows.PlayerRows(list, players.Where(Transfers.IsOnLoanList));
                    break;
                case ScreenTypes.FreeTransferList:
                    ScreenRows.PlayerRows(list, players.Where(p => Player.GetClubID(p) == 0));
                    break;
            }
        }
    }
}
