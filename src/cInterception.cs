namespace cyberio
{
    /// <summary>
    /// A player and the index (into the pruned point list) where he meets the ball. The callers
    /// never get null: an index of 0 or -1 means nobody intercepts.
    /// </summary>
    public class cInterception
    {
        public cPlayer player;
        public int index;

        public cInterception(cPlayer player, int index)
        {
            this.player = player;
            this.index = index;
        }
    }
}
