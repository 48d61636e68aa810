namespace cyberio {
    /// <summary>
    /// A substitution at a match minute.
    /// </summary>
    public class Sub {
        public int playeronid;
        public int playeroffid;
        public int time;
    }
}
