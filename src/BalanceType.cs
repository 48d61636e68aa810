/*
 * Two balance period kinds: weekly or per season.
 */
namespace cyberio {
    public enum BalanceType {
        Weekly,
        Season
    }
}
