using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The managed club's finances (screen CLUB_FINANCES): balance and budgets, and the cash
    /// injected this season.
    /// </summary>
    public class FinanceScreen : MonoBehaviour {
        public void drawFinanceScreen() {
            ManagedClub club = Game.instance.ManagedClub[Game.instance.g_currUser];
            ScreenRows.SetText(transform, "Balance", Helpers.GetValueText((int)club.Balance, false));
            ScreenRows.SetText(transform, "TransferBudget", Helpers.GetValueText((int)club.TransferBudget, false));
            ScreenRows.SetText(transform, "WageBudget", Helpers.GetValueText((int)club.WageBudget, false));
            ScreenRows.SetText(transform, "CashInjection", Helpers.GetValueText((int)club.BalanceSheet[club.CurrentBalanceSheet].CashInjection, false));
        }
    }
}
