namespace cyberio {
    /// <summary>
    /// A player's figures in a competition: appearances (started, as substitute), goals,
    /// assists, man-of-the-match awards, yellow and red cards.
    /// </summary>
    public class PlayerStats {
        public int App;
        public int SubApp;
        public int GS;
        public int Ass;
        public int MoM;
        public int YC;
        public int RC;
    }
}
