/*
 * Goalkeeper attribute groups, beginning with overall, defense and attack.
 */
namespace cyberio
{
    public enum GroupedGKAttributes
    {
        Overall,
        Defense,
        Attack,
        Saving,
        Passing,
        OneOnOne,
        Aerial,
    }
}
