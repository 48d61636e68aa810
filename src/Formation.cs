namespace cyberio {
    /// <summary>
    /// The formation a club played from a match minute on.
    /// </summary>
    public class Formation {
        public int formationid;
        public short clubid;
        public int time;
    }
}
