namespace cyberio {
    /// <summary>
    /// The pass that made a goal, at the goal's minute.
    /// </summary>
    public class Assist {
        public int playerid;
        public int time;
        public int type;
    }
}
