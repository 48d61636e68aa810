namespace cyberio
{
    /// <summary>
    /// Where and when a ball path first hits something. boundaryInfo[0] is KEY.bLow (a touchline),
    /// bHigh (a goal line off the goal) or bGoal (into the goal) when a boundary was hit, and
    /// boundaryInfo[1] the sign of the line crossed; postIndex is -1 for no post, else
    /// KEY.postsNear, postsFar, postsBar, postsNearCorner or postsFarCorner.
    /// </summary>
    public class cCollisionInfo
    {
        public float t;
        public v3d pPos;
        public v3d pVel;
        public bool hitBoundary;
        public int[] boundaryInfo;
        public int postIndex = -1;
    }
}
