namespace cyberio {
    /// <summary>
    /// Options of the opposition squad screen: the club shown.
    /// </summary>
    public class SquadScreenStackOpts {
        public short clubID;
    }
}
