namespace cyberio {
    /// <summary>
    /// Options of the continental competition screen: the competition shown.
    /// </summary>
    public class ContinentalCompScreenStackOpts {
        public int CompID;
    }
}
