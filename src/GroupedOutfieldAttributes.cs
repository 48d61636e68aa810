/*
 * Outfield attribute groups, beginning with overall, defense and attack.
 */
namespace cyberio
{
    public enum GroupedOutfieldAttributes
    {
        Overall,
        Defense,
        Attack,
        Tackling,
        Shooting,
        Passing,
        Dribbling,
        Strength,
        Pace,

    }
}
