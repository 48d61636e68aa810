namespace cyberio
{
    /// <summary>
    /// A substitution by squad index, at a match second.
    /// </summary>
    public class cSubInfo
    {
        public int playerOn;
        public int playerOff;
        public float time;
    }
}
