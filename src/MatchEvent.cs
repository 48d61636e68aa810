/*
 * Match states and events covering free play, each set piece with its taken follow-up, goals,
 * shots, keeper holding and speed modes.
 */
namespace cyberio 
{
    public enum MatchEvent {
        FREE_PLAY,
        FREE_KICK,
        FREE_KICK_KICKED,
        KICK_OFF,
        THROW_IN,
        THROW_IN_TAKEN,
        GOAL_SCORED,
        GOAL_KICK,
        GOAL_KICK_KICKED,
        CORNER,
        CORNER_KICKED,
        PENALTY,
        PENALTY_KICKED,
        SHOT,
        KEEPER_HOLDING,
        FAST_FORWARD,
        FAST_FORWARD_2D,
        NORMAL_2D
    }
}
