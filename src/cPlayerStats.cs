namespace cyberio
{
    /// <summary>
    /// One squad member's match figures: perf is his rating out of 10, fitness on the game's
    /// 0-100 scale, starting from his fixture fitness.
    /// </summary>
    public class cPlayerStats
    {
        public float perf;
        public float fitness;
    }
}
