namespace cyberio
{
    /// <summary>
    /// aimPos is the point aimed at, pos the point with the shooter's error; speed is the ball
    /// speed and shotType an Enums.shotType value.
    /// </summary>
    public class cShotAimRes
    {
        public v3d pos;
        public v3d aimPos;
        public float speed;
        public int shotType;
    }
}
