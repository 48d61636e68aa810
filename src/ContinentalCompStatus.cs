/*
 * Stages of a continental competition, from uninitialised through qualifiers, groups and cup.
 */
namespace cyberio {
    public enum ContinentalCompStatus {
        NotInitialised,
        Qualifiers,
        PlayOffs,
        GroupStage,
        GroupStageComplete,
        CupStage,
        AwaitingCupDraw,
        AwaitingPlayoffDraw
    }
}
