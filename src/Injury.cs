namespace cyberio {
    /// <summary>
    /// An injury in a match: the minute, its length in days and its kind.
    /// </summary>
    public class Injury {
        public int playerid;
        public int time;
        public int length;
        public int type;
    }
}
