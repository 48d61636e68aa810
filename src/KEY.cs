/*
 * Static constants naming array indexes for vector axes, goal posts and ball heights, plus home
 * and away keys; several share zero, indexing different arrays.
 */
namespace cyberio
{
    static class KEY
    {
        public const int vx = 0, vy = 1, vz = 2;
        public const int postsL = 0, postsR = 1;
        public const int postsNear = 0, postsFar = 1, postsBar = 2;
        public const int postsNearCorner = 3;
        public const int postsFarCorner = 4;
        public const int bLow = 0, bHigh = 1, bGoal = 2;
        public const string home = "home", away = "away";
    }
}
