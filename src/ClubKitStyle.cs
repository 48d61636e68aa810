/*
 * Club kit pattern styles, numbered zero through four.
 */
namespace cyberio {
    public enum ClubKitStyle {
        Block = 0,
        Stripes = 1,
        Sleeves = 2,
        HalfHalf = 3,
        Hoops = 4
    }
}
