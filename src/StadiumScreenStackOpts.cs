namespace cyberio {
    /// <summary>
    /// Options of the opposition stadium screen: the club shown.
    /// </summary>
    public class StadiumScreenStackOpts {
        public short clubID;
    }
}
