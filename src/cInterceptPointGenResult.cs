namespace cyberio
{
    /// <summary>
    /// player0 reaches the ball first, at ballPoints[index0]; player1 is the nearest challenger
    /// (null when none), index1 where he could reach it. With nobody reaching the ball, player0 is
    /// null and collInfo says where it went dead.
    /// </summary>
    public class cInterceptPointGenResult
    {
        public cPlayer player0;
        public cPlayer player1;
        public int index0;
        public int index1;
        public v3d[] ballPoints;
        public cCollisionInfo collInfo;
    }
}
