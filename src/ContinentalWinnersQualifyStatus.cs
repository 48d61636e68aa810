/*
 * Whether both, one or none of the continental winners qualify.
 */
namespace cyberio {
    public enum ContinentalWinnersQualifyStatus {
        Both,
        One, 
        None
    }
}
