using System;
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

        public void drawScreen(ScreenTypes type) {
            throw new NotImplementedException();
        }
    }
}
