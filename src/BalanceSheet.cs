namespace cyberio {
    /// <summary>
    /// A season's money in and out for the managed club; CashInjection is the cash bought in the
    /// shop.
    /// </summary>
    public class BalanceSheet {
        public double CashInjection;
    }
}
