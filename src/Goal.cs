namespace cyberio {
    /// <summary>
    /// A goal. type 0 normal, 1 penalty, 2 header, 3 free kick, 4 own goal; time in match minutes.
    /// </summary>
    public class Goal {
        public int time;
        public int playerid;
        public int type;
    }
}
