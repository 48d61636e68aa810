/*
 * Holds a player and a distance together as one result.
 */
namespace cyberio
{
    public class cClosestPlayer
    {
        public cPlayer player;
        public float dist;
    }
}
