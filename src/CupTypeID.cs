/*
 * Cup kinds: domestic cup, continental cup and community shield.
 */
namespace cyberio {
    public enum CupTypeID {
        DomesticCup,
        ContinentalCup,
        CommunityShield
    }
}
