namespace cyberio
{
    /// <summary>
    /// An injury: its length in days, its type and the match second it happened.
    /// </summary>
    public class cInjInfo
    {
        public int injLen;
        public int injType;
        public float time;
    }
}
