/*
 * Reward video kinds: double match reward or extra free pack.
 */
namespace cyberio {
    public enum RewardVideoType {
        DoubleMatchReward,
        ExtraFreePackReward
    }
}
