using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The managed club's finances (screen CLUB_FINANCES): balance and budgets.
    /// </summary>
    public class FinanceScreen : MonoBehaviour {
        public void drawFinanceScreen() {
            throw new NotImplementedException();
        }
    }
}
