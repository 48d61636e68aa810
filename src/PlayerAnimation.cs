/*
 * Player animation kinds, from passing and ball control through saves, catches, headers, tackles
 * and throw-ins to falls, get-ups and overhead kicks; values are implicit, starting at zero with
 * PASS.
 */
namespace cyberio {
    public enum PlayerAnimation {
                    PASS,
        CONTROL,
        CHEST,
        SHOOT,
        OVER_BAR,
        DIVE_HIGH,
        DIVE_MID,
        DIVE_LOW,
        STANDING_SAVE,
        CATCH_HIGH,
        CATCH_MID,
        CATCH_LOW,
        STANDING_HEADER,
        HEADER,
        SLIDE_TACKLE,
        TACKLE,
        THROW_IN,
        FOULED,
        GET_UP,
        GET_UP_INJURED,
        KEEPER_KICK,
        SENT_OFF,
        FALL_OVER,
        GET_UP_KEEPER,
        GET_UPSET,
        WALL_JUMP,
        OVERHEAD_KICK
    }
}
