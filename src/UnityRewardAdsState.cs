/*
 * Shared static state: ad event-handler flag, initially false, and a button reference.
 */
using UnityEngine;
namespace cyberio
{
    public static class UnityRewardAdsState
    {
        public static bool adMobRewardBasedEventHandlersSet = false;
        public static GameObject buttonReference;
    }
}
