/*
 * Byte-backed happiness states; the unhappy values are two, four and eight, with Happy zero.
 */
namespace cyberio {
    public enum PlayerHappinessState : byte {
        Happy = 0,
        VeryHappy = 1,
        UnhappySquadStatus = 2,
        UnhappyTransferBlocked = 4,
        UnhappySquadStatusAndTransferBlocked = 8
    }
}
