namespace cyberio {
    /// <summary>
    /// A booking (yellow or red card) at a match minute.
    /// </summary>
    public class GameEvent {
        public int time;
        public int playerid;
    }
}
