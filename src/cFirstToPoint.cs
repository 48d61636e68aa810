namespace cyberio
{
    /// <summary>
    /// The player of a side who reaches a point first, and when.
    /// </summary>
    public class cFirstToPoint
    {
        public cPlayer player;
        public float time;
    }
}
