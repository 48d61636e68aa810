/*
 * Reasons a scout assignment fails: scout, player or country lock.
 */
namespace cyberio {
    public enum ScoutAssignmentError {
        ScoutUnavailable,
        InvalidPlayer,
        PlayerCountryLocked
    }
}
