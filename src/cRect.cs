namespace cyberio
{
    /// <summary>
    /// Two opposite corners. Nothing orders them: the tests on a rect take the smaller and larger
    /// value of each axis.
    /// </summary>
    public class cRect
    {
        public v3d topLeft;
        public v3d bottomRight;

        public cRect(v3d topLeft, v3d bottomRight)
        {
            this.topLeft = topLeft;
            this.bottomRight = bottomRight;
        }
    }
}
