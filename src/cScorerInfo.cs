namespace cyberio
{
    /// <summary>
    /// A goal: time in match seconds, goalType 1 normal, 2 penalty, 300 own goal; assister is the
    /// assisting player's squad index, 0 for none.
    /// </summary>
    public class cScorerInfo
    {
        public float time;
        public int goalType;
        public int assister;
    }
}
